// Stand-in for the game's gear items and their components (namespace Il2Cpp of the game's
// Assembly-CSharp): the members the mod calls or patches, each with the smallest plain body. A
// GearItem finds its item components on its own GameObject.
using System.Collections.Generic;
using UnityEngine;

namespace Il2Cpp
{
    public enum BedRollState { Rolled, Placed }
    public enum SnareState { Ready, Set, Caught }
    public enum GearLiquidTypeEnum { None, Water, Kerosene }

    public class GearItem : MonoBehaviour
    {
        public float m_CurrentHP = 100f;
        public float m_MaxHP = 100f;
        public float m_WeightKG = 1f;
        public float m_DailyHPDecay;
        public float m_DecayScalar = 1f;
        public string m_DisplayName = "";
        public bool m_InPlayerInventory;
        public bool m_BeenInPlayerInventory;
        public bool m_BeenInspected;
        public bool m_InsideContainer;

        public StackableItem m_StackableItem => GetComponent<StackableItem>();
        public FoodItem m_FoodItem => GetComponent<FoodItem>();
        public Cookable m_Cookable => GetComponent<Cookable>();
        public WaterSupply m_WaterSupply => GetComponent<WaterSupply>();
        public FirstAidItem m_FirstAidItem => GetComponent<FirstAidItem>();
        public GunItem m_GunItem => GetComponent<GunItem>();
        public BowItem m_BowItem => GetComponent<BowItem>();
        public ArrowItem m_ArrowItem => GetComponent<ArrowItem>();
        public AmmoCasingItem m_AmmoCasingItem => GetComponent<AmmoCasingItem>();
        public StoneItem m_StoneItem => GetComponent<StoneItem>();
        public NoiseMakerItem m_NoiseMakerItem => GetComponent<NoiseMakerItem>();
        public FlareItem m_FlareItem => GetComponent<FlareItem>();
        public KeroseneLampItem m_KeroseneLampItem => GetComponent<KeroseneLampItem>();
        public CookingPotItem m_CookingPotItem => GetComponent<CookingPotItem>();
        public SprayPaintCan m_SprayPaintCan => GetComponent<SprayPaintCan>();
        public ClothingItem m_ClothingItem => GetComponent<ClothingItem>();
        public ToolsItem m_ToolsItem => GetComponent<ToolsItem>();
        public Bed m_Bed => GetComponent<Bed>();
        public CanOpeningItem m_CanOpeningItem => GetComponent<CanOpeningItem>();
        public TorchItem m_TorchItem => GetComponent<TorchItem>();
        public SnareItem m_SnareItem => GetComponent<SnareItem>();
        public CharcoalItem m_CharcoalItem => GetComponent<CharcoalItem>();

        public float GetItemWeightKG() => m_WeightKG;
        public void Degrade(float hp) => m_CurrentHP = Mathf.Max(0f, m_CurrentHP - hp);
        public void ManualUpdate() { }
        public bool IsInsideContainer() => m_InsideContainer;
        public bool IsLitLightsource() => m_KeroseneLampItem && m_KeroseneLampItem.m_IsOn;
    }

    public static class GearManager
    {
        /// <summary>Every gear item in the scene, carried ones too.</summary>
        public static List<GearItem> m_Gear = new();
        public static float m_DecayScale = 1f;
        /// <summary>The game's item prefabs by name (its asset data), with the components each item has.</summary>
        public static Dictionary<string, GameObject> m_Prefabs = new();

        public static GearItem InstantiateGearItem(string name, int numUnits)
        {
            GameObject go = m_Prefabs.TryGetValue(name, out GameObject prefab) ? Object.Instantiate(prefab) : new GameObject();
            go.name = name;
            GearItem gi = go.GetComponent<GearItem>() ?? go.AddComponent<GearItem>();
            if (gi.m_StackableItem)
                gi.m_StackableItem.m_Units = numUnits;
            m_Gear.Add(gi);
            return gi;
        }
    }

    public class StackableItem : MonoBehaviour
    {
        public int m_Units = 1;
    }

    public class FoodItem : MonoBehaviour
    {
        public float m_CaloriesRemaining;
        public float m_TimeToEatSeconds = 5f;
        public bool m_IsRawMeat;
    }

    public class Cookable : MonoBehaviour
    {
        public bool m_DoNotCookWhenDropped = true;
        public void MaybeStartWarmingUpDueToNearbyFire() { }
    }

    public class WaterSupply : MonoBehaviour
    {
        public float m_VolumeInLiters;
        public float m_TimeToDrinkSeconds = 5f;
    }

    public class LiquidItem : MonoBehaviour
    {
        public GearLiquidTypeEnum m_LiquidType;
        public float m_LiquidLiters;
        public float m_LiquidCapacityLiters = 1f;
    }

    public class FirstAidItem : MonoBehaviour
    {
        public float m_TimeToUseSeconds = 5f;
    }

    public class GunItem : MonoBehaviour
    {
        public static bool m_ForceNoJam;
        public int m_ClipSize = 5;
        public int m_RoundsInClip;
        public void AddRoundsToClip(int numRounds) => m_RoundsInClip = System.Math.Min(m_ClipSize, m_RoundsInClip + numRounds);
    }

    public class BowItem : MonoBehaviour { }
    public class ArrowItem : MonoBehaviour { }
    public class AmmoCasingItem : MonoBehaviour { }
    public class StoneItem : MonoBehaviour { }
    public class FlareItem : MonoBehaviour { }
    public class ClothingItem : MonoBehaviour
    {
        public float m_PercentWet;
        public void Dry(float amountToDry) => m_PercentWet = Mathf.Max(0f, m_PercentWet - amountToDry);
    }
    public class ToolsItem : MonoBehaviour { }
    public class TorchItem : MonoBehaviour { }

    public class NoiseMakerItem : MonoBehaviour
    {
        public float m_AIDamageInflictionInRadius = 50f;
        public float m_AIDamageRadius = 5f;
        public void Awake() { }
    }

    public class KeroseneLampItem : MonoBehaviour
    {
        public float m_CurrentFuelLiters;
        public float m_MaxFuelLiters = 0.5f;
        public float m_FuelBurnLitersPerHour = 0.1f;
        public float m_RefuelTimeSeconds = 3f;
        public bool m_IsOn;
        public void ReduceFuel(float hoursBurned) => m_CurrentFuelLiters = Mathf.Max(0f, m_CurrentFuelLiters - hoursBurned * m_FuelBurnLitersPerHour);
    }

    public class FlashlightItem : MonoBehaviour
    {
        public float m_CurrentBatteryCharge;
        public float m_DrainPerSecond = 0.01f;
        public bool m_IsOn;
        public GearItem m_GearItem => GetComponent<GearItem>();

        public bool IsOn() => m_IsOn;
        public bool IsLit() => m_IsOn && m_CurrentBatteryCharge > 0f;
        public float GetNormalizedCharge() => m_CurrentBatteryCharge;
        public void DoRecharge() { }
        public void Update()
        {
            if (m_IsOn)
                m_CurrentBatteryCharge = Mathf.Max(0f, m_CurrentBatteryCharge - m_DrainPerSecond * Time.deltaTime);
        }
    }

    public class SprayPaintCan : MonoBehaviour
    {
        public GearItem m_GearItem => GetComponent<GearItem>();
    }

    public class Bed : MonoBehaviour
    {
        public BedRollState m_State;
        public BedRollState GetState() => m_State;
    }

    public class CanOpeningItem : MonoBehaviour
    {
        public float m_CanOpeningLengthSeconds = 5f;
    }

    public class CharcoalItem : MonoBehaviour
    {
        public float m_SurveyRealSeconds = 5f;
    }

    public class SnareItem : MonoBehaviour
    {
        public SnareState m_State;
        public void SpawnDeadRabbitOnSnare() => m_State = SnareState.Caught;
    }

    public class FuelSourceItem : MonoBehaviour
    {
        public float m_BurnDurationHours = 1f;

        public float GetModifiedBurnDurationHours(float normalizedCondition)
        {
            float hours = m_BurnDurationHours * GameManager.GetSkillFireStarting().GetDurationScale() * normalizedCondition;
            return ThreeDaysOfNight.IsActive() ? hours * 2f : hours;
        }
    }

    public class EvolveItem : MonoBehaviour
    {
        public float m_TimeSpentEvolvingGameHours;
        public float m_TimeToEvolveGameDays = 1f;

        public bool CanEvolve() => GameManager.GetWeatherComponent().IsIndoorScene();
        public void Update()
        {
            if (CanEvolve())
                m_TimeSpentEvolvingGameHours += GameManager.GetTimeOfDayComponent().GetTODHours(Time.deltaTime);
        }
    }

    public class CookingPotItem : MonoBehaviour
    {
        public bool m_CanOnlyWarmUpFood;
        public Fire m_FireBeingUsed;
        public GearItem m_GearItemBeingCooked;
        public float m_ReadyTimeMinutes;
        public bool m_FoodRuined;

        public void AttachToFire(Fire fire, GameObject placePoint) => m_FireBeingUsed = fire;
        public void StartCooking(GearItem gearItem) => m_GearItemBeingCooked = gearItem;
        public bool IsCookingSomething() => m_GearItemBeingCooked;

        public void PickUpCookedItem()
        {
            GameManager.GetPlayerManagerComponent().ProcessPickupItemInteraction(m_GearItemBeingCooked, false, true);
            m_GearItemBeingCooked = null;
        }

        /// <summary>Ready at the ready time; ruined once cooked for twice that.</summary>
        public void UpdateCookingTimeAndState(float cookTimeMinutes, float readyTimeMinutes)
        {
            m_ReadyTimeMinutes = readyTimeMinutes;
            m_FoodRuined = cookTimeMinutes >= readyTimeMinutes * 2f;
        }
    }
}
