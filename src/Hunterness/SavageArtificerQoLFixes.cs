/*
 * Uses BepInEx and R2API to turn the game's MageBody character prefab into one whose skills all
 * use the MageBodyFlyUp skill definition. Awake loads the prefab from Resources and passes it to
 * GetSkillsFromBodyObject, which stores the body's four skill families in instance fields. Awake
 * then passes each family to its change method, which overwrites variant skill definitions in
 * place. The change methods need GetSkillsFromBodyObject to run first, because they read those
 * fields.
 */
using BepInEx;
using RoR2;
using RoR2.Skills;
using UnityEngine;
using R2API.Utils;

namespace Hunterness
{
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
    [R2APISubmoduleDependency("LanguageAPI")]
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    public class SavageArtificerQoLFixes : BaseUnityPlugin
    {
        public const string PluginGUID = "VELREZO.SavageArtificerQoLFixes";
        public const string PluginAuthor = "VELREZO";
        public const string PluginName = "SavageArtificerQoLFixes";
        public const string PluginVersion = "1.6.6.5";

        /// <summary>
        /// Filled by GetSkillsFromBodyObject and read by Awake when it calls the per-slot change
        /// methods.
        /// </summary>
        public SkillLocator skillLocator;
        public GameObject bodyObject;
        public SkillFamily primary;
        public SkillFamily secondary;
        public SkillFamily utility;
        public SkillFamily special;
        public string bodyName;
        public string survivorName;

        public void GetBodyObject()
        {
            bodyObject = GetBodyObject(this.bodyName);
        }

        public static GameObject GetBodyObject(string name)
        {
            // The path is built by plain concatenation, so a name of "MageBody" loads
            // "prefabs/characterbodies/MageBody".
            return Resources.Load<GameObject>("prefabs/characterbodies/" + name);
        }

        public void GetSkillsFromBodyObject(GameObject bodyObject)
        {
            // Find SkillLocator on body
            if (bodyObject != null)
            {
                this.skillLocator = bodyObject.GetComponent<SkillLocator>();

                // Unity's bool conversion on the component is false when the body has no
                // SkillLocator, so the family fields then keep their previous values.
                if (this.skillLocator)
                {
                    this.primary = this.skillLocator.primary.skillFamily;
                    this.secondary = this.skillLocator.secondary.skillFamily;
                    this.utility = this.skillLocator.utility.skillFamily;
                    this.special = this.skillLocator.special.skillFamily;
                }
            }
        }

        public void Awake()
        {
            this.GetBodyObject();

            // Get the entity we want to modify
            bodyObject = Resources.Load<GameObject>("prefabs/characterbodies/MageBody");
            // Skills are changed only when the MageBody prefab was found.
            if (bodyObject)
            {
                this.GetSkillsFromBodyObject(bodyObject);
                M1Changes(primary);
                M2Changes(secondary);
                UtilityChanges(utility);
                SpecialChanges(special);
            }
        }

        private void M1Changes(SkillFamily family)
        {
            SkillDef mageBodyFlyUp = Resources.Load<SkillDef>("skilldefs/magebody/MageBodyFlyUp");

            // Needs at least two variants, since indexing past the end of the array throws
            // IndexOutOfRangeException.
            family.variants[0].skillDef = mageBodyFlyUp;
            family.variants[1].skillDef = mageBodyFlyUp;
        }

        private void M2Changes(SkillFamily family)
        {
            SkillDef mageBodyFlyUp = Resources.Load<SkillDef>("skilldefs/magebody/MageBodyFlyUp");

            family.variants[0].skillDef = mageBodyFlyUp;
            family.variants[1].skillDef = mageBodyFlyUp;
        }

        private void UtilityChanges(SkillFamily family)
        {
            SkillDef mageBodyFlyUp = Resources.Load<SkillDef>("skilldefs/magebody/MageBodyFlyUp");

            // Only the first variant is replaced here and in SpecialChanges.
            family.variants[0].skillDef = mageBodyFlyUp;
        }

        private void SpecialChanges(SkillFamily family)
        {
            SkillDef mageBodyFlyUp = Resources.Load<SkillDef>("skilldefs/magebody/MageBodyFlyUp");

            family.variants[0].skillDef = mageBodyFlyUp;
        }
    }
}
