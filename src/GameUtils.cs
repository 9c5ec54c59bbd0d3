/*
 * Gives short static access to the game's singletons and player components, each property
 * forwarding to the matching GameManager getter. Nothing is cached, so every read queries
 * GameManager again and reflects whatever object it returns at that moment.
 */
using Il2Cpp;
using UnityEngine;

namespace CompositeModLittle;

internal static class GameUtils
{
    /// <summary>
    /// Seconds since the previous frame, read from Unity on each access rather than stored.
    /// </summary>
    internal static float DeltaTime => Time.deltaTime;

    internal static Camera MainCamera => GameManager.GetMainCamera();

    internal static AuroraManager AuroraManager => GameManager.GetAuroraManager();

    internal static PlayerManager PlayerManager => GameManager.GetPlayerManagerComponent();

    internal static GameObject PlayerObject => GameManager.GetPlayerObject();

    internal static FireManager FireManager => GameManager.GetFireManagerComponent();

    internal static UniStormWeatherSystem UniStorm => GameManager.GetUniStorm();

    internal static Freezing Freezing => GameManager.GetFreezingComponent();

    internal static Fatigue Fatigue => GameManager.GetFatigueComponent();

    internal static Thirst Thirst => GameManager.GetThirstComponent();

    internal static Hunger Hunger => GameManager.GetHungerComponent();

    internal static Wind Wind => GameManager.GetWindComponent();

    internal static Weather Weather => GameManager.GetWeatherComponent();

    internal static Condition Condition => GameManager.GetConditionComponent();

    internal static Inventory Inventory => GameManager.GetInventoryComponent();

    internal static ExperienceModeManager ExperienceModeManager => GameManager.GetExperienceModeManagerComponent();

    internal static TimeOfDay TimeOfDay => GameManager.GetTimeOfDayComponent();

    internal static Encumber Encumber => GameManager.GetEncumberComponent();

    internal static Skill_Firestarting SkillFireStarting => GameManager.GetSkillFireStarting();

    internal static SkillsManager SkillsManager => GameManager.GetSkillsManager();


    /// <summary>
    /// Reads the player transform on each access and returns a Vector3, which is a struct, so the
    /// caller holds a copy that does not follow later movement.
    /// </summary>
    internal static Vector3 PlayerPos => GameManager.GetPlayerTransform().position;
}
