/*
 * Builds and registers the definition of a void tier-3 item, then links it to another item through
 * VoidItemAPI. Init creates the ItemDef with text, tier, model and icon, adds it through ItemAPI,
 * and only then calls AddHooks, because the transformation needs the finished definition. The icon
 * comes from the plugin's asset bundle, so Assets.Init must already have run, while the model is
 * reused from the game's own scorpion pickup. The static itemDef is shared with the plugin's
 * damage hook, which counts stacks of it in attacker inventories.
 */
using BepInEx;
using BepInEx.Configuration;
using EntityStates;
using EntityStates.Drone;
using MonoMod.RuntimeDetour;
using R2API;
using R2API.Utils;
using RoR2;
using RoR2.Audio;
using RoR2.Orbs;
using RoR2.Projectile;
using RoR2.Skills;
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Networking;
using UnityEngine.ResourceManagement.AsyncOperations;
using static R2API.DamageAPI;
using static R2API.RecalculateStatsAPI;
using static UnityEngine.ParticleSystem.PlaybackState;
using System.Security.Permissions;
using System.Security;
using UnityEngine.PlayerLoop;
using Object = UnityEngine.Object;
using static EntityStates.ArcjetBossCharger.WindUp;
using static RoR2.BlastAttack;
using RoR2.Mecanim;
using static RoR2.Skills.SkillCatalog;
using RoR2.HudOverlay;
using VoidItemAPI;
using RoR2.ContentManagement;

namespace VoidScorpion.Items
{
    class VoidScorpionItem
    {
        private static string itemName = "VoidScorpionItem";
        private static string upperName = itemName.ToUpper();

        /// <summary>
        /// Null until Init runs; the TakeDamage hook in the plugin class passes it to GetItemCount.
        /// </summary>
        public static ItemDef itemDef;


        public static Sprite LoadSprite()
        {
            // MainAssets is only set by Assets.Init, so calling this earlier reads from a null
            // bundle.
            return Assets.MainAssets.LoadAsset<Sprite>("Assets/Import/voidscorpion_icon/voidscorpion.png");
        }

        public static GameObject LoadPrefab()
        {
            // WaitForCompletion blocks until the addressable load finishes, so the prefab is ready
            // when it is assigned to the item.
            return Addressables.LoadAssetAsync<GameObject>("RoR2/DLC1/PermanentDebuffOnHit/PickupScorpion.prefab").WaitForCompletion();
        }


        public static ItemDef CreateItem()
        {
            ItemDef item = ScriptableObject.CreateInstance<ItemDef>();
            item.name = itemName;
            item.nameToken = "Symbiotic Scorpion";
            // These token fields hold the display text itself rather than keys into a language
            // table.
            item.pickupToken = "Reduce enemy armor on hit. <style=cIsVoid>Corrupts all Shattering Justices</style>.";
            item.descriptionToken = "<style=cIsDamage>100% </style>chance to hit to reduce <style=cIsDamage>armor </style>by <style=cIsDamage>2 </style><style=cStack>(+2 per stack) </style><style=cIsDamage>permanently.</style> <style=cIsVoid>Corrupts all Shattering Justices</style>.";
            item.loreToken = "I'm too lazy to put anything here lmao\n";
            item.tags = new[] {ItemTag.Damage};
            // The tier is set through deprecatedTier rather than an ItemTierDef.
            item.deprecatedTier = ItemTier.VoidTier3;
            item.canRemove = false;
            item.hidden = false;
            item.pickupModelPrefab = LoadPrefab();
            item.pickupIconSprite = LoadSprite();

            return item;
        }

        public static ItemDisplayRuleDict CreateDisplayRules()
        {
            // Built from null, so no per-character display rules are supplied.
            return new ItemDisplayRuleDict(null);
        }

        public static void AddHooks()
        {
            // Registers a void transformation between itemDef and the item named
            // ArmorReductionOnHit; itemDef must already be assigned by Init.
            VoidTransformation.CreateTransformation(itemDef, "ArmorReductionOnHit");
        }

        public static void Init()
        {
            // Assigned before AddHooks, which reads itemDef.
            itemDef = CreateItem();
            var displayRules = CreateDisplayRules();
            ItemAPI.Add(new CustomItem(itemDef, displayRules));
            Log.Debug("Created " + itemName);

            AddHooks();
        }
    }
}
