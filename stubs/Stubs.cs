// Stand-in for the game (RoR2), Unity, BepInEx and R2API, which run only inside the game:
// just the members the plug-in uses, so that it builds and runs outside it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unlike Unity, where a destroyed object also converts to false, this stub gives false
        /// only for a null reference.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null);
        }
    }

    public class MonoBehaviour : Object
    {
    }

    public class GameObject : Object
    {
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : MonoBehaviour
        {
            foreach (MonoBehaviour component in this.components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public static class Resources
    {
        public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// Unlike Unity, which loads from the project's Resources folders, this stub reads the
        /// static dictionary and gives null for a missing path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            Resources.assets.TryGetValue(path, out Object asset);
            return asset as T;
        }
    }
}

namespace BepInEx
{
    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
    }

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency
        }

        public BepInDependency(string guid, DependencyFlags flags)
        {
        }
    }
}

namespace R2API.Utils
{
    public class R2APISubmoduleDependency : Attribute
    {
        public R2APISubmoduleDependency(params string[] submodules)
        {
        }
    }
}

namespace RoR2
{
    public class SkillLocator : UnityEngine.MonoBehaviour
    {
        public GenericSkill primary;
        public GenericSkill secondary;
        public GenericSkill utility;
        public GenericSkill special;
    }

    public class GenericSkill : UnityEngine.MonoBehaviour
    {
        public Skills.SkillFamily skillFamily;
    }
}

namespace RoR2.Skills
{
    public class SkillDef : UnityEngine.Object
    {
    }

    public class SkillFamily : UnityEngine.Object
    {
        public Variant[] variants;

        public struct Variant
        {
            public SkillDef skillDef;
        }
    }
}
