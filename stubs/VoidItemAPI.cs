// Stand-in for VoidItemAPI: only what the plugin uses.
using System;
using RoR2;

namespace VoidItemAPI
{
    public static class VoidTransformation
    {
        // Once the catalog is built, the game's inventories corrupt the named item into the void item.
        public static void CreateTransformation(ItemDef voidItem, string itemName)
        {
            On.RoR2.ItemCatalog.Init += orig =>
            {
                orig();
                Inventory.corruptions[Array.Find(ItemCatalog.itemDefs, item => item.name == itemName)] = voidItem;
            };
        }
    }
}
