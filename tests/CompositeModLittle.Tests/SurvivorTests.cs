/*
 * Checks the per-player options, each by setting one option on `Options` and then calling the
 * patched game method it affects. Most tests expect a scaled value, traced with small numbers, or
 * a behavior that is switched on or off. Theories run both settings of a switch, so each test
 * shows the effect appears only with the option on. Objects come from the base class helpers `New`
 * and `NewGear`.
 */
using Il2Cpp;
using UnityEngine;
using Xunit;

namespace CompositeModLittle.Tests;

public class SurvivorTests : ModTest
{
    [Fact]
    public void PlayerDamage_MultipliesThePlayersDamage_OnlyToLivingAnimals()
    {
        // With a factor of 3, a 10-point hit from the player removes 30 HP and leaves 70. A melee
        // hit is not scaled and removes only 10, leaving 60. Once the animal is dead, a player hit
        // is no longer scaled either, leaving 50.
        Options.playerDamage = 3;
        BaseAi wolf = New<BaseAi>();
        wolf.ApplyDamage(10f, 0f, DamageSource.Player, "Body");
        Assert.Equal(70f, wolf.m_CurrentHP);
        wolf.ApplyDamage(10f, 0f, DamageSource.Melee, "Body");
        Assert.Equal(60f, wolf.m_CurrentHP);
        wolf.EnterDead();
        wolf.ApplyDamage(10f, 0f, DamageSource.Player, "Body");
        Assert.Equal(50f, wolf.m_CurrentHP);
    }

    [Theory]
    [InlineData(2, 30f, 25f)]
    [InlineData(0, 0f, 0f)]
    public void PlayerScent_DividesScentRangeAndIndicator(int option, float scent, float range)
    {
        // The option divides three values. With option 2, a scent intensity of 60 gives 30, and
        // the indicator value for 60 also gives 30. With option 0, the test expects all three
        // values to be zero.
        Options.playerScent = option;
        GameManager.GetInventoryComponent().m_ScentIntensity = 60f;
        Assert.Equal(scent, GameManager.GetInventoryComponent().GetCurrentTotalScentIntensity());
        Assert.Equal(range, New<ScentRanges>().GetScentRange());
        Assert.Equal(scent, New<Panel_HUD.ScentIndicator>().GetIndicatorValue(60f));
    }

    [Fact]
    public void PlayerMoveSpeed_MultipliesByTheRoundedFactor()
    {
        // The factor is rounded to one decimal before use, so 1.26 acts as 1.3.
        Options.playerMoveSpeed = 1.26f;
        Assert.Equal(1.3f, New<PlayerMovement>().GetWindMovementMultiplier());
    }

    [Theory]
    [InlineData(ClimbingState.ClimbingUp, 3f)]
    [InlineData(ClimbingState.ClimbingDown, 3f)]
    public void PlayerClimbSpeed_SpeedsClimbingUpAndDown(ClimbingState state, float expected)
    {
        // The climb speed of 2 times the factor of 1.5 gives 3, both going up and going down.
        Options.playerClimbSpeed = 1.5f;
        PlayerClimbRope rope = New<PlayerClimbRope>();
        rope.m_ClimbingState = state;
        rope.SetClimbSpeed(2f);
        Assert.Equal(expected, rope.m_ClimbSpeed);
    }

    [Fact]
    public void PlayerSkillPoints_MultipliesEachAward()
    {
        // An award of 2 points times the factor of 3 leaves the skill at 6 points.
        Options.playerSkillPoints = 3;
        SkillsManager skills = GameManager.GetSkillsManager();
        skills.IncrementPointsAndNotify(SkillType.Cooking, 2, SkillsManager.PointAssignmentMode.AssignInAnyMode);
        Assert.Equal(6, skills.GetSkill(SkillType.Cooking).m_Points);
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(1, false)]
    public void PlayerMaxPickupRange_ReachesFurther(int option, bool found)
    {
        Options.playerMaxPickupRange = option;
        // With a 3-unit reach, the test expects a factor of 2 to find the stick placed 5 units out
        // along z, and a factor of 1 to miss it.
        NewGear("GEAR_Stick").transform.position = new Vector3(0f, 0f, 5f);
        Assert.Equal(found, Player.GetInteractiveObjectUnderCrosshairs(3f) != null);
    }

    [Fact]
    public void UnlimitedSleep_AllowsSleepWithoutFatigue()
    {
        Options.unlimitedSleep = true;
        Assert.True(New<Rest>().AllowUnlimitedSleep());
    }

    [Fact]
    public void StimInject_KeepsTheStimActive()
    {
        Options.stimInject = true;
        Assert.True(New<EmergencyStim>().GetEmergencyStimActive());
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void NoIceCracking_SkipsTheIceTriggersAndWarning(bool option, bool cracked)
    {
        Options.noIceCracking = option;
        // Both trigger entries and the HUD warning update run in each case. With the option on,
        // the player never falls through the ice and no HUD message is queued. With it off, the
        // player falls through and exactly one message is queued.
        New<IceCrackingWarningTrigger>().OnTriggerEnter();
        New<IceCrackingTrigger>().OnTriggerEnter();
        IceCrackingManager.m_WarningActive = true;
        IceCrackingManager.UpdateHUDWarning();
        Assert.Equal(cracked, IceCrackingManager.m_FellThroughIce);
        Assert.Equal(cracked, HUDMessage.m_Messages.Count == 1);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void NoSuffocation_StopsSuffocatingAtRisk(bool option, bool suffocating)
    {
        Options.noSuffocation = option;
        Suffocating suffocation = New<Suffocating>();
        suffocation.m_HasRisk = true;
        // A stuck risk flag alone makes `Update` start suffocating, unless the option is set.
        suffocation.Update();
        Assert.Equal(suffocating, suffocation.IsSuffocating());
    }

    [Theory]
    [InlineData(true, 100f)]
    [InlineData(false, 70f)]
    public void NoFallDamage_SkipsFallDamage(bool option, float hp)
    {
        Options.noFallDamage = option;
        // A fall of 30 damage leaves the player at 100 HP with the option and at 70 without it.
        New<FallDamage>().ApplyFallDamage(30f);
        Assert.Equal(hp, GameManager.GetConditionComponent().m_CurrentHP);
    }

    [Fact]
    public void NoDarkForAction_AllowsWorkInTheDark()
    {
        Options.noDarkForAction = true;
        // The weather reports that it is too dark, but the option makes the query return false
        // anyway.
        GameManager.GetWeatherComponent().m_TooDarkForAction = true;
        Assert.False(GameManager.GetWeatherComponent().IsTooDarkForAction());
    }
}
