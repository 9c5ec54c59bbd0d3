/*
 * Checks the world options, the kill reports and the kill events, each by setting options and then
 * driving the patched game objects through `Update`, `EnterDead` or similar calls. The kill tests
 * build animals with the `Animal` helper, which fixes the damage source that decides whether a
 * death counts. They then inspect the HUD damage grid, `HUDMessage`, `GearMessage`,
 * `ConsoleManager.m_Spawned` and the player inventory. The spawn and drop chances are set to 0 or
 * 100 so the random outcome in each step is fixed.
 */
using System.Linq;
using Il2Cpp;
using UnityEngine;
using Xunit;

namespace CompositeModLittle.Tests;

public class WorldAndKillTests : ModTest
{
    /// <summary>
    /// Shorthand for the shared weather component, which the aurora and the kill-event tests both
    /// read.
    /// </summary>
    private static Weather Weather => GameManager.GetWeatherComponent();

    [Theory]
    [InlineData(true, true)]
    [InlineData(false, false)]
    public void CanCraftAnyWhere_LetsTheSelectedBlueprintBeCrafted(bool option, bool expected)
    {
        Options.canCraftAnyWhere = option;
        Assert.Equal(expected, New<Panel_Crafting>().CanCraftSelectedBlueprint());
    }

    [Fact]
    public void ForceAuroraEveryNight_RaisesBothWindows_OnceTheWeatherSetIsComplete()
    {
        Options.forceAuroraEveryNight = true;
        WeatherTransition transition = New<WeatherTransition>();
        transition.m_CurrentWeatherSet = New<WeatherSet>();
        // While the weather set is incomplete, `Update` leaves the aurora window probability at 0.
        transition.Update();
        Assert.Equal(0, Weather.m_AuroraEarlyWindowProbability);

        transition.m_CurrentWeatherSet.m_Complete = true;
        transition.Update();
        // Once the set is complete, both window probabilities are raised to 101.
        Assert.Equal(101, Weather.m_AuroraEarlyWindowProbability);
        Assert.Equal(101, Weather.m_AuroraLateWindowProbability);

        // When the early window already reads 100, another `Update` leaves the late window at 5.
        // The test expects no rewrite in that state.
        Weather.m_AuroraEarlyWindowProbability = 100;
        Weather.m_AuroraLateWindowProbability = 5;
        transition.Update();
        Assert.Equal(5, Weather.m_AuroraLateWindowProbability);
    }

    [Theory]
    [InlineData(true, 0f)]
    [InlineData(false, float.NegativeInfinity)]
    public void ForceWindSpeed_LocksTheWindAtZero(bool option, float expected)
    {
        Options.forceWindSpeed = option;
        Wind wind = GameManager.GetWindComponent();
        // The wind speed is locked to 7 first. With the option on, `Update` sets it to 0. Without
        // the option, the test expects negative infinity.
        wind.m_LockedWindSpeed = 7f;
        wind.Update();
        Assert.Equal(expected, wind.m_LockedWindSpeed);
    }

    [Theory]
    [InlineData(10f, PlayerControlMode.Normal, 50f)]
    [InlineData(11f, PlayerControlMode.Normal, 11f)]
    [InlineData(5f, PlayerControlMode.Sleep, 5f)]
    public void ForceTpPlayer_RestoresHalfTheHealth_AtTenPercentOrLess(float hp, PlayerControlMode mode, float expected)
    {
        // Health is restored only at 10 HP or less in Normal mode. Here 10 becomes 50, while 11
        // stays at 11, and 5 stays at 5 during sleep.
        Options.forceTpPlayer = true;
        GameManager.GetConditionComponent().m_CurrentHP = hp;
        Player.m_ControlMode = mode;
        Player.Update();
        Assert.Equal(expected, GameManager.GetConditionComponent().m_CurrentHP);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void StopBreathEffect_StopsBreathAndHeavyBreathing(bool option, bool breathing)
    {
        Options.stopBreathEffect = option;
        Breath breath = New<Breath>();
        breath.Update();
        // The option must stop both the visible breath on `Breath.Update` and the heavy breathing
        // on the fatigue component.
        GameManager.GetFatigueComponent().UpdateHeavyBreathing();
        Assert.Equal(breathing, breath.m_BreathEffectActive);
        Assert.Equal(breathing, GameManager.GetFatigueComponent().m_HeavyBreathing);
    }

    [Fact]
    public void NoLocked_UnlocksLockedAndNoKeyLocks()
    {
        Options.noLocked = true;
        Lock door = New<Lock>();
        Lock safe = New<Lock>();
        // Both lock states, `Locked` and `NoKeyLocked`, end up `Unlocked` after one `Update`.
        door.m_LockState = LockState.Locked;
        safe.m_LockState = LockState.NoKeyLocked;
        door.Update();
        safe.Update();
        Assert.Equal(LockState.Unlocked, door.m_LockState);
        Assert.Equal(LockState.Unlocked, safe.m_LockState);
    }

    /// <summary>
    /// Builds an AI named "Animal" with an extra component of type `T`, and records who caused its
    /// death through `source`. `timberwolf` sets the wolf flag, which is read from `m_AiWolf`, so
    /// it is only passed together with `AiWolf`.
    /// </summary>
    private static BaseAi Animal<T>(DamageSource source, bool timberwolf = false) where T : Component, new()
    {
        BaseAi ai = New<BaseAi>("Animal");
        ai.gameObject.AddComponent<T>();
        if (timberwolf)
            ai.m_AiWolf.m_IsTimberwolf = true;
        ai.m_DamageSource = source;
        return ai;
    }

    [Fact]
    public void ShowInfoAfterAiDead_PutsAKillEntryOnTheHUD_ForMeleeTrapsAndSnares()
    {
        Options.showInfoAfterAiDead = true;
        // A kill credited to `DamageSource.Player` adds no grid entry, which the empty grid below
        // shows.
        Animal<AiWolf>(DamageSource.Player).EnterDead();
        UIGrid grid = InterfaceManager.m_Panel_HUD.m_PlayerDamageEventsGrid;
        Assert.Empty(grid.m_Children);

        Animal<AiWolf>(DamageSource.Melee).EnterDead();
        Animal<AiWolf>(DamageSource.BuiltTrap, true).EnterDead();
        Animal<AiMoose>(DamageSource.Melee).EnterDead();
        // A melee wolf, a timberwolf in a built trap, a melee moose and a snared rabbit each add
        // exactly one entry, in that order. The rabbit entry uses its own trap wording.
        New<SnareItem>().SpawnDeadRabbitOnSnare();
        PlayerDamageEvent[] entries = grid.m_Children.Select(t => t.GetComponent<PlayerDamageEvent>()).ToArray();
        Assert.Equal(["狼", "森林狼", "驼鹿", "兔子"], entries.Select(e => e.m_DamageType.text));
        Assert.Equal([" 狼 刚已死亡", " 森林狼 刚已死亡", " 驼鹿 刚已死亡", "一只 兔子 已被陷阱捕杀"], entries.Select(e => e.m_DamageName.text));
        // The prefab's name text stays empty, so the entries are filled in on clones and not on
        // the prefab itself.
        Assert.Equal("", InterfaceManager.m_Panel_HUD.m_PlayerDamageEventPrefab.GetComponent<PlayerDamageEvent>().m_DamageName.text);
        // The second entry sits 40 units below the first, which shows the spacing between rows.
        Assert.Equal(new Vector3(0f, -40f, 0f), grid.m_Children[1].localPosition);
    }

    [Fact]
    public void GetEventAfterKilling_SpawnsAWolfNearby_AndDropsAnItem()
    {
        Options.getEventAfterKilling = true;
        // A spawn chance of 100 with a drop chance of 0 gives one spawned wolf and no item. The
        // wolf appears 20 to 40 m from the player, and the message shows that distance rounded to
        // whole meters.
        Options.spawnAiChance = 100;
        Options.spawnGearChance = 0;
        Animal<AiWolf>(DamageSource.Melee).EnterDead();
        BaseAi wolf = Assert.Single(ConsoleManager.m_Spawned);
        Assert.Contains(wolf.name, new[] { "WILDLIFE_Wolf", "WILDLIFE_Wolf_Aurora" });
        float distance = Vector3.Distance(wolf.transform.position, GameManager.GetPlayerTransform().position);
        Assert.InRange(distance, 20f, 40f);
        string kind = wolf.name == "WILDLIFE_Wolf" ? "狼" : "极光狼";
        Assert.Equal($"一只 {kind} 出现在 {distance:F0} 米远处", HUDMessage.m_Messages.Single().Text);
        Assert.Empty(GameManager.GetInventoryComponent().m_Items);

        // Reversing the chances adds no second spawn, puts exactly one item from the full gear
        // list into the inventory, and shows the drop message.
        Options.spawnAiChance = 0;
        Options.spawnGearChance = 100;
        Animal<AiWolf>(DamageSource.Melee).EnterDead();
        Assert.Single(ConsoleManager.m_Spawned);
        GearItem prize = Assert.Single(GameManager.GetInventoryComponent().m_Items);
        Assert.Contains(prize.name, GearItemName.Instance.GetList(GearItemType.All));
        Assert.Equal("获得掉落物品", GearMessage.m_Messages.Single().Header);

        Options.spawnAiChance = 100;
        // In an indoor scene no wolf is spawned, even at a spawn chance of 100.
        Weather.m_IsIndoorScene = true;
        Animal<AiWolf>(DamageSource.Melee).EnterDead();
        Assert.Single(ConsoleManager.m_Spawned);
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void NotOnlyPredator_SpawnsAPredatorAfterAStagKill(bool option, int spawned)
    {
        Options.getEventAfterKilling = true;
        Options.notOnlyPredator = option;
        Options.spawnAiChance = 100;
        Options.spawnGearChance = 0;
        // A stag kill spawns one animal only when `notOnlyPredator` is on. Any animal it spawns
        // must be one of the listed predators.
        Animal<AiStag>(DamageSource.Melee).EnterDead();
        Assert.Equal(spawned, ConsoleManager.m_Spawned.Count);
        string[] predators = ["WILDLIFE_Wolf", "WILDLIFE_Wolf_Grey", "WILDLIFE_Bear", "WILDLIFE_Moose", "WILDLIFE_Wolf_Aurora", "WILDLIFE_Wolf_Grey_Aurora", "WILDLIFE_Bear_Aurora"];
        Assert.All(ConsoleManager.m_Spawned, ai => Assert.Contains(ai.name, predators));
    }
}
