/*
 * Checks the plug-in against the MageBody assets that Program builds. xUnit creates a new instance
 * for each test, so every test gets a fresh plug-in and freshly loaded assets, but the Resources
 * dictionary is static and shared, so a test that removes an entry has to reload it.
 */
using Example;
using Hunterness;
using RoR2;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PluginTests
    {
        private readonly SavageArtificerQoLFixes plugin;

        public PluginTests()
        {
            Program.LoadAssets();
            this.plugin = new GameObject().AddComponent<SavageArtificerQoLFixes>();
        }

        /// <summary>
        /// With the body removed, Awake is expected to leave primary null; after reloading, every
        /// variant is expected to become MageBodyFlyUp except the second utility variant, which
        /// stays MageBodyFlameWall.
        /// </summary>
        [Fact]
        public void AwakeWritesFlyUpIntoArtificersFamiliesOnlyWhenTheBodyLoads()
        {
            Resources.assets.Remove("prefabs/characterbodies/MageBody");
            this.plugin.Awake();
            Assert.Null(this.plugin.primary);

            Program.LoadAssets();
            this.plugin.Awake();
            Assert.Equal("MageBodyFlyUp MageBodyFlyUp", Program.Names(this.plugin.primary));
            Assert.Equal("MageBodyFlyUp MageBodyFlyUp", Program.Names(this.plugin.secondary));
            Assert.Equal("MageBodyFlyUp MageBodyFlameWall", Program.Names(this.plugin.utility));
            Assert.Equal("MageBodyFlyUp MageBodyFlyUp", Program.Names(this.plugin.special));
        }

        /// <summary>
        /// Both the instance lookup, which uses bodyName, and the static lookup by name must return
        /// the very object stored in Resources, and an unregistered name must give null.
        /// </summary>
        [Fact]
        public void GetBodyObjectLoadsByBodyNameAndByName()
        {
            this.plugin.bodyName = "MageBody";
            this.plugin.GetBodyObject();
            Assert.Equal("MageBody", this.plugin.bodyObject.name);
            Assert.Same(this.plugin.bodyObject, SavageArtificerQoLFixes.GetBodyObject("MageBody"));
            Assert.Null(SavageArtificerQoLFixes.GetBodyObject("HuntressBody"));
        }

        /// <summary>
        /// A body without a SkillLocator, and a null body, must leave the four families from the
        /// earlier call untouched; each one is the same SkillFamily object held by the matching
        /// locator slot.
        /// </summary>
        [Fact]
        public void GetSkillsFromBodyObjectKeepsTheFamiliesForABodyWithoutSkillLocator()
        {
            GameObject body = SavageArtificerQoLFixes.GetBodyObject("MageBody");
            SkillLocator locator = body.GetComponent<SkillLocator>();
            this.plugin.GetSkillsFromBodyObject(body);
            Assert.Same(locator, this.plugin.skillLocator);

            this.plugin.GetSkillsFromBodyObject(new GameObject());
            this.plugin.GetSkillsFromBodyObject(null);
            Assert.Same(locator.primary.skillFamily, this.plugin.primary);
            Assert.Same(locator.secondary.skillFamily, this.plugin.secondary);
            Assert.Same(locator.utility.skillFamily, this.plugin.utility);
            Assert.Same(locator.special.skillFamily, this.plugin.special);
        }
    }
}
