// Stand-in for the game's managers and the player's components (namespace Il2Cpp of the game's
// Assembly-CSharp): the members the mod calls or patches, each with the smallest plain body.
// GameManager hands back one live object for each getter, so a caller can set a scene up.
using System.Collections.Generic;
using UnityEngine;

namespace Il2Cpp
{
    public enum PlayerControlMode { Normal, Treated, Locked, Sleep, Loading, AnimalBody }
    public enum MeshLocationCategory { Invalid, Outdoors, Indoors }
    public enum SkillType { FireMaking, Reading, CarcassHarvesting, IceFishing, Cooking }
    public enum ExperienceModeType { Pilgrim, Voyageur, Stalker, Interloper }

    public class GameManager : MonoBehaviour
    {
        public static bool m_IsPaused;
        public static string m_ActiveScene;
        public static bool m_IsStoryMode;
        public static int m_NumSaves;
        public static GameObject m_PlayerObject;
        public static Camera m_MainCamera;
        public static UniStormWeatherSystem m_UniStorm;

        static GameManager() => Reset();

        /// <summary>A new game: a fresh player with its components, camera, weather and panels.</summary>
        public static void Reset()
        {
            m_IsPaused = false;
            m_ActiveScene = "";
            m_IsStoryMode = false;
            m_NumSaves = 0;
            m_PlayerObject = new GameObject("Player");
            foreach (System.Type t in new[] { typeof(PlayerManager), typeof(Condition), typeof(Freezing), typeof(Fatigue), typeof(Thirst), typeof(Hunger),
                typeof(Wind), typeof(Weather), typeof(Inventory), typeof(ExperienceModeManager), typeof(TimeOfDay), typeof(Encumber),
                typeof(Skill_Firestarting), typeof(SkillsManager), typeof(FireManager), typeof(AuroraManager) })
                typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(m_PlayerObject, null);
            m_MainCamera = new GameObject("Main Camera").AddComponent<Camera>();
            m_UniStorm = new GameObject("UniStorm").AddComponent<UniStormWeatherSystem>();
            GetTimeOfDayComponent().m_WeatherSystem = m_UniStorm;
            GearManager.m_Gear.Clear();
            ContainerManager.m_Containers.Clear();
            HUDMessage.m_Messages.Clear();
            GearMessage.m_Messages.Clear();
            ConsoleManager.m_Spawned.Clear();
            GameAudioManager.m_NumGUIErrors = 0;
            FlyMode.m_Enabled = false;
            GunItem.m_ForceNoJam = false;
            ThreeDaysOfNight.s_Active = false;
            IceCrackingManager.m_FellThroughIce = IceCrackingManager.m_WarningActive = false;
            HUDManager.s_HideCrossHairs = true;
            InterfaceManager.Reset();
        }

        public static bool IsStoryMode() => m_IsStoryMode;
        public static void SaveGameAndDisplayHUDMessage()
        {
            m_NumSaves++;
            HUDMessage.AddMessage(Localization.Get("GAMEPLAY_GameSaved"), 2f, false, false);
        }

        public static Camera GetMainCamera() => m_MainCamera;
        public static GameObject GetPlayerObject() => m_PlayerObject;
        public static Transform GetPlayerTransform() => m_PlayerObject.transform;
        public static UniStormWeatherSystem GetUniStorm() => m_UniStorm;
        public static PlayerManager GetPlayerManagerComponent() => m_PlayerObject.GetComponent<PlayerManager>();
        public static Condition GetConditionComponent() => m_PlayerObject.GetComponent<Condition>();
        public static Freezing GetFreezingComponent() => m_PlayerObject.GetComponent<Freezing>();
        public static Fatigue GetFatigueComponent() => m_PlayerObject.GetComponent<Fatigue>();
        public static Thirst GetThirstComponent() => m_PlayerObject.GetComponent<Thirst>();
        public static Hunger GetHungerComponent() => m_PlayerObject.GetComponent<Hunger>();
        public static Wind GetWindComponent() => m_PlayerObject.GetComponent<Wind>();
        public static Weather GetWeatherComponent() => m_PlayerObject.GetComponent<Weather>();
        public static Inventory GetInventoryComponent() => m_PlayerObject.GetComponent<Inventory>();
        public static ExperienceModeManager GetExperienceModeManagerComponent() => m_PlayerObject.GetComponent<ExperienceModeManager>();
        public static TimeOfDay GetTimeOfDayComponent() => m_PlayerObject.GetComponent<TimeOfDay>();
        public static Encumber GetEncumberComponent() => m_PlayerObject.GetComponent<Encumber>();
        public static Skill_Firestarting GetSkillFireStarting() => m_PlayerObject.GetComponent<Skill_Firestarting>();
        public static SkillsManager GetSkillsManager() => m_PlayerObject.GetComponent<SkillsManager>();
        public static FireManager GetFireManagerComponent() => m_PlayerObject.GetComponent<FireManager>();
        public static AuroraManager GetAuroraManager() => m_PlayerObject.GetComponent<AuroraManager>();
    }

    public class PlayerManager : MonoBehaviour
    {
        public bool m_God;
        public bool m_Ghost;
        public bool m_IsZooming;
        public PlayerControlMode m_ControlMode = PlayerControlMode.Normal;
        public GearItem m_ItemInHands;
        public GameObject m_InteractiveObjectNearCrosshair;
        public GameObject m_ObjectToPlaceCampfire;
        public GameObject m_ObjectToPlaceRockCache;
        public GearItem m_ObjectToPlaceGearItem;
        public Bed m_ObjectToPlaceBed;
        public MeshLocationCategory m_PlacementLocation = MeshLocationCategory.Outdoors;
        public float m_CarryCapacityKGBuff;

        public void Update() { }
        public void UseInventoryItem(GearItem gi) => m_ItemInHands = gi;
        public bool PlayerIsZooming() => m_IsZooming;
        public PlayerControlMode GetControlMode() => m_ControlMode;
        public float GetCarryCapacityKGBuff() => m_CarryCapacityKGBuff;
        public MeshLocationCategory DoPositionCheck() => m_PlacementLocation;

        /// <summary>The nearest gear in the scene within maxRange of the player, or null.</summary>
        public GameObject GetInteractiveObjectUnderCrosshairs(float maxRange)
        {
            GearItem nearest = null;
            foreach (GearItem gi in GearManager.m_Gear)
                if (!gi.m_InPlayerInventory && Vector3.Distance(gi.transform.position, transform.position) <= maxRange
                    && (nearest == null || Vector3.Distance(gi.transform.position, transform.position) < Vector3.Distance(nearest.transform.position, transform.position)))
                    nearest = gi;
            return nearest ? nearest.gameObject : null;
        }

        public GearItem InstantiateItemInPlayerInventory(string name, int numUnits = 1, bool enableNotification = true)
        {
            GearItem gi = GearManager.InstantiateGearItem(name, numUnits);
            ProcessPickupItemInteraction(gi, false, enableNotification);
            return gi;
        }

        public GearItem InstantiateItemInPlayerInventory(string name, bool enableNotification) => InstantiateItemInPlayerInventory(name, 1, enableNotification);

        public GearItem InstantiateItemAtPlayersFeet(string name, int numUnits)
        {
            GearItem gi = GearManager.InstantiateGearItem(name, numUnits);
            gi.transform.position = transform.position;
            return gi;
        }

        public void ProcessPickupItemInteraction(GearItem item, bool forceEquip, bool enableNotification)
        {
            item.m_InPlayerInventory = true;
            item.m_BeenInPlayerInventory = true;
            GameManager.GetInventoryComponent().m_Items.Add(item);
        }
    }

    public class Condition : MonoBehaviour
    {
        public bool m_NeverDie;
        public float m_CurrentHP = 100f;
        public float m_MaxHP = 100f;
        public List<string> m_Afflictions = new();
        public List<string> m_RiskAfflictions = new();

        public void Update() { }
        public bool HasAffliction() => m_Afflictions.Count > 0;
        public bool HasRiskAffliction() => m_RiskAfflictions.Count > 0;
        public float GetConditionValueForInterfaceDisplay() => 100f * m_CurrentHP / m_MaxHP;
    }

    public class Freezing : MonoBehaviour
    {
        public float m_CurrentFreezing;
        public float m_BodyTemperature;
        public float CalculateBodyTemperature() => m_BodyTemperature;
    }

    public class Fatigue : MonoBehaviour
    {
        public float m_CurrentFatigue;
        public bool m_HeavyBreathing;
        public void UpdateHeavyBreathing() => m_HeavyBreathing = true;
    }

    public class Thirst : MonoBehaviour
    {
        public float m_CurrentThirst;
    }

    public class Hunger : MonoBehaviour
    {
        public float m_CurrentReserveCalories = 2500f;
        public float m_MaxReserveCalories = 2500f;
    }

    public class Inventory : MonoBehaviour
    {
        public List<GearItem> m_Items = new();
        public float m_ScentIntensity;

        public float GetCurrentTotalScentIntensity() => m_ScentIntensity;

        public float GetTotalWeightKG()
        {
            float total = 0f;
            foreach (GearItem gi in m_Items)
                total += gi.GetItemWeightKG();
            return total;
        }

        public void DestroyGear(GameObject go)
        {
            GearItem gi = go.GetComponent<GearItem>();
            m_Items.Remove(gi);
            GearManager.m_Gear.Remove(gi);
        }

        public void DestroyAllGear()
        {
            foreach (GearItem gi in m_Items.ToArray())
                DestroyGear(gi.gameObject);
        }
    }

    public class Encumber : MonoBehaviour
    {
        public float m_MaxCarryCapacityKG = 30f;
        public float GetMaxCarryCapacityKG() => m_MaxCarryCapacityKG;
        public float GetEffectiveCarryCapacityKG() => m_MaxCarryCapacityKG + GameManager.GetPlayerManagerComponent().GetCarryCapacityKGBuff();
    }

    public class ExperienceMode : MonoBehaviour { }

    public class ExperienceModeManager : MonoBehaviour
    {
        public ExperienceModeType m_CurrentModeType = ExperienceModeType.Voyageur;
        private readonly Dictionary<ExperienceModeType, ExperienceMode> m_Definitions = new();

        public ExperienceMode GetExperienceModeDefinition(ExperienceModeType type)
        {
            if (!m_Definitions.TryGetValue(type, out ExperienceMode mode))
                m_Definitions[type] = mode = new GameObject(type.ToString()).AddComponent<ExperienceMode>();
            return mode;
        }

        public ExperienceMode GetCurrentExperienceMode() => GetExperienceModeDefinition(m_CurrentModeType);
    }

    public class Skill : MonoBehaviour
    {
        public int m_CurrentTier;
        public int m_Points;
        public int GetCurrentTierNumber() => m_CurrentTier;
    }

    public class Skill_Firestarting : Skill
    {
        public float m_DurationScale = 1f;
        public float GetDurationScale() => m_DurationScale;
    }

    public class SkillsManager : MonoBehaviour
    {
        public enum PointAssignmentMode { AssignOnlyInSandbox, AssignInAnyMode }

        private readonly Dictionary<SkillType, Skill> m_Skills = new();

        public Skill GetSkill(SkillType skillType)
        {
            if (!m_Skills.TryGetValue(skillType, out Skill skill))
                m_Skills[skillType] = skill = skillType == SkillType.FireMaking ? GameManager.GetSkillFireStarting() : new GameObject(skillType.ToString()).AddComponent<Skill>();
            return skill;
        }

        public void IncrementPointsAndNotify(SkillType skillType, int numPoints, PointAssignmentMode mode) => GetSkill(skillType).m_Points += numPoints;
    }

    public class Rest : MonoBehaviour
    {
        public bool m_AllowUnlimitedSleep;
        public bool AllowUnlimitedSleep() => m_AllowUnlimitedSleep;
    }

    public class EmergencyStim : MonoBehaviour
    {
        public bool m_StimActive;
        public bool GetEmergencyStimActive() => m_StimActive;
    }

    public class FallDamage : MonoBehaviour
    {
        public void ApplyFallDamage(float damage) => GameManager.GetConditionComponent().m_CurrentHP -= damage;
    }

    public class Suffocating : MonoBehaviour
    {
        public bool m_HasRisk;
        public bool m_IsSuffocating;

        public void Update()
        {
            if (m_HasRisk)
                m_IsSuffocating = true;
        }

        public bool HasSuffocatingRisk() => m_HasRisk;
        public bool IsSuffocating() => m_IsSuffocating;
        public void ForceStopSuffocating(bool resetRisk)
        {
            m_IsSuffocating = false;
            if (resetRisk)
                m_HasRisk = false;
        }
    }

    public class Breath : MonoBehaviour
    {
        public bool m_BreathEffectActive;
        public void Update() => m_BreathEffectActive = true;
        public void StopBreathEffectImmediate() => m_BreathEffectActive = false;
    }

    public class PlayerMovement : MonoBehaviour
    {
        public float m_WindMovementMultiplier = 1f;
        public float GetWindMovementMultiplier() => m_WindMovementMultiplier;
    }

    public enum ClimbingState { Idle, ClimbingUp, ClimbingUpDamaged, ClimbingDown, ClimbingDownDamaged }

    public class PlayerClimbRope : MonoBehaviour
    {
        public ClimbingState m_ClimbingState;
        public float m_ClimbSpeed;
        public void SetClimbSpeed(float speed) => m_ClimbSpeed = speed;
    }

    public static class FlyMode
    {
        public static bool m_Enabled;
        private static Vector3 s_StartPosition;

        public static void Enter()
        {
            m_Enabled = true;
            s_StartPosition = GameManager.GetPlayerTransform().position;
        }

        public static void Exit()
        {
            m_Enabled = false;
            GameManager.GetPlayerTransform().position = s_StartPosition;
        }

        public static void TeleportPlayerAndExit()
        {
            m_Enabled = false;
            GameManager.GetPlayerTransform().position = GameManager.GetMainCamera().transform.position;
        }
    }

    public static class StartGear
    {
        /// <summary>The game's own start gear, by item name (the game's data).</summary>
        public static List<string> m_GearNames = new();

        public static void AddAllToInventory()
        {
            foreach (string name in m_GearNames)
                GameManager.GetPlayerManagerComponent().InstantiateItemInPlayerInventory(name, false);
        }
    }
}
