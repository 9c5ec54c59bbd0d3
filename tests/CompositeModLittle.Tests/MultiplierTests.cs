/*
 * Tests options that scale numbers in game code: item weight and wear, animal path speed, meat on
 * carcasses, temperature, container capacity, and the restore, add, delete and repair hotkeys.
 * Each test sets one option, calls the game method the mod changes, and compares the result with a
 * value worked out from the inputs. Theory rows pair an option value with its expected result.
 */
using System.Linq;
using Il2Cpp;
using UnityEngine;
using Xunit;

namespace CompositeModLittle.Tests;

public class MultiplierTests : ModTest
{
    [Theory]
    [InlineData(2, 5f)]
    [InlineData(0, 0f)]
    public void ItemWeight_DividesEveryItemsWeight(int option, float expected)
    {
        // 10 kg divided by 2 gives 5. An option of 0 makes the weight 0 instead of dividing by
        // zero.
        Options.itemWeight = option;
        GearItem gi = NewGear("GEAR_Rifle");
        gi.m_WeightKG = 10f;
        Assert.Equal(expected, gi.GetItemWeightKG());
    }

    [Theory]
    [InlineData(2, 95f)]
    [InlineData(0, 100f)]
    public void ItemHP_DividesWear(int option, float expected)
    {
        // A wear of 10 divided by 2 takes the knife from 100 to 95 HP. With 0, the knife takes no
        // wear at all.
        Options.itemHP = option;
        GearItem gi = NewGear("GEAR_Knife");
        gi.Degrade(10f);
        Assert.Equal(expected, gi.m_CurrentHP);
    }

    [Fact]
    public void AiMoveSpeed_ChangesPathSpeedByThePercentage()
    {
        // A 50 percent increase turns the requested speed of 4 into 6.
        Options.aiMoveSpeed = 50;
        BaseAi ai = New<BaseAi>();
        ai.StartPath(Vector3.zero, 4f);
        Assert.Equal(6f, ai.m_MoveSpeed);
    }

    [Fact]
    public void MeatAvailableKG_ScalesMinAndMax()
    {
        // Both bounds rise by 50 percent, 2 to 3 and 4 to 6, and the rolled amount must fall
        // inside the new range.
        Options.meatAvailableKG = 50;
        BodyHarvest body = New<BodyHarvest>();
        body.m_MeatAvailableMinKG = 2f;
        body.m_MeatAvailableMaxKG = 4f;
        body.InitializeResourcesAndConditions();
        Assert.Equal(3f, body.m_MeatAvailableMinKG);
        Assert.Equal(6f, body.m_MeatAvailableMaxKG);
        Assert.InRange(body.m_MeatAvailableKG, 3f, 6f);
    }

    [Fact]
    public void UnistormTemperature_AddsTheOffset()
    {
        // The offset is added to the computed temperature: -5 + 10 = 5.
        Options.unistormTemperature = 10;
        Weather weather = GameManager.GetWeatherComponent();
        weather.m_CurrentTemperature = -5f;
        weather.CalculateCurrentTemperature();
        Assert.Equal(5f, weather.m_CurrentTemperature);
    }

    [Fact]
    public void ContainerCapacityKG_MakesContainersInfinite_AndTheLabelShowsTheSign()
    {
        // Awake sets the capacity to positive infinity, and the panel's capacity label then shows
        // the infinity sign instead of a number.
        Options.containerCapacityKG = true;
        Container container = New<Container>();
        container.Awake();
        Assert.Equal(float.PositiveInfinity, container.m_CapacityKG);
        InterfaceManager.m_Panel_Container.m_Container = container;
        InterfaceManager.m_Panel_Container.RefreshContainerTable();
        Assert.Equal("∞ KG", InterfaceManager.m_Panel_Container.m_Label_ContainerCapacity.text);
    }

    [Fact]
    public void ItemCanRestoreState_RestoresInspectedItemsInContainers()
    {
        // Food inside a container keeps its 40 HP until it has been inspected. After that, one
        // update restores it to 100.
        Options.itemCanRestoreState = true;
        GearItem food = NewGear("GEAR_BeefJerky");
        food.m_CurrentHP = 40f;
        food.m_DailyHPDecay = 1f;
        food.m_InsideContainer = true;
        food.ManualUpdate();
        Assert.Equal(40f, food.m_CurrentHP);

        food.m_BeenInspected = true;
        food.ManualUpdate();
        Assert.Equal(100f, food.m_CurrentHP);

        // A rifle carrying gun and lamp components is refilled to 5 rounds and 0.5 liters of fuel.
        // Unlike the food above, its HP stays at 40.
        GearItem rifle = NewGear("GEAR_Rifle", typeof(GunItem), typeof(KeroseneLampItem));
        rifle.m_InsideContainer = rifle.m_BeenInspected = true;
        rifle.m_CurrentHP = 40f;
        rifle.ManualUpdate();
        Assert.Equal(5, rifle.m_GunItem.m_RoundsInClip);
        Assert.Equal(0.5f, rifle.m_KeroseneLampItem.m_CurrentFuelLiters);
        Assert.Equal(40f, rifle.m_CurrentHP);
    }

    [Fact]
    public void ItemCanAddAndDel_AddsDeletesAndRepairsTheSelectedItem()
    {
        Options.itemCanAddAndDel = true;
        Options.addItemNum = 5;
        Options.delItemNum = 10;
        Panel_Inventory panel = InterfaceManager.m_Panel_Inventory;
        panel.enabled = true;
        GearItem matches = Player.InstantiateItemInPlayerInventory("GEAR_WoodMatches", false);
        matches.gameObject.AddComponent<StackableItem>().m_Units = 3;
        matches.m_CurrentHP = 20f;
        panel.m_SelectedItem = matches;
        // Keypad0 adds addItemNum to a stack, taking 3 units to 8, and the panel counts two
        // refreshes.
        ReleaseKey(KeyCode.Keypad0, panel.Update);
        Assert.Equal(8, matches.m_StackableItem.m_Units);
        Assert.Equal(2, panel.m_NumRefreshes);

        GearItem knife = Player.InstantiateItemInPlayerInventory("GEAR_Knife", false);
        knife.m_CurrentHP = 20f;
        panel.m_SelectedItem = knife;
        // A knife has no stack, so the same key adds a new copy at 100 HP as the last inventory
        // item.
        ReleaseKey(KeyCode.Keypad0, panel.Update);
        GearItem copy = GameManager.GetInventoryComponent().m_Items.Last();
        Assert.Equal(("GEAR_Knife", 100f), (copy.name, copy.m_CurrentHP));

        GearItem water = Player.InstantiateItemInPlayerInventory("GEAR_WaterSupplyPotable", false);
        water.gameObject.AddComponent<WaterSupply>().m_VolumeInLiters = 1f;
        panel.m_SelectedItem = water;
        ReleaseKey(KeyCode.Keypad0, panel.Update);
        // On water the key adds 0.01 liters, so 1 becomes 1.01, compared to 4 decimal places.
        Assert.Equal(1.01f, water.m_WaterSupply.m_VolumeInLiters, 4);

        // Keypad1 repairs every item in the inventory to 100 HP, and Delete then removes the
        // selected stack.
        ReleaseKey(KeyCode.Keypad1, panel.Update);
        Assert.All(GameManager.GetInventoryComponent().m_Items, gi => Assert.Equal(100f, gi.m_CurrentHP));

        panel.m_SelectedItem = matches;
        ReleaseKey(KeyCode.Delete, panel.Update);
        Assert.DoesNotContain(matches, GameManager.GetInventoryComponent().m_Items);
    }

    [Fact]
    public void ItemCanAddAndDel_InTheContainerScreen_ActsOnThePlayersSideOnly()
    {
        // In the container screen, Keypad0 leaves the selection unchanged while the container
        // table is active. Once the player's table is selected it adds one unit, taking the stack
        // from 1 to 2 at the default add amount.
        Options.itemCanAddAndDel = true;
        Panel_Container panel = InterfaceManager.m_Panel_Container;
        panel.enabled = true;
        panel.m_InventoryNumItemsDisplayed = 1;
        panel.m_SelectedItem = Player.InstantiateItemInPlayerInventory("GEAR_WoodMatches", false);
        panel.m_SelectedItem.gameObject.AddComponent<StackableItem>();
        panel.m_SelectedTable = SelectedTableEnum.Container;
        ReleaseKey(KeyCode.Keypad0, panel.Update);
        Assert.Equal(1, panel.m_SelectedItem.m_StackableItem.m_Units);

        panel.m_SelectedTable = SelectedTableEnum.PlayerInventory;
        ReleaseKey(KeyCode.Keypad0, panel.Update);
        Assert.Equal(2, panel.m_SelectedItem.m_StackableItem.m_Units);
        Assert.Equal(4, panel.m_NumRefreshes);
    }
}
