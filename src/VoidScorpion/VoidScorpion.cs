/*
 * Entry point of a BepInEx plugin that adds a void item inflicting a permanent armor debuff. Awake
 * sets up logging, loads the asset bundle before the item is built from it, hooks item catalog
 * setup, creates the item, and installs a damage hook. The catalog hook strips the tier from the
 * existing PermanentDebuffOnHit item before the catalog initializes. The damage hook runs on the
 * server after each hit and, for each stack an attacker holds, rolls once to add the permanent
 * debuff to the victim.
 */
using R2API;
using R2API.Utils;
using RoR2;
using UnityEngine;
using UnityEngine.SceneManagement;
using BepInEx;
using System.Security;
using System.Security.Permissions;
using RoR2.ContentManagement;
using UnityEngine.Networking;
using VoidScorpion.Items;
using RoR2.Orbs;
using static RoR2.BlastAttack;

namespace VoidScorpion
{
    [BepInDependency("com.bepis.r2api.items", BepInDependency.DependencyFlags.HardDependency)]
    [BepInDependency("com.RumblingJOSEPH.VoidItemAPI", BepInDependency.DependencyFlags.HardDependency)]
    [BepInDependency("com.bepis.r2api.language", BepInDependency.DependencyFlags.HardDependency)]
    [BepInDependency("com.bepis.r2api.recalculatestats", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    public class VoidScorpion : BaseUnityPlugin
    {
        /// <summary>
        /// The GUID is the author and plugin name joined with a dot.
        /// </summary>
        public const string PluginGUID = PluginAuthor + "." + PluginName;
        public const string PluginAuthor = "ElveRel";
        public const string PluginName = "VoidScorpion";
        public const string PluginVersion = "1.0.0";
        public static BepInEx.PluginInfo PInfo { get; private set; }

        // The Awake() method is run at the very start when the game is initialized.
        public void Awake()
        {
            // Init our logging class so that we can properly log for debugging
            Log.Init(Logger);
            PInfo = Info;
            
            // First let's load our assetbundle
            Assets.Init();
            // Subscribed in Awake, before the catalog runs its Init, so the edits in
            // OnItemCatalogInit take effect.
            On.RoR2.ItemCatalog.Init += OnItemCatalogInit;

            VoidScorpionItem.Init();

            // Installed after VoidScorpionItem.Init, so the hook reads an itemDef that is already
            // set.
            AddScorpDebuffHook();
        }

        private static void AddScorpDebuffHook()
        {
            On.RoR2.HealthComponent.TakeDamage += (orig, self, damageInfo) =>
            {
                // The original runs first, so the checks below see the hit after it has been
                // processed, including whether it was rejected.
                orig(self, damageInfo);

                // Buffs are only added on the server; the attacker must exist and have a
                // CharacterBody.
                if (NetworkServer.active && !damageInfo.rejected && damageInfo.attacker && damageInfo.attacker.GetComponent<CharacterBody>())
                {
                    CharacterBody attackerBody = damageInfo.attacker.GetComponent<CharacterBody>();

                    // Hits with a zero proc coefficient never apply the debuff.
                    if (attackerBody.inventory && damageInfo.procCoefficient > 0)
                    {
                        int scorpcount = attackerBody.inventory.GetItemCount(VoidScorpionItem.itemDef);
                        if (scorpcount > 0)
                        {
                            // Each stack rolls on its own at 100 times the proc coefficient
                            // percent: with 3 stacks and coefficient 0.5 there are three 50
                            // percent rolls, while at coefficient 1 each roll succeeds and 3
                            // debuff stacks are added.
                            for (int i = 0; i < scorpcount; i++)
                            {
                                if (Util.CheckRoll(100 * damageInfo.procCoefficient))
                                {
                                    // The debuff goes on the victim's body, not the attacker's.
                                    self.body.AddBuff(DLC1Content.Buffs.PermanentDebuff);
                                }
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Runs in place of ItemCatalog.Init and clears the tier def and tier of
        /// PermanentDebuffOnHit before the catalog is built.
        /// </summary>
        private void OnItemCatalogInit(On.RoR2.ItemCatalog.orig_Init orig)
        {
            foreach (ItemDef item in ContentManager.itemDefs)
            {
                if (item.name == "PermanentDebuffOnHit")
                {
                    item._itemTierDef = null;
                    item.deprecatedTier = ItemTier.NoTier;
                }
            }
            // The original is called after the edits, so the catalog is built with the item
            // already set to NoTier.
            orig();
        }
    }
}
