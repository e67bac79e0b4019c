/*
 * Holds one internal class whose single method has an empty body.
 */
namespace HuntressTweaks
{
    class Pubicize
    {
        public void PragmaBalls()
        {

        }
    }
}
