// Stand-in for the game's world: weather, wind, time of day, fire, animals, locks, containers, the
// console and the HUD's message queues (namespace Il2Cpp of the game's Assembly-CSharp). The
// members the mod calls or patches, each with the smallest plain body.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Il2Cpp
{
    public enum WeatherStage { Undefined, DenseFog, LightSnow, HeavySnow, PartlyCloudy, Clear, ClearAurora, Clouds, LightFog, BlizzardV2, ToxicFog }
    public enum WindStrength { Calm, Intermittent, Consistent, VeryBad, Blizzard }
    public enum DamageSource { Player, Melee, BuiltTrap, Unspecified }
    public enum AiMode { Wander, Flee, Attack, Dead }
    public enum LockState { Unlocked, Locked, NoKeyLocked }

    public class UniStormWeatherSystem : MonoBehaviour
    {
        public float m_NormalizedTime = 0.5f;
        public float m_DawnTime = 7f;
        public float m_NightStartTime = 19f;
        public WeatherStage m_WeatherStage = WeatherStage.Clear;

        public WeatherStage GetWeatherStage() => m_WeatherStage;
        public float GetDawnTime() => m_DawnTime;
        public float GetNightStartTime() => m_NightStartTime;
    }

    public class TimeOfDay : MonoBehaviour
    {
        public UniStormWeatherSystem m_WeatherSystem;
        public float m_SecondsPerGameHour = 300f;

        public int GetHour() => (int)(m_WeatherSystem.m_NormalizedTime * 24f);
        public float GetTODHours(float deltaSeconds) => deltaSeconds / m_SecondsPerGameHour;
    }

    public class Weather : MonoBehaviour
    {
        public int m_AuroraEarlyWindowProbability;
        public int m_AuroraLateWindowProbability;
        public float m_CurrentTemperature;
        public bool m_IsIndoorScene;
        public bool m_TooDarkForAction;

        public WeatherStage GetWeatherStage() => GameManager.GetUniStorm().GetWeatherStage();
        public bool IsClear() => GetWeatherStage() == WeatherStage.Clear;
        public bool IsIndoorScene() => m_IsIndoorScene;
        public bool IsTooDarkForAction() => m_TooDarkForAction;
        public void CalculateCurrentTemperature() { }
    }

    public class WeatherSet : MonoBehaviour
    {
        public bool m_Complete;
        public bool IsComplete() => m_Complete;
    }

    public class WeatherTransition : MonoBehaviour
    {
        public WeatherSet m_CurrentWeatherSet;
        public void Update() { }
    }

    public class Wind : MonoBehaviour
    {
        public float m_LockedWindSpeed = float.NegativeInfinity;
        public WindStrength m_Strength;

        public void Update() { }
        public WindStrength GetStrength() => m_Strength;
        public bool TooWindyForPlayerAction() => m_Strength >= WindStrength.VeryBad;
    }

    public class AuroraManager : MonoBehaviour
    {
        public static bool m_ForceDisable;
        public bool m_AuroraActive;
        public bool AuroraIsActive() => m_AuroraActive;
    }

    public static class ThreeDaysOfNight
    {
        public static bool s_Active;
        public static bool IsActive() => s_Active;
    }

    public class Fire : MonoBehaviour { }

    public class FireStarterItem : MonoBehaviour
    {
        public float m_SecondsToIgniteTinder = 3f;
    }

    public class FireManager : MonoBehaviour
    {
        public float m_StartFireTimeSeconds = 10f;
        public float m_StartFireTimeSecondsWet = 20f;
        public float m_MaxDurationHoursOfFire = 12f;
        public List<Fire> m_Fires = new();

        public float PlayerCalculateFireStartTime(FireStarterItem starter) => m_StartFireTimeSeconds + starter.m_SecondsToIgniteTinder;

        public Fire GetClosestFire(Vector3 pos)
        {
            Fire closest = null;
            foreach (Fire fire in m_Fires)
                if (closest == null || Vector3.Distance(fire.transform.position, pos) < Vector3.Distance(closest.transform.position, pos))
                    closest = fire;
            return closest;
        }

        public float GetDistanceToClosestFire(Vector3 pos)
        {
            Fire fire = GetClosestFire(pos);
            return fire ? Vector3.Distance(fire.transform.position, pos) : float.PositiveInfinity;
        }
    }

    public class AiWolf : MonoBehaviour
    {
        public bool m_IsTimberwolf;
    }

    public class AiStag : MonoBehaviour { }
    public class AiRabbit : MonoBehaviour { }
    public class AiBear : MonoBehaviour { }
    public class AiMoose : MonoBehaviour { }

    public class BaseAi : MonoBehaviour
    {
        public AiMode m_CurrentMode;
        public DamageSource m_DamageSource = DamageSource.Unspecified;
        public float m_CurrentHP = 100f;
        public float m_MoveSpeed;

        public AiWolf m_AiWolf => GetComponent<AiWolf>();
        public AiStag m_AiStag => GetComponent<AiStag>();
        public AiRabbit m_AiRabbit => GetComponent<AiRabbit>();
        public AiBear m_AiBear => GetComponent<AiBear>();
        public AiMoose m_AiMoose => GetComponent<AiMoose>();

        public bool IsTimberwolf() => m_AiWolf && m_AiWolf.m_IsTimberwolf;
        public AiMode GetAiMode() => m_CurrentMode;
        public void ApplyDamage(float damage, float bleedOutMinutes, DamageSource damageSource, string collider)
        {
            m_DamageSource = damageSource;
            m_CurrentHP -= damage;
        }
        public void StartPath(Vector3 targetPos, float movementSpeed) => m_MoveSpeed = movementSpeed;
        public void EnterDead() => m_CurrentMode = AiMode.Dead;
    }

    public class BodyHarvest : MonoBehaviour
    {
        public float m_MeatAvailableMinKG;
        public float m_MeatAvailableMaxKG;
        public float m_MeatAvailableKG;
        public void InitializeResourcesAndConditions() => m_MeatAvailableKG = Random.Range(m_MeatAvailableMinKG, m_MeatAvailableMaxKG);
    }

    public class Harvestable : MonoBehaviour
    {
        public float m_SecondsToHarvest = 5f;
        public void DoHarvest() { }
    }

    public class BreakDown : MonoBehaviour
    {
        public float m_SecondsToBreakDown = 60f;

        public void ProcessInteraction()
        {
            InterfaceManager.m_Panel_BreakDown.m_SecondsToBreakDown = m_SecondsToBreakDown;
            InterfaceManager.m_Panel_BreakDown.enabled = true;
        }
    }

    public class Lock : MonoBehaviour
    {
        public LockState m_LockState;
        public float m_ForceLockDurationSecondsMin = 3f;
        public float m_ForceLockDurationSecondsMax = 6f;

        public void Update() { }
        public void StartInteract() { }
        public void SetLockState(LockState state) => m_LockState = state;
    }

    public class SafeCracking : MonoBehaviour
    {
        public bool m_Unlocked;
        public void EnableSafeCrackingInterface() { }
        public void UnlockSafe() => m_Unlocked = true;
    }

    public class Container : MonoBehaviour
    {
        public float m_CapacityKG = 50f;
        public void Awake() { }
        public WaterSupply GetWaterSupply() => GetComponent<WaterSupply>();
    }

    public static class ContainerManager
    {
        public static List<Container> m_Containers = new();
    }

    public class RockCacheManager : MonoBehaviour
    {
        public int m_MaxRockCachesPerRegion = 5;
        public void Start() { }
    }

    public static class RegionManager
    {
        /// <summary>The region scenes (the game's data).</summary>
        public static List<string> s_RegionScenes = new();
        public static bool SceneIsRegion(string sceneName) => s_RegionScenes.Contains(sceneName);
    }

    public class IceFishingHole : MonoBehaviour
    {
        public float m_MinCatchMinutes = 30f;
        public float m_MaxCatchMinutes = 90f;
        public float m_NextCatchTimeMinutes;
        public void SetNextCatchTime() => m_NextCatchTimeMinutes = Random.Range(m_MinCatchMinutes, m_MaxCatchMinutes);
    }

    public static class IceCrackingManager
    {
        public static bool m_FellThroughIce;
        public static bool m_WarningActive;

        public static void UpdateHUDWarning()
        {
            if (m_WarningActive)
                HUDMessage.AddMessage(Localization.Get("GAMEPLAY_IceCracking"), 2f, true, false);
        }
    }

    public class IceCrackingTrigger : MonoBehaviour
    {
        public void OnTriggerEnter() => IceCrackingManager.m_FellThroughIce = true;
    }

    public class IceCrackingWarningTrigger : MonoBehaviour
    {
        public void OnTriggerEnter() => IceCrackingManager.m_WarningActive = true;
    }

    public class RopeAnchorPoint : MonoBehaviour
    {
        public float m_ProgressBarDurationSeconds = 5f;
        public void ProcessInteraction() { }
    }

    public class vp_FPSWeapon : MonoBehaviour { }

    public class vp_FPSShooter : MonoBehaviour
    {
        public vp_FPSWeapon m_Weapon;
        public void Fire() { }
    }

    public class ScentRanges : MonoBehaviour
    {
        public float m_ScentRange = 50f;
        public float GetScentRange() => m_ScentRange;
    }

    public static class ConsoleManager
    {
        /// <summary>The animals that spawn_common has put into the world.</summary>
        public static List<BaseAi> m_Spawned = new();

        public static void spawn_common(string name, float distance)
        {
            Transform player = GameManager.GetPlayerTransform();
            BaseAi ai = new GameObject(name).AddComponent<BaseAi>();
            ai.transform.position = player.position + player.forward * distance;
            m_Spawned.Add(ai);
        }

        public static void CONSOLE_afflictions_cure()
        {
            GameManager.GetConditionComponent().m_Afflictions.Clear();
            GameManager.GetConditionComponent().m_RiskAfflictions.Clear();
        }

        public static void CONSOLE_feat_unlock_all()
        {
            foreach (Feat feat in FeatsManager.m_Feats)
                feat.m_Unlocked = true;
        }
    }

    public class Feat
    {
        public string m_Name;
        public bool m_Unlocked;
    }

    public static class FeatsManager
    {
        public static List<Feat> m_Feats = new();
    }

    public static class Localization
    {
        /// <summary>The game's language data: text by key.</summary>
        public static Dictionary<string, string> s_Texts = new();
        public static string Get(string key) => s_Texts.TryGetValue(key, out string text) ? text : key;
    }

    public static class Utils
    {
        public static bool s_GamepadActive;

        public static bool IsZero(float f, float epsilon = 0.0001f) => System.Math.Abs(f) <= epsilon;
        public static bool Approximately(float a, float b, float epsilon) => System.Math.Abs(a - b) <= epsilon;
        public static bool RollChance(float percent) => Random.Range(0f, 100f) < percent;
        public static bool IsGamepadActive() => s_GamepadActive;
        public static string GetStringFromColor(Color c) => "[" + ((int)(c.r * 255f)).ToString("X2") + ((int)(c.g * 255f)).ToString("X2") + ((int)(c.b * 255f)).ToString("X2") + "]";
        public static string GetTemperatureString(float celsius, bool showUnits, bool roundToInt, bool fahrenheit) => (roundToInt ? Mathf.RoundToInt(celsius).ToString() : celsius.ToString("F1", CultureInfo.InvariantCulture)) + (showUnits ? "°C" : "°");
    }

    public static class HUDMessage
    {
        public static List<(string Text, float Seconds)> m_Messages = new();
        public static void AddMessage(string message, float displayTime, bool highPriority, bool ignoreOverlayActive) => m_Messages.Add((message, displayTime));
    }

    public static class GearMessage
    {
        public static List<(GearItem Item, string Header, string Text)> m_Messages = new();
        public static void AddMessage(GearItem gi, string header, string message, bool highPriority, bool showOnHUDOnly) => m_Messages.Add((gi, header, message));
    }

    public static class GameAudioManager
    {
        public static int m_NumGUIErrors;
        public static void PlayGUIError() => m_NumGUIErrors++;
    }

    public static class InputManager
    {
        public static bool s_ContinuePressed;
        public static bool s_CanStartFireIndoors;
        public static bool GetContinuePressed(MonoBehaviour context) => s_ContinuePressed;
        public static bool CanStartFireIndoors() => s_CanStartFireIndoors;
    }

    public static class HUDManager
    {
        public static bool s_HideCrossHairs = true;
        public static bool ShouldHideCrossHairs() => s_HideCrossHairs;
        public static void UpdateCrosshair() => InterfaceManager.m_Panel_HUD.m_Sprite_Crosshair.alpha = ShouldHideCrossHairs() ? 0f : 1f;
    }
}
