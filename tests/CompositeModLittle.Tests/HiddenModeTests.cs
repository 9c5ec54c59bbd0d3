/*
 * Tests the mod's per-frame toggles and hotkeys: never-die, ghost and god mode, fly mode, the
 * player-info message, fast save, fast give-back and fast pickup. Each test sets a flag on the
 * shared options object and then drives one frame through Condition.Update or Player.Update. Most
 * frames go through ReleaseKey, which releases a key, runs the update and closes the input frame.
 * Results are read back from game components, HUD messages and the inventory. The base constructor
 * resets the game and restores option defaults before every test, so flags set in one test start
 * over in the next.
 */
using System.Linq;
using Il2Cpp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace CompositeModLittle.Tests;

public class HiddenModeTests : ModTest
{
    /// <summary>
    /// Expression-bodied, so every access asks GameManager again instead of holding a reference
    /// from before the reset that the base constructor performs.
    /// </summary>
    private static Condition Condition => GameManager.GetConditionComponent();

    [Fact]
    public void NeverDie_FollowsTheOption()
    {
        // The option is only read during Condition.Update, so each change needs an update before
        // the flag is checked. Switching it back off shows the flag follows the option in both
        // directions rather than only being set once.
        Options.neverDie = true;
        Condition.Update();
        Assert.True(Condition.m_NeverDie);
        Options.neverDie = false;
        Condition.Update();
        Assert.False(Condition.m_NeverDie);
    }

    [Fact]
    public void GhostAndGodMode_FollowTheOptions_AndGodRefillsThePlayer()
    {
        // Start from worn values so the god-mode refill can be seen: HP 20, calories 100, and 50
        // each for freezing, thirst and fatigue.
        Condition.m_CurrentHP = 20f;
        GameManager.GetHungerComponent().m_CurrentReserveCalories = 100f;
        GameManager.GetFreezingComponent().m_CurrentFreezing = 50f;
        GameManager.GetThirstComponent().m_CurrentThirst = 50f;
        GameManager.GetFatigueComponent().m_CurrentFatigue = 50f;
        Options.ghostMode = true;
        Player.Update();
        Assert.True(Player.m_Ghost);
        Assert.False(Player.m_God);
        // Ghost mode alone must not heal, so HP is still the 20 set above.
        Assert.Equal(20f, Condition.m_CurrentHP);

        Options.godMode = true;
        Player.Update();
        Assert.True(Player.m_God);
        // One update with god mode refills HP to 100 and calories to 2500 and clears the other
        // three meters. Their sum is compared with 0, so any one left above zero fails the test.
        Assert.Equal(100f, Condition.m_CurrentHP);
        Assert.Equal(2500f, GameManager.GetHungerComponent().m_CurrentReserveCalories);
        Assert.Equal(0f, GameManager.GetFreezingComponent().m_CurrentFreezing + GameManager.GetThirstComponent().m_CurrentThirst + GameManager.GetFatigueComponent().m_CurrentFatigue);

        // Both flags are cleared in one chained assignment, and a single update must then clear
        // both player flags.
        Options.ghostMode = Options.godMode = false;
        Player.Update();
        Assert.False(Player.m_Ghost || Player.m_God);
    }

    [Fact]
    public void FlyMode_EntersOnItsKey_EscapeExits_SpaceTeleports()
    {
        // The player and the camera are placed apart so that a move to the camera's position is
        // visible at the end.
        GameManager.GetPlayerTransform().position = new Vector3(1f, 0f, 0f);
        GameManager.GetMainCamera().transform.position = new Vector3(9f, 9f, 9f);
        // While the fly option is still at its default, the key has no effect.
        ReleaseKey(KeyCode.Home, Condition.Update);
        Assert.False(FlyMode.m_Enabled);

        Options.flyMode = true;
        // Even with the option on, the key is ignored while the game is paused.
        GameManager.m_IsPaused = true;
        ReleaseKey(KeyCode.Home, Condition.Update);
        Assert.False(FlyMode.m_Enabled);

        GameManager.m_IsPaused = false;
        ReleaseKey(KeyCode.Home, Condition.Update);
        Assert.True(FlyMode.m_Enabled);
        ReleaseKey(KeyCode.Escape, Condition.Update);
        Assert.False(FlyMode.m_Enabled);

        ReleaseKey(KeyCode.Home, Condition.Update);
        // Space also leaves fly mode and moves the player to the camera's (9, 9, 9) instead of its
        // starting (1, 0, 0).
        ReleaseKey(KeyCode.Space, Condition.Update);
        Assert.False(FlyMode.m_Enabled);
        Assert.Equal(new Vector3(9f, 9f, 9f), GameManager.GetPlayerTransform().position);
    }

    [Fact]
    public void ShowPlayerInfo_ShowsOneMessageWithThePlayersState_NotWhilePausedOrAsleep()
    {
        Options.showPlayerInfo = true;
        // The daylight part of the message comes from this localization template, and the
        // assertion below expects its {hours-value} placeholder filled with 7.
        Localization.s_Texts["GAMEPLAY_HoursOfDaylight"] = "{hours-value} 小时日光";
        GameManager.GetInventoryComponent().m_ScentIntensity = 60f;
        GameManager.GetThirstComponent().m_CurrentThirst = 70f;

        // Two presses that must produce no message: one while paused and one while the player is
        // in sleep control mode.
        GameManager.m_IsPaused = true;
        ReleaseKey(KeyCode.Tab, Condition.Update);
        GameManager.m_IsPaused = false;
        Player.m_ControlMode = PlayerControlMode.Sleep;
        ReleaseKey(KeyCode.Tab, Condition.Update);
        Assert.Empty(HUDMessage.m_Messages);

        Player.m_ControlMode = PlayerControlMode.Normal;
        ReleaseKey(KeyCode.Tab, Condition.Update);
        (string text, float seconds) = Assert.Single(HUDMessage.m_Messages);
        Assert.Equal(4f, seconds);
        // The fragments are checked one at a time, so only their presence is fixed and not their
        // order or separators. The 60 is the scent intensity set above.
        foreach (string part in new[] { "7 小时日光", "天气：晴天", "健康：100%", "负重：", "30.00", "温暖：100%", "精神：100%", "饮水：", "30%", "饱食：100%", "体感：", "风力：无风", "气味：", "60" })
            Assert.Contains(part, text);

        // For the second press the item weight option is 0 and the active scene has a localized
        // name. The new message is at index 1, after the first one, and must give that name as the
        // location.
        Options.itemWeight = 0;
        SceneManager.s_ActiveScene = new Scene { name = "LakeRegion" };
        Localization.s_Texts["LakeRegion"] = "神秘湖";
        ReleaseKey(KeyCode.Tab, Condition.Update);
        Assert.Contains("位置：神秘湖", HUDMessage.m_Messages[1].Text);
    }

    [Fact]
    public void FastSave_SavesOnItsKey_NotWithAnOverlayOpen()
    {
        // With an overlay open the save key does nothing. Once the overlay closes, one press saves
        // exactly once.
        InterfaceManager.s_IsOverlayActive = true;
        ReleaseKey(KeyCode.F4, Condition.Update);
        Assert.Equal(0, GameManager.m_NumSaves);
        InterfaceManager.s_IsOverlayActive = false;
        ReleaseKey(KeyCode.F4, Condition.Update);
        Assert.Equal(1, GameManager.m_NumSaves);
    }

    [Fact]
    public void FastGiveBack_PicksUpTheScenesArrowsAndCasings()
    {
        // With no matching gear in the scene, the key shows a single failure message and counts
        // one GUI error sound.
        ReleaseKey(KeyCode.Keypad9, Player.Update);
        Assert.Equal("未找到任何所需要的物品", HUDMessage.m_Messages.Single().Text);
        Assert.Equal(1, GameAudioManager.m_NumGUIErrors);

        SceneManager.s_ActiveScene = new Scene { name = "LakeRegion" };
        Localization.s_Texts["LakeRegion"] = "神秘湖";
        // Two arrows and a casing are wanted, and the stick in the same scene must be left behind.
        // The inventory must hold exactly the wanted items, in this order.
        GearItem[] wanted = [NewGear("GEAR_Arrow", typeof(ArrowItem)), NewGear("GEAR_BrokenArrow"), NewGear("GEAR_RifleAmmoCasing", typeof(AmmoCasingItem))];
        GearItem stick = NewGear("GEAR_Stick");
        ReleaseKey(KeyCode.Keypad9, Player.Update);
        Assert.Equal(wanted, GameManager.GetInventoryComponent().m_Items);
        Assert.False(stick.m_InPlayerInventory);
        // The 3 in the message is the number of items taken, and the region comes from the
        // localized scene name.
        Assert.Equal("已在 神秘湖 找回了 3 个所需物品", HUDMessage.m_Messages[1].Text);
    }

    [Fact]
    public void GearNameCheck_TakesCloneNames_ButNotALongerName()
    {
        // A (Clone) suffix is accepted and the GEAR_ prefix may be left out of the query, but a
        // name that only starts with the query is rejected.
        Assert.True(GearItemName.GearNameCheck(NewGear("GEAR_Rifle(Clone)"), "Rifle"));
        Assert.False(GearItemName.GearNameCheck(NewGear("GEAR_RifleAmmoBox"), "GEAR_Rifle"));
    }

    [Fact]
    public void FastPickup_PicksUpWhatTheCameraSees_ButNotLitLightsPlacedBedsOrSetSnares()
    {
        // Places an item on the z axis. The test treats -5 as behind the camera and 5 as in view.
        GearItem Place(GearItem gi, float z)
        {
            gi.transform.position = new Vector3(0f, 0f, z);
            return gi;
        }
        Place(NewGear("GEAR_Behind"), -5f);
        ReleaseKey(KeyCode.Keypad8, Player.Update);
        Assert.Equal("视野范围内没有能拾取的物品", HUDMessage.m_Messages.Single().Text);

        GearItem seen = Place(NewGear("GEAR_Stick"), 5f);
        // Three more items are in view but must be skipped: a lit lamp, a placed bedroll and a set
        // snare. Only the stick is picked up, as the count of 1 confirms.
        Place(NewGear("GEAR_KeroseneLamp", typeof(KeroseneLampItem)), 5f).m_KeroseneLampItem.m_IsOn = true;
        Place(NewGear("GEAR_Bedroll", typeof(Bed)), 5f).m_Bed.m_State = BedRollState.Placed;
        Place(NewGear("GEAR_Snare", typeof(SnareItem)), 5f).m_SnareItem.m_State = SnareState.Set;
        ReleaseKey(KeyCode.Keypad8, Player.Update);
        Assert.Equal([seen], GameManager.GetInventoryComponent().m_Items);
        Assert.Equal("已在视野范围内拾取了 1 个物品", HUDMessage.m_Messages[1].Text);
    }
}
