/*
 * Checks each fast-action option of the mod against the stub game. A test switches one Options
 * flag, builds the object it needs with ModTest's New or NewGear, calls the game method the mod
 * patches, and reads back the timing fields. Many of these stub methods have empty bodies or only
 * copy a value, so a changed number can only come from the mod's patch. Theories run the same
 * steps with the option on and off. The off case expects the stub's own default value.
 */
using Il2Cpp;
using UnityEngine;
using Xunit;

namespace CompositeModLittle.Tests;

public class FasterActionTests : ModTest
{
    /// <summary>
    /// With the option off, the stub's empty DoHarvest leaves the time at 5 seconds. With it on, 5
    /// seconds becomes 0.5.
    /// </summary>
    [Theory]
    [InlineData(true, 0.5f)]
    [InlineData(false, 5f)]
    public void FastHarvest_CutsHarvestTimeToATenth(bool option, float expected)
    {
        Options.fastHarvest = option;
        Harvestable harvestable = New<Harvestable>();
        harvestable.m_SecondsToHarvest = 5f;
        harvestable.DoHarvest();
        Assert.Equal(expected, harvestable.m_SecondsToHarvest, 4);
    }

    /// <summary>
    /// With the option off, ProcessInteraction copies the BreakDown default of 60 seconds to the
    /// panel, and the test expects 0 seconds spent. With it on, both fields must read 0.8 after the
    /// call.
    /// </summary>
    [Theory]
    [InlineData(true, 0.8f, 0.8f)]
    [InlineData(false, 0f, 60f)]
    public void FastBreakDown_SetsThePanelsTimes(bool option, float spent, float seconds)
    {
        Options.fastBreakDown = option;
        New<BreakDown>().ProcessInteraction();
        Assert.Equal(spent, InterfaceManager.m_Panel_BreakDown.m_TimeSpentBreakingDown);
        Assert.Equal(seconds, InterfaceManager.m_Panel_BreakDown.m_SecondsToBreakDown);
    }

    [Fact]
    public void FastOpenClose_ShortensContainersDoorsWaterAndForcedLocks_WhileAnOverlayIsActive()
    {
        Options.fastOpenClose = true;
        Player.Update();
        Assert.Equal(2f, InterfaceManager.m_Instance.m_ContainerSearchSeconds);

        // An active overlay alone is not enough. While the game is paused, the search time keeps
        // the 2 seconds seen before.
        InterfaceManager.s_IsOverlayActive = true;
        GameManager.m_IsPaused = true;
        Player.Update();
        Assert.Equal(2f, InterfaceManager.m_Instance.m_ContainerSearchSeconds);

        // The timings drop only when the overlay is active and the game is unpaused. Scene
        // transition goes to 0.4 and the other five timings, including both water-panel fields, go
        // to 0.2.
        GameManager.m_IsPaused = false;
        Player.Update();
        InterfaceManager im = InterfaceManager.m_Instance;
        Assert.Equal([0.2f, 0.2f, 0.2f, 0.4f], [im.m_ContainerSearchSeconds, im.m_ContainerOpenSeconds, im.m_DoorInteractSeconds, im.m_SceneTransitionSeconds]);
        Assert.Equal(0.2f, InterfaceManager.m_Panel_PickWater.m_ProgressBarDurationSecondsBase);
        Assert.Equal(0.2f, InterfaceManager.m_Panel_PickWater.m_ProgressBarDurationSecondsPerLiter);

        // Lock.StartInteract has an empty body in the stub, so the 0.8-second forced-lock range
        // must be set by the patch.
        Lock door = New<Lock>();
        door.StartInteract();
        Assert.Equal(0.8f, door.m_ForceLockDurationSecondsMin);
        Assert.Equal(0.8f, door.m_ForceLockDurationSecondsMax);
    }

    /// <summary>
    /// With the option off, the stub sums its defaults: 10 seconds to start plus 3 for tinder gives
    /// 13. With it on, the expected total is 1.1.
    /// </summary>
    [Theory]
    [InlineData(true, 1.1f)]
    [InlineData(false, 13f)]
    public void FastStartFire_UsesOneSecondAndATenthForTinder(bool option, float expected)
    {
        Options.fastStartFire = option;
        float seconds = GameManager.GetFireManagerComponent().PlayerCalculateFireStartTime(New<FireStarterItem>());
        Assert.Equal(expected, seconds, 4);
    }

    [Fact]
    public void FastWorking_ShortensExamineWork_WhileThePanelIsOpen()
    {
        Options.fastWorking = true;
        Panel_Inventory_Examine panel = InterfaceManager.m_Panel_Inventory_Examine;
        panel.Update();
        // While the examine panel is disabled, the clean time keeps its 5 seconds. Only an enabled
        // panel gets 0.8 for all five kinds of work.
        Assert.Equal(5f, panel.m_CleanTimeSeconds);

        panel.enabled = true;
        panel.Update();
        Assert.Equal([0.8f, 0.8f, 0.8f, 0.8f, 0.8f], [panel.m_CleanTimeSeconds, panel.m_HarvestTimeSeconds, panel.m_ReadTimeSeconds, panel.m_RepairTimeSeconds, panel.m_SharpenTimeSeconds]);
    }

    [Fact]
    public void FastUsingItem_ShortensDrinkingEatingFirstAidToolsAndRopes()
    {
        Options.fastUsingItem = true;
        GearItem water = NewGear("GEAR_WaterSupplyPotable", typeof(WaterSupply));
        GearItem food = NewGear("GEAR_BeefJerky", typeof(FoodItem));
        GearItem pills = NewGear("GEAR_BottlePainkillers", typeof(FirstAidItem));
        Player.UseInventoryItem(water);
        Player.UseInventoryItem(food);
        Player.UseInventoryItem(pills);
        Assert.Equal(0.8f, water.m_WaterSupply.m_TimeToDrinkSeconds);
        Assert.Equal(0.8f, food.m_FoodItem.m_TimeToEatSeconds);
        Assert.Equal(0.8f, pills.m_FirstAidItem.m_TimeToUseSeconds);
        // A cookable item gets no timing check. The assertion only needs it to end up in the
        // player's hands.
        GearItem cookable = NewGear("GEAR_CoffeeTin", typeof(Cookable));
        Player.UseInventoryItem(cookable);
        Assert.Equal(cookable, Player.m_ItemInHands);

        GearItem tool = NewGear("GEAR_Tool", typeof(CanOpeningItem), typeof(CharcoalItem), typeof(KeroseneLampItem));
        tool.ManualUpdate();
        Assert.Equal(5f, tool.m_CanOpeningItem.m_CanOpeningLengthSeconds);
        // Outside the inventory, ManualUpdate keeps the can-opening time at 5 seconds. Once the
        // item is in the inventory, all three tool timings read 0.8.
        tool.m_InPlayerInventory = true;
        tool.ManualUpdate();
        Assert.Equal(0.8f, tool.m_CanOpeningItem.m_CanOpeningLengthSeconds);
        Assert.Equal(0.8f, tool.m_CharcoalItem.m_SurveyRealSeconds);
        Assert.Equal(0.8f, tool.m_KeroseneLampItem.m_RefuelTimeSeconds);

        // RopeAnchorPoint.ProcessInteraction is empty in the stub, so the 0.8 seconds must come
        // from the patch.
        RopeAnchorPoint rope = New<RopeAnchorPoint>();
        rope.ProcessInteraction();
        Assert.Equal(0.8f, rope.m_ProgressBarDurationSeconds);
    }

    /// <summary>
    /// The option is on in both cases. The panel's enabled flag alone decides between 1 second and
    /// the unchanged 5.
    /// </summary>
    [Theory]
    [InlineData(true, 1f)]
    [InlineData(false, 5f)]
    public void FastBodyHarvest_SetsHarvestTime_WhileThePanelIsOpen(bool panelOpen, float expected)
    {
        Options.fastBodyHarvest = true;
        InterfaceManager.m_Panel_BodyHarvest.enabled = panelOpen;
        InterfaceManager.m_Panel_BodyHarvest.Refresh();
        Assert.Equal(expected, InterfaceManager.m_Panel_BodyHarvest.m_HarvestTimeSeconds);
    }

    [Fact]
    public void FastFishing_SpeedsFishingAndHoleClearing_ButNotWithoutATool()
    {
        Options.fastFishing = true;
        InterfaceManager.m_Panel_IceFishing.enabled = true;
        InterfaceManager.m_Panel_IceFishing.OnFish();
        Assert.Equal(0.4f, InterfaceManager.m_Panel_IceFishing.m_SecondsProgressBarPerHour);

        Panel_IceFishingHoleClear hole = InterfaceManager.m_Panel_IceFishingHoleClear;
        hole.enabled = true;
        // Clearing the hole with a null tool leaves the progress bar at 10 seconds. A hatchet
        // brings it down to 1.
        hole.UseTool(null);
        Assert.Equal(10f, hole.m_ProgressBarSeconds);
        hole.UseTool(NewGear("GEAR_Hatchet"));
        Assert.Equal(1f, hole.m_ProgressBarSeconds);
    }
}
