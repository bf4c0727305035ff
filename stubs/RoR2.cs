// Stand-in for the game (RoR2), its generated hooks (On.RoR2) and the namespaces the plugin names:
// only what the plugin, the start and the tests use.
using System.Collections.Generic;
using RoR2.ContentManagement;
using UnityEngine;

namespace RoR2
{
    public enum ItemTag { Damage }
    public enum ItemTier { NoTier, Tier3, VoidTier3 }

    public class ItemTierDef : ScriptableObject { }
    public class BuffDef : ScriptableObject { }

    public class ItemDef : ScriptableObject
    {
        public string nameToken, pickupToken, descriptionToken, loreToken;
        public ItemTag[] tags;
        public ItemTier deprecatedTier;
        public ItemTierDef _itemTierDef;
        public bool canRemove, hidden;
        public GameObject pickupModelPrefab;
        public Sprite pickupIconSprite;
    }

    public static class DLC1Content
    {
        public static class Buffs
        {
            public static BuffDef PermanentDebuff = ScriptableObject.CreateInstance<BuffDef>();
        }
    }

    public static class ItemCatalog
    {
        internal static ItemDef[] itemDefs;
        public static void Init() => On.RoR2.ItemCatalog.Run();
        /// <summary>
        /// Copies the content list as it stands, while the game also gives each item its index.
        /// </summary>
        internal static void Build() => itemDefs = ContentManager.itemDefs.ToArray();
    }

    /// <summary>
    /// This is a plain object here, while in the game Inventory is a networked component on a
    /// master.
    /// </summary>
    public class Inventory : Object
    {
        // Each source item and the void item that corrupts it.
        internal static Dictionary<ItemDef, ItemDef> corruptions = new Dictionary<ItemDef, ItemDef>();
        private readonly Dictionary<ItemDef, int> items = new Dictionary<ItemDef, int>();

        public int GetItemCount(ItemDef item) => items.TryGetValue(item, out int count) ? count : 0;

        public void GiveItem(ItemDef item, int count = 1)
        {
            items[item] = GetItemCount(item) + count;
            foreach (KeyValuePair<ItemDef, ItemDef> corruption in corruptions)
            {
                if (GetItemCount(corruption.Value) > 0 && items.Remove(corruption.Key, out int sourceCount))
                {
                    items[corruption.Value] += sourceCount;
                }
            }
        }
    }

    public class CharacterBody : MonoBehaviour
    {
        public Inventory inventory;
        private readonly Dictionary<BuffDef, int> buffs = new Dictionary<BuffDef, int>();
        public void AddBuff(BuffDef buff) => buffs[buff] = GetBuffCount(buff) + 1;
        public int GetBuffCount(BuffDef buff) => buffs.TryGetValue(buff, out int count) ? count : 0;
    }

    public class HealthComponent : MonoBehaviour
    {
        public CharacterBody body => GetComponent<CharacterBody>();
        /// <summary>
        /// Only runs the hook chain, whose innermost step does nothing, while the game's TakeDamage
        /// applies the damage.
        /// </summary>
        public void TakeDamage(DamageInfo damageInfo) => On.RoR2.HealthComponent.Run(this, damageInfo);
    }

    public class DamageInfo
    {
        public GameObject attacker;
        public float procCoefficient;
        public bool rejected;
    }

    public static class Util
    {
        // Succeeds with chance percentChance out of 100; each point of luck rolls once more.
        public static bool CheckRoll(float percentChance, float luck = 0f)
        {
            // Negative luck makes zero rolls here, so the check always fails, while the game rolls
            // extra times and keeps the worst roll.
            for (int i = 0; i <= luck; i++)
            {
                if (UnityEngine.Random.value * 100f < percentChance)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

namespace RoR2.ContentManagement
{
    public static class ContentManager
    {
        public static List<ItemDef> itemDefs = new List<ItemDef>();
    }
}

// Each += wraps what was there; a hook that calls orig runs the next one in, down to the game's own method.
namespace On.RoR2
{
    using global::RoR2;

    public static class ItemCatalog
    {
        public delegate void orig_Init();
        public delegate void hook_Init(orig_Init orig);
        internal static orig_Init Run = global::RoR2.ItemCatalog.Build;
        /// <summary>
        /// Removing a hook does nothing here, unlike MonoMod's generated events, which take the
        /// hook off.
        /// </summary>
        public static event hook_Init Init { add { orig_Init inner = Run; Run = () => value(inner); } remove { } }
    }

    public static class HealthComponent
    {
        public delegate void orig_TakeDamage(global::RoR2.HealthComponent self, DamageInfo damageInfo);
        public delegate void hook_TakeDamage(orig_TakeDamage orig, global::RoR2.HealthComponent self, DamageInfo damageInfo);
        internal static orig_TakeDamage Run = (self, damageInfo) => { };
        public static event hook_TakeDamage TakeDamage { add { orig_TakeDamage inner = Run; Run = (self, damageInfo) => value(inner, self, damageInfo); } remove { } }
    }
}

namespace RoR2
{
    public class BlastAttack { }
}

namespace RoR2.Skills
{
    public class SkillCatalog { }
}

namespace EntityStates.ArcjetBossCharger
{
    public class WindUp { }
}

namespace RoR2.Orbs { internal class Placeholder { } }
namespace RoR2.Audio { internal class Placeholder { } }
namespace RoR2.Projectile { internal class Placeholder { } }
namespace RoR2.Mecanim { internal class Placeholder { } }
namespace RoR2.HudOverlay { internal class Placeholder { } }
namespace EntityStates.Drone { internal class Placeholder { } }
