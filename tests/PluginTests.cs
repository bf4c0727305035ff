/*
 * Plays the start's setup once for the class in the static constructor, then checks the plugin
 * item's fields, the old scorpion's retirement, the justice corruption and the debuff rolls on
 * hit. Hit builds a fresh enemy for each call and returns its PermanentDebuff count after one hit.
 * Attacker gives a body a new inventory holding the requested number of plugin items.
 * NetworkServer.active is static state that every test shares, so each test that hits sets it
 * itself.
 */
using RoR2;
using RoR2.ContentManagement;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

// The game's part as the start plays it: its two items, the plugin loaded once, the catalog built.
public class PluginTests
{
    /// <summary>
    /// Item stays unset until the static constructor body runs, which happens after these
    /// initializers, so OldScorpion and Justice already exist there.
    /// </summary>
    static readonly ItemDef OldScorpion = Def("PermanentDebuffOnHit"), Justice = Def("ArmorReductionOnHit"), Item;

    static PluginTests()
    {
        OldScorpion.deprecatedTier = ItemTier.Tier3;
        OldScorpion._itemTierDef = ScriptableObject.CreateInstance<ItemTierDef>();
        ContentManager.itemDefs.AddRange(new[] { OldScorpion, Justice });
        new GameObject().AddComponent<VoidScorpion.VoidScorpion>();
        ItemCatalog.Init();
        Item = ContentManager.itemDefs.Find(def => def.name == "VoidScorpionItem");
    }

    static ItemDef Def(string name)
    {
        ItemDef def = ScriptableObject.CreateInstance<ItemDef>();
        def.name = name;
        return def;
    }

    static int Hit(GameObject attacker, float procCoefficient)
    {
        GameObject enemy = new GameObject();
        CharacterBody enemyBody = enemy.AddComponent<CharacterBody>();
        enemy.AddComponent<HealthComponent>().TakeDamage(new DamageInfo { attacker = attacker, procCoefficient = procCoefficient });
        return enemyBody.GetBuffCount(DLC1Content.Buffs.PermanentDebuff);
    }

    static GameObject Attacker(int items)
    {
        GameObject attacker = new GameObject();
        (attacker.AddComponent<CharacterBody>().inventory = new Inventory()).GiveItem(Item, items);
        return attacker;
    }

    [Fact]
    public void LoadingAddsTheItemWithItsTierIconAndModel()
    {
        Assert.Equal(ItemTier.VoidTier3, Item.deprecatedTier);
        Assert.Equal("Assets/Import/voidscorpion_icon/voidscorpion.png", Item.pickupIconSprite.name);
        Assert.Equal("RoR2/DLC1/PermanentDebuffOnHit/PickupScorpion.prefab", Item.pickupModelPrefab.name);
    }

    [Fact]
    public void BuildingTheCatalogRetiresTheOldScorpion()
    {
        Assert.Null(OldScorpion._itemTierDef);
        Assert.Equal(ItemTier.NoTier, OldScorpion.deprecatedTier);
    }

    [Fact]
    public void TheItemCorruptsShatteringJusticeWhicheverComesFirst()
    {
        // Both orders end at 0 and 3, because justice given second is folded in at once when the
        // plugin item is already held.
        Inventory justiceFirst = new Inventory(), itemFirst = new Inventory();
        justiceFirst.GiveItem(Justice, 2);
        justiceFirst.GiveItem(Item);
        itemFirst.GiveItem(Item);
        itemFirst.GiveItem(Justice, 2);
        foreach (Inventory inventory in new[] { justiceFirst, itemFirst })
        {
            Assert.Equal(0, inventory.GetItemCount(Justice));
            Assert.Equal(3, inventory.GetItemCount(Item));
        }
    }

    [Fact]
    public void EachStackRollsForOneDebuff()
    {
        NetworkServer.active = true;
        // Three stacks at coefficient 1 must give exactly three debuffs, so every stack's roll
        // must land.
        Assert.Equal(3, Hit(Attacker(3), 1f));
        // The range leaves room for the spread of 1000 random rolls around half.
        Assert.InRange(Hit(Attacker(1000), 0.5f), 400, 600);
    }

    [Theory]
    [InlineData(0f, true, true)]
    [InlineData(1f, false, true)]
    [InlineData(1f, true, false)]
    public void HitsThatCannotProcAddNoDebuff(float procCoefficient, bool server, bool attackerHasBody)
    {
        NetworkServer.active = server;
        Assert.Equal(0, Hit(attackerHasBody ? Attacker(3) : new GameObject(), procCoefficient));
    }
}
