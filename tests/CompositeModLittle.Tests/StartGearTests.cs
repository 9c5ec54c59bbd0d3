/*
 * Tests the start-gear options. Each test registers prefabs for one of GearItemName's lists, turns
 * on the matching option and runs StartGear.AddAllToInventory, then counts or inspects the
 * inventory. RegisterPrefabs gives every prefab 10 HP, so the full-HP checks show that items are
 * restored as they are added.
 */
using System;
using System.Linq;
using Il2Cpp;
using UnityEngine;
using Xunit;

namespace CompositeModLittle.Tests;

public class StartGearTests : ModTest
{
    /// <summary>Registers worn prefabs for a list's names: they come out at 10 HP, stacks at 1 unit.</summary>
    private static void RegisterPrefabs(GearItemType type, params Type[] components)
    {
        // Each item is removed from the scene list, so it exists only in the prefab table and can
        // reach the inventory only by being instantiated from it.
        foreach (string name in GearItemName.Instance.GetList(type))
        {
            GearItem gi = NewGear(name, components);
            GearManager.m_Gear.Remove(gi);
            gi.m_CurrentHP = 10f;
            GearManager.m_Prefabs[name] = gi.gameObject;
        }
    }

    private static int Count(string name) => GameManager.GetInventoryComponent().m_Items.Count(gi => gi.name == name);

    [Theory]
    [InlineData(2, 2)]
    [InlineData(0, 0)]
    public void TechnicalBackpacks_AddExactlyTheSetNumber(int option, int expected)
    {
        Options.numTechnicalBackpack = option;
        StartGear.AddAllToInventory();
        Assert.Equal(expected, Count("GEAR_TechnicalBackpack"));
    }

    [Theory]
    [InlineData(false, 0)]
    [InlineData(true, 1)]
    public void NoStartGear_RemovesTheGamesStartGear_OutsideStoryMode(bool storyMode, int sticks)
    {
        // The game's own start list holds one stick. With noStartGear it is removed outside story
        // mode and kept in story mode, while the option's one backpack is added either way. The
        // static list is emptied again afterwards.
        StartGear.m_GearNames = ["GEAR_Stick"];
        GameManager.m_IsStoryMode = storyMode;
        Options.noStartGear = true;
        Options.numTechnicalBackpack = 1;
        StartGear.AddAllToInventory();
        StartGear.m_GearNames = [];
        Assert.Equal(sticks, Count("GEAR_Stick"));
        Assert.Equal(1, Count("GEAR_TechnicalBackpack"));
    }

    [Fact]
    public void StartWeaponAndAmmo_AddsFullWeaponsAndHundredRounds()
    {
        RegisterPrefabs(GearItemType.Weapon);
        RegisterPrefabs(GearItemType.Ammo, typeof(StackableItem));
        Options.startWeaponAndAmmo = true;
        StartGear.AddAllToInventory();
        var items = GameManager.GetInventoryComponent().m_Items;
        // Nine items in all, each at full HP, and four of them are ammo stacks of 100 rounds.
        Assert.Equal(9, items.Count);
        Assert.All(items, gi => Assert.Equal(gi.m_MaxHP, gi.m_CurrentHP));
        Assert.Equal(4, items.Count(gi => gi.m_StackableItem && gi.m_StackableItem.m_Units == 100));
    }

    [Theory]
    [InlineData("startTools", (int)GearItemType.Tool, 26, 1)]
    [InlineData("startFirstAid", (int)GearItemType.FirstAid, 6, 100)]
    [InlineData("startClothing", (int)GearItemType.Clothing, 25, 1)]
    [InlineData("startFood", (int)GearItemType.Food, 20, 10)]
    [InlineData("startSkillBook", (int)GearItemType.SkillBook, 10, 1)]
    [InlineData("startMaterial", (int)GearItemType.Material, 9, 100)]
    public void StartOption_AddsItsListAtFullHP(string option, int listType, int count, int units)
    {
        // The list type arrives as an int and is cast back to the enum. Every prefab gets stack
        // and food components so the unit and calorie checks apply to each list, and the option
        // field is switched on by name through reflection.
        GearItemType type = (GearItemType)listType;
        RegisterPrefabs(type, typeof(StackableItem), typeof(FoodItem));
        typeof(CompositeModSettings).GetField(option).SetValue(Options, true);
        StartGear.AddAllToInventory();
        var items = GameManager.GetInventoryComponent().m_Items;
        // The inventory must hold the list's names in list order. Stacks get the per-list unit
        // count from the row, and only food gets 8000 calories.
        Assert.Equal(GearItemName.Instance.GetList(type), items.Select(gi => gi.name));
        Assert.Equal(count, items.Count);
        Assert.All(items, gi => Assert.Equal(gi.m_MaxHP, gi.m_CurrentHP));
        Assert.All(items, gi => Assert.Equal(units, gi.m_StackableItem.m_Units));
        Assert.All(items, gi => Assert.Equal(type == GearItemType.Food ? 8000f : 0f, gi.m_FoodItem.m_CaloriesRemaining));
    }
}
