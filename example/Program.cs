using System;
using Hunterness;
using RoR2;
using RoR2.Skills;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Each call makes a new body and new SkillDefs and overwrites the dictionary entries by
        /// indexer, so calling it again, as the tests do, replaces the assets instead of throwing
        /// on a duplicate key.
        /// </summary>
        public static void LoadAssets()
        {
            GameObject body = new GameObject { name = "MageBody" };
            SkillLocator skillLocator = body.AddComponent<SkillLocator>();
            // Variants are stored in argument order, so for each slot the first name lands at
            // index 0 and the second at index 1.
            skillLocator.primary = Program.AddSkill(body, "MageBodyFireFirebolt", "MageBodyFireLightningBolt");
            skillLocator.secondary = Program.AddSkill(body, "MageBodyNovaBomb", "MageBodyIceBomb");
            skillLocator.utility = Program.AddSkill(body, "MageBodyWall", "MageBodyFlameWall");
            skillLocator.special = Program.AddSkill(body, "MageBodyFlamethrower", "MageBodyFlyUp");
            Resources.assets["prefabs/characterbodies/MageBody"] = body;
        }

        /// <summary>
        /// The variants array is sized to the number of names, so zero names gives an empty family;
        /// Variant is a struct, but indexing the array writes into the element itself, not into a
        /// copy.
        /// </summary>
        private static GenericSkill AddSkill(GameObject body, params string[] skillNames)
        {
            GenericSkill skill = body.AddComponent<GenericSkill>();
            skill.skillFamily = new SkillFamily { variants = new SkillFamily.Variant[skillNames.Length] };
            for (int i = 0; i < skillNames.Length; i++)
            {
                SkillDef skillDef = new SkillDef { name = skillNames[i] };
                Resources.assets["skilldefs/magebody/" + skillDef.name] = skillDef;
                skill.skillFamily.variants[i].skillDef = skillDef;
            }
            return skill;
        }

        public static void Main()
        {
            Program.LoadAssets();
            // The stub AddComponent only constructs the component, so Awake is called by hand
            // here.
            SavageArtificerQoLFixes plugin = new GameObject().AddComponent<SavageArtificerQoLFixes>();
            plugin.Awake();
            Console.WriteLine("primary: " + Program.Names(plugin.primary));
            Console.WriteLine("secondary: " + Program.Names(plugin.secondary));
            Console.WriteLine("utility: " + Program.Names(plugin.utility));
            Console.WriteLine("special: " + Program.Names(plugin.special));
        }

        /// <summary>
        /// Every name is prefixed with a space and the result trimmed, so variants A and B give " A
        /// B" and then "A B"; a null family or a variant without a SkillDef throws
        /// NullReferenceException.
        /// </summary>
        public static string Names(SkillFamily family)
        {
            string names = "";
            foreach (SkillFamily.Variant variant in family.variants)
            {
                names += " " + variant.skillDef.name;
            }
            return names.Trim();
        }
    }
}
