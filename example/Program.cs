// The start: plays the game's part around the plugin.
using System;
using RoR2;
using RoR2.ContentManagement;
using UnityEngine;
using UnityEngine.Networking;

// Registers two items under the game's names, loads the plugin by adding its component, builds the
// catalog, and prints the plugin's item and the old scorpion's tier. An attacker holding two of
// the second item and one plugin item then hits one enemy at three proc coefficients. Init comes
// after AddComponent, so any hooks the plugin sets in Awake wrap the catalog build.
NetworkServer.active = true;
ItemDef oldScorpion = ScriptableObject.CreateInstance<ItemDef>();
oldScorpion.name = "PermanentDebuffOnHit";
oldScorpion.deprecatedTier = ItemTier.Tier3;
oldScorpion._itemTierDef = ScriptableObject.CreateInstance<ItemTierDef>();
ItemDef justice = ScriptableObject.CreateInstance<ItemDef>();
justice.name = "ArmorReductionOnHit";
ContentManager.itemDefs.AddRange(new[] { oldScorpion, justice });

new GameObject().AddComponent<VoidScorpion.VoidScorpion>();
ItemCatalog.Init();

ItemDef item = ContentManager.itemDefs.Find(def => def.name == "VoidScorpionItem");
Console.WriteLine($"{item.name}: \"{item.nameToken}\", {item.deprecatedTier}, icon {item.pickupIconSprite.name}, model {item.pickupModelPrefab.name}");
Console.WriteLine($"{oldScorpion.name}: {oldScorpion.deprecatedTier}");

GameObject attacker = new GameObject();
Inventory inventory = attacker.AddComponent<CharacterBody>().inventory = new Inventory();
inventory.GiveItem(justice, 2);
inventory.GiveItem(item);
// The tests expect x0 and x3 here, because the justice stack folds into the plugin item.
Console.WriteLine($"attacker holds {justice.name} x{inventory.GetItemCount(justice)}, {item.name} x{inventory.GetItemCount(item)}");

GameObject enemy = new GameObject();
CharacterBody enemyBody = enemy.AddComponent<CharacterBody>();
HealthComponent enemyHealth = enemy.AddComponent<HealthComponent>();
foreach (float procCoefficient in new[] { 1f, 0.5f, 0f })
{
    enemyHealth.TakeDamage(new DamageInfo { attacker = attacker, procCoefficient = procCoefficient });
    // The count adds up across hits, since the same enemy takes all three.
    Console.WriteLine($"hit at proc coefficient {procCoefficient}: PermanentDebuff x{enemyBody.GetBuffCount(DLC1Content.Buffs.PermanentDebuff)}");
}
