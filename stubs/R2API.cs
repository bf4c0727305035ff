// Stand-in for R2API: only what the plugin uses.
using RoR2;
using RoR2.ContentManagement;

namespace R2API
{
    public class ItemDisplayRuleDict
    {
        /// <summary>
        /// Drops the rules, which R2API keeps as item display rules.
        /// </summary>
        public ItemDisplayRuleDict(object rules) { }
    }

    public class CustomItem
    {
        public ItemDef ItemDef;
        public CustomItem(ItemDef itemDef, ItemDisplayRuleDict itemDisplayRules) { ItemDef = itemDef; }
    }

    public static class ItemAPI
    {
        public static void Add(CustomItem item) => ContentManager.itemDefs.Add(item.ItemDef);
    }

    public class DamageAPI { }
    public class RecalculateStatsAPI { }
}

namespace R2API.Utils { internal class Placeholder { } }
