/*
 * Tests the mod's single-purpose options one by one: fuel and fire times, drying, noise makers,
 * evolving, fishing, rock caches, tinder, safes, the flashlight and magnifying lens, automatic
 * cooking, wind, jamming, placing, and the map and crosshair displays. Each test sets one option
 * on the shared settings and calls the game method that option changes. It then asserts on the
 * fields or the return value that method produces. Theory rows usually pair an on case with an off
 * case, or a scaled value with an unscaled one.
 */
using Il2Cpp;
using UnityEngine;
using Xunit;

namespace CompositeModLittle.Tests;

public class SpecificSettingTests : ModTest
{
    [Theory]
    [InlineData(4, 0.4f)]
    [InlineData(1, 0.1f)]
    [InlineData(0, 0.5f)]
    public void FuelHoursBurned_DividesTheLampsBurnedHours(int option, float expected)
    {
        // Burning 4 hours at option 1 uses 0.4 liters, leaving 0.1, which is 0.1 liters per hour.
        // At option 4 only one hour's 0.1 is used, leaving 0.4, and at 0 no fuel is used.
        Options.fuelHoursBurned = option;
        KeroseneLampItem lamp = New<KeroseneLampItem>();
        lamp.m_CurrentFuelLiters = 0.5f;
        lamp.ReduceFuel(4f);
        Assert.Equal(expected, lamp.m_CurrentFuelLiters, 4);
    }

    [Theory]
    [InlineData(24, 24f)]
    [InlineData(0, float.PositiveInfinity)]
    public void FireMaxTime_SetsTheFiresMaximumHours(int option, float expected)
    {
        // Feeding the fire sets the fire manager's maximum to the option's hours. An option of 0
        // means no limit, stored as positive infinity.
        Options.fireMaxTime = option;
        New<Panel_FeedFire>().OnFeedFire();
        Assert.Equal(expected, GameManager.GetFireManagerComponent().m_MaxDurationHoursOfFire);
    }

    [Fact]
    public void FireBurnDurationHours_MultipliesEachFuelsHours_DoubledInThreeDaysOfNight()
    {
        // The base 2 hours times the skill scale of 1.5 times the 0.5 argument gives 1.5. The
        // option multiplies that by 3 to get 4.5, and the active ThreeDaysOfNight flag doubles it
        // to 9.
        FuelSourceItem wood = New<FuelSourceItem>();
        wood.m_BurnDurationHours = 2f;
        GameManager.GetSkillFireStarting().m_DurationScale = 1.5f;
        Assert.Equal(1.5f, wood.GetModifiedBurnDurationHours(0.5f));
        Options.fireBurnDurationHours = 3;
        Assert.Equal(4.5f, wood.GetModifiedBurnDurationHours(0.5f));
        ThreeDaysOfNight.s_Active = true;
        Assert.Equal(9f, wood.GetModifiedBurnDurationHours(0.5f));
    }

    [Theory]
    [InlineData(5, 90f)]
    [InlineData(1, 98f)]
    public void ClothingDrySpeed_MultipliesDrying(int option, float expected)
    {
        // Drying for 2 removes 2 points of wetness at option 1 and 10 points at option 5, taking
        // 100 to 98 and to 90.
        Options.clothingDrySpeed = option;
        ClothingItem coat = New<ClothingItem>();
        coat.m_PercentWet = 100f;
        coat.Dry(2f);
        Assert.Equal(expected, coat.m_PercentWet);
    }

    [Theory]
    [InlineData(3, 150f, 15f)]
    [InlineData(1, 50f, 5f)]
    public void NoiseMakerDamage_MultipliesDamageAndRadius(int option, float damage, float radius)
    {
        // Awake multiplies damage and radius by the option: 50 and 5 at option 1 become 150 and 15
        // at option 3.
        Options.noiseMakerDamage = option;
        NoiseMakerItem noiseMaker = New<NoiseMakerItem>();
        noiseMaker.Awake();
        Assert.Equal(damage, noiseMaker.m_AIDamageInflictionInRadius);
        Assert.Equal(radius, noiseMaker.m_AIDamageRadius);
    }

    [Fact]
    public void EvolvingTime_AddsExtraFrames_NotPastTheEvolveTime()
    {
        // Indoors, a 30-second frame adds 0.1 game hours. At option 3 one update adds 0.3, taking
        // 0.1 to 0.4. Once 24 hours are reached, only the single normal 0.1 is added.
        GameManager.GetWeatherComponent().m_IsIndoorScene = true;
        Time.deltaTime = 30f;
        EvolveItem hide = New<EvolveItem>();
        hide.Update();
        Assert.Equal(0.1f, hide.m_TimeSpentEvolvingGameHours, 4);
        Options.evolvingTime = 3;
        hide.Update();
        Assert.Equal(0.4f, hide.m_TimeSpentEvolvingGameHours, 4);
        hide.m_TimeSpentEvolvingGameHours = 24f;
        hide.Update();
        Assert.Equal(24.1f, hide.m_TimeSpentEvolvingGameHours, 4);
    }

    [Theory]
    [InlineData(50, 90f)]
    [InlineData(0, 60f)]
    public void FishingNextCatchTime_ScalesTheWait(int option, float expected)
    {
        // The 60-minute wait is raised by 50 percent to 90, while 0 leaves it at 60.
        Options.fishingNextCatchTime = option;
        IceFishingHole hole = New<IceFishingHole>();
        hole.m_MinCatchMinutes = hole.m_MaxCatchMinutes = 60f;
        hole.SetNextCatchTime();
        Assert.Equal(expected, hole.m_NextCatchTimeMinutes);
    }

    [Theory]
    [InlineData(10, 15)]
    [InlineData(0, 5)]
    public void MaxRockCachesPerRegion_AddsToTheRegionsMaximum(int option, int expected)
    {
        // Start adds the option to a maximum of 5, so 10 gives 15 and 0 keeps 5.
        Options.maxRockCachesPerRegion = option;
        RockCacheManager manager = New<RockCacheManager>();
        manager.Start();
        Assert.Equal(expected, manager.m_MaxRockCachesPerRegion);
    }

    [Theory]
    [InlineData(true, true)]
    [InlineData(false, false)]
    public void CanEvolveAnyWhere_LetsItemsEvolveOutdoors(bool option, bool expected)
    {
        Options.canEvolveAnyWhere = option;
        Assert.Equal(expected, New<EvolveItem>().CanEvolve());
    }

    [Theory]
    [InlineData(2, false)]
    [InlineData(1, true)]
    public void NoTinder_DestroysCarriedTinder_FromFireStartingLevelThree(int tier, bool kept)
    {
        // With the inventory panel enabled, tinder is destroyed on its own update at fire-starting
        // tier 2 but kept at tier 1.
        Options.noTinder = true;
        InterfaceManager.m_Panel_Inventory.enabled = true;
        GameManager.GetSkillFireStarting().m_CurrentTier = tier;
        GearItem tinder = Player.InstantiateItemInPlayerInventory("GEAR_Tinder", false);
        tinder.ManualUpdate();
        Assert.Equal(kept, GameManager.GetInventoryComponent().m_Items.Contains(tinder));
    }

    [Fact]
    public void UnlockSafeCraking_OpensTheSafe()
    {
        Options.unlockSafeCraking = true;
        SafeCracking safe = New<SafeCracking>();
        safe.EnableSafeCrackingInterface();
        Assert.True(safe.m_Unlocked);
    }

    [Fact]
    public void BetterFlashlight_IsLitWhenOn_AndACarriedOneStaysCharged()
    {
        // A flashlight that is switched on counts as lit even with no charge. Once it is carried,
        // its charge reads as full, and both an update and a recharge from 0.2 leave the battery
        // at 1.
        Options.betterFlashlight = true;
        FlashlightItem light = NewGear("GEAR_Flashlight", typeof(FlashlightItem)).GetComponent<FlashlightItem>();
        light.m_IsOn = true;
        Assert.True(light.IsLit());
        Assert.Equal(0f, light.GetNormalizedCharge());

        light.m_GearItem.m_InPlayerInventory = true;
        Assert.Equal(1f, light.GetNormalizedCharge());
        light.Update();
        Assert.Equal(1f, light.m_CurrentBatteryCharge);
        light.m_CurrentBatteryCharge = 0.2f;
        light.DoRecharge();
        Assert.Equal(1f, light.m_CurrentBatteryCharge);
    }

    [Theory]
    [InlineData(0.5f, true)]
    [InlineData(0.75f, false)]
    public void BetterMagnifyingLens_WorksIndoorsInDaylight(float normalizedTime, bool expected)
    {
        // Indoors the lens gets no sun while the fire-start panel is disabled. With the panel
        // enabled, normalized time 0.5 counts as daylight and 0.75 does not.
        Options.betterMagnifyingLens = true;
        GameManager.GetWeatherComponent().m_IsIndoorScene = true;
        GameManager.GetUniStorm().m_NormalizedTime = normalizedTime;
        Assert.False(InterfaceManager.m_Panel_FireStart.HasDirectSunlight());
        InterfaceManager.m_Panel_FireStart.enabled = true;
        Assert.Equal(expected, InterfaceManager.m_Panel_FireStart.HasDirectSunlight());
    }

    [Fact]
    public void AutoCookRawMeat_PutsAPotOnTheClosestFire_UnderDroppedRawMeat()
    {
        // The pot is registered as a prefab but removed from the scene list, so the later Find can
        // only return a spawned copy. It starts as warm-up only, so the test can see that flag
        // cleared.
        Options.autoCookRawMeat = true;
        GearItem pot = NewGear("GEAR_CookingPotDummy", typeof(CookingPotItem));
        GearManager.m_Gear.Remove(pot);
        pot.m_CookingPotItem.m_CanOnlyWarmUpFood = true;
        GearManager.m_Prefabs["GEAR_CookingPotDummy"] = pot.gameObject;
        Fire near = New<Fire>();
        Fire far = New<Fire>();
        far.transform.position = new Vector3(10f, 0f, 0f);
        // The fires are listed far first, so picking the near one shows the choice goes by
        // distance: meat at x=2 is 2 from the origin fire and 8 from the one at x=10.
        GameManager.GetFireManagerComponent().m_Fires.AddRange([far, near]);
        GearItem meat = NewGear("GEAR_RawMeatDeer", typeof(FoodItem), typeof(Cookable));
        meat.m_FoodItem.m_IsRawMeat = true;
        meat.transform.position = new Vector3(2f, 0f, 0f);

        meat.m_Cookable.MaybeStartWarmingUpDueToNearbyFire();
        GearItem cooking = GearManager.m_Gear.Find(gi => gi.name == "GEAR_CookingPotDummy");
        Assert.Equal(meat.transform.position, cooking.transform.position);
        Assert.Same(near, cooking.m_CookingPotItem.m_FireBeingUsed);
        Assert.Same(meat, cooking.m_CookingPotItem.m_GearItemBeingCooked);
        Assert.False(cooking.m_CookingPotItem.m_CanOnlyWarmUpFood);
        Assert.False(meat.m_Cookable.m_DoNotCookWhenDropped);

        // After the spawned pot is removed, meat at x=5, which is 5 units from both fires, gets no
        // pot.
        GearManager.m_Gear.Remove(cooking);
        meat.transform.position = new Vector3(5f, 0f, 0f);
        meat.m_Cookable.MaybeStartWarmingUpDueToNearbyFire();
        Assert.DoesNotContain(GearManager.m_Gear, gi => gi.name == "GEAR_CookingPotDummy");
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void NoCookingRuined_KeepsOvercookedFoodFromBurning(bool option, bool ruined)
    {
        // With these arguments the food is ruined only while the option is off. With the option
        // on, the ready time becomes positive infinity instead of 30.
        Options.noCookingRuined = option;
        CookingPotItem pot = New<CookingPotItem>();
        pot.UpdateCookingTimeAndState(100f, 30f);
        Assert.Equal(ruined, pot.m_FoodRuined);
        Assert.Equal(option ? float.PositiveInfinity : 30f, pot.m_ReadyTimeMinutes);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void NoWindyForPlayerAction_IgnoresStrongWind(bool option, bool tooWindy)
    {
        // Very bad wind blocks player actions only while the option is off.
        Options.noWindyForPlayerAction = option;
        GameManager.GetWindComponent().m_Strength = WindStrength.VeryBad;
        Assert.Equal(tooWindy, GameManager.GetWindComponent().TooWindyForPlayerAction());
    }

    [Fact]
    public void NoJam_SetsForceNoJam_WhenAWeaponFires()
    {
        // The first Fire has no weapon and must not set the flag. After a weapon is attached,
        // firing sets the static GunItem.m_ForceNoJam.
        Options.noJam = true;
        vp_FPSShooter shooter = New<vp_FPSShooter>();
        shooter.Fire();
        Assert.False(GunItem.m_ForceNoJam);
        shooter.m_Weapon = New<vp_FPSWeapon>();
        shooter.Fire();
        Assert.True(GunItem.m_ForceNoJam);
    }

    [Fact]
    public void AllowPlaceItem_AllowsIndoorFiresAndPlacing_AndHidesTheCrosshairForALamp()
    {
        // Indoor fires are allowed. The position check reports Outdoors with nothing to place, but
        // Indoors once a campfire object is being placed.
        Options.allowPlaceItem = true;
        Assert.True(InputManager.CanStartFireIndoors());
        Assert.Equal(MeshLocationCategory.Outdoors, Player.DoPositionCheck());
        Player.m_ObjectToPlaceCampfire = new GameObject("Campfire");
        Assert.Equal(MeshLocationCategory.Indoors, Player.DoPositionCheck());

        // Holding a kerosene lamp sets the crosshair's alpha to 0 even though the hide flag is
        // false.
        HUDManager.s_HideCrossHairs = false;
        Player.m_ItemInHands = NewGear("GEAR_KeroseneLamp", typeof(KeroseneLampItem));
        HUDManager.UpdateCrosshair();
        Assert.Equal(0f, InterfaceManager.m_Panel_HUD.m_Sprite_Crosshair.alpha);
    }

    [Fact]
    public void UnlockMapRadius_WidensTheDetailsCheck()
    {
        // A requested radius of 50 is widened to 5000.
        Options.unlockMapRadius = true;
        InterfaceManager.m_Panel_Map.DoNearbyDetailsCheck(50f, true, true, Vector3.zero, false);
        Assert.Equal(5000f, InterfaceManager.m_Panel_Map.m_LastDetailsRadius);
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void ShowPlayerPos_CentersTheMapOnTheYellowPlayerIcon(bool option, int moved)
    {
        // With the option on, resetting a zoomed region map adds the Center flag, moves the map to
        // twice the negated icon position ((100, 50) becomes (-200, -100)) and tints the icon
        // yellow. With the option off, nothing moves and the icon stays white.
        Options.showPlayerPos = option;
        Panel_Map map = InterfaceManager.m_Panel_Map;
        map.enabled = true;
        map.m_WorldMapObject.m_RegionMapObject.SetActive(false);
        GameManager.m_ActiveScene = "LakeRegion";
        RegionManager.s_RegionScenes.Add("LakeRegion");
        map.m_IsZoomed = true;
        map.m_PlayerIcon.localPosition = new Vector3(100f, 50f, 0f);
        map.ResetToNormal(Panel_Map.ResetOpts.None);
        // The region list is static, so it is emptied right after the reset to keep it out of
        // other tests.
        RegionManager.s_RegionScenes.Clear();
        Assert.Equal(option, map.m_LastResetOpts.HasFlag(Panel_Map.ResetOpts.Center));
        Assert.Equal(new Vector3(-200f, -100f, 0f) * moved, map.m_MapElementsTransform.localPosition);
        Assert.Equal(option ? Color.yellow : Color.white, map.m_PlayerIcon.GetComponent<UISprite>().color);
    }

    [Fact]
    public void ShowPlayerXYZPos_AddsThePlayersCoordinatesToTheMapLabel()
    {
        // The player's position is appended to the localized label, with two decimals per axis.
        Options.showPlayerXYZPos = true;
        Localization.s_Texts["GAMEPLAY_MapLastUpdated"] = "上次更新";
        GameManager.GetPlayerTransform().position = new Vector3(1f, 2f, 3f);
        InterfaceManager.m_Panel_Map.enabled = true;
        InterfaceManager.m_Panel_Map.RefreshLastUpdateTimeLabel();
        Assert.Equal("上次更新 || 当前坐标:[ X:1.00, Y:2.00, Z:3.00 ]", InterfaceManager.m_Panel_Map.m_LastUpdatedLabel.text);
    }

    [Fact]
    public void ShowCrosshair_ShowsARedCrosshairWhileZoomingOrWithAGun_ThenWhiteAgain()
    {
        // While zooming, the crosshair is not hidden. Holding a gun shows it fully opaque and red,
        // and with empty hands it turns white again.
        Options.showCrosshair = true;
        UISprite crosshair = InterfaceManager.m_Panel_HUD.m_Sprite_Crosshair;
        Player.m_IsZooming = true;
        Assert.False(HUDManager.ShouldHideCrossHairs());

        Player.m_IsZooming = false;
        Player.m_ItemInHands = NewGear("GEAR_Rifle", typeof(GunItem));
        HUDManager.UpdateCrosshair();
        Assert.Equal((1f, Color.red), (crosshair.alpha, crosshair.color));

        Player.m_ItemInHands = null;
        HUDManager.UpdateCrosshair();
        Assert.Equal(Color.white, crosshair.color);
    }
}
