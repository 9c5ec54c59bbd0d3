// Stand-in for the game's interface (InterfaceManager and its panels) and the NGUI widgets they use
// (UIWidget, UILabel, UISprite, UIGrid), in namespace Il2Cpp as the game's Assembly-CSharp has
// them. The members the mod calls or patches, each with the smallest plain body. A panel reports
// IsEnabled from its own state, which the caller sets; panels start closed.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Il2Cpp
{
    public enum SelectedTableEnum { PlayerInventory, Container }

    public class UIWidget : MonoBehaviour
    {
        public Color color = Color.white;
        /// <summary>
        /// In this stub, alpha is a field kept apart from color, so setting one leaves the other as
        /// it was; in NGUI, alpha reads and writes color.a.
        /// </summary>
        public float alpha = 1f;
    }

    public class UILabel : UIWidget
    {
        public string text = "";
    }

    public class UISprite : UIWidget
    {
        public string spriteName = "";
    }

    public class UIGrid : MonoBehaviour
    {
        public float cellHeight = 40f;
        public List<Transform> m_Children = new();

        public void AddChild(Transform child) => m_Children.Add(child);

        /// <summary>
        /// This stub lays out only the children added through AddChild, in one column at cellHeight
        /// apart; NGUI's UIGrid lays out the transform's own child transforms.
        /// </summary>
        public void Reposition()
        {
            for (int i = 0; i < m_Children.Count; i++)
                m_Children[i].localPosition = new Vector3(0f, -i * cellHeight, 0f);
        }
    }

    public class PlayerDamageEvent : MonoBehaviour
    {
        public UILabel m_DamageName;
        public UILabel m_DamageType;
        public UISprite m_Icon;
        public UISprite m_Background;
        public float m_DisplayTime;
        public float m_TimeActive;
        public float m_FadeOutTime;
        public bool m_FadeOut;
        public bool m_TintIcon;
        public bool m_TintDamageName;
        public bool m_TintDamageType;
        public bool m_TintBG;
    }

    public class Panel_Base : MonoBehaviour
    {
        public Panel_Base() => enabled = false;
        public bool IsEnabled() => enabled;
    }

    public class InterfaceManager : MonoBehaviour
    {
        public static bool s_IsOverlayActive;
        public static InterfaceManager m_Instance;
        public static Panel_BreakDown m_Panel_BreakDown;
        public static Panel_HUD m_Panel_HUD;
        public static Panel_Inventory m_Panel_Inventory;
        public static Panel_Container m_Panel_Container;
        public static Panel_Loading m_Panel_Loading;
        public static Panel_Map m_Panel_Map;
        public static Panel_Inventory_Examine m_Panel_Inventory_Examine;
        public static Panel_BodyHarvest m_Panel_BodyHarvest;
        public static Panel_PickWater m_Panel_PickWater;
        public static Panel_FireStart m_Panel_FireStart;
        public static Panel_IceFishingHoleClear m_Panel_IceFishingHoleClear;
        public static Panel_IceFishing m_Panel_IceFishing;

        public float m_ContainerSearchSeconds = 2f;
        public float m_ContainerOpenSeconds = 1f;
        public float m_DoorInteractSeconds = 1f;
        public float m_SceneTransitionSeconds = 2f;

        public static void Reset()
        {
            s_IsOverlayActive = false;
            GameObject ui = new GameObject("UI");
            m_Instance = ui.AddComponent<InterfaceManager>();
            m_Panel_BreakDown = ui.AddComponent<Panel_BreakDown>();
            m_Panel_HUD = ui.AddComponent<Panel_HUD>();
            m_Panel_Inventory = ui.AddComponent<Panel_Inventory>();
            m_Panel_Container = ui.AddComponent<Panel_Container>();
            m_Panel_Loading = ui.AddComponent<Panel_Loading>();
            m_Panel_Map = ui.AddComponent<Panel_Map>();
            m_Panel_Inventory_Examine = ui.AddComponent<Panel_Inventory_Examine>();
            m_Panel_BodyHarvest = ui.AddComponent<Panel_BodyHarvest>();
            m_Panel_PickWater = ui.AddComponent<Panel_PickWater>();
            m_Panel_FireStart = ui.AddComponent<Panel_FireStart>();
            m_Panel_IceFishingHoleClear = ui.AddComponent<Panel_IceFishingHoleClear>();
            m_Panel_IceFishing = ui.AddComponent<Panel_IceFishing>();
            m_Panel_HUD.m_Sprite_Crosshair = ui.AddComponent<UISprite>();
            m_Panel_HUD.m_PlayerDamageEventsGrid = ui.AddComponent<UIGrid>();
            m_Panel_HUD.m_PlayerDamageEventPrefab = new GameObject("PlayerDamageEvent");
            PlayerDamageEvent damageEvent = m_Panel_HUD.m_PlayerDamageEventPrefab.AddComponent<PlayerDamageEvent>();
            damageEvent.m_DamageName = damageEvent.gameObject.AddComponent<UILabel>();
            damageEvent.m_DamageType = damageEvent.gameObject.AddComponent<UILabel>();
            damageEvent.m_Icon = damageEvent.gameObject.AddComponent<UISprite>();
            damageEvent.m_Background = damageEvent.gameObject.AddComponent<UISprite>();
            m_Panel_Container.m_Label_ContainerCapacity = ui.AddComponent<UILabel>();
            m_Panel_Map.m_LastUpdatedLabel = ui.AddComponent<UILabel>();
            m_Panel_Map.m_WorldMapObject = ui.AddComponent<WorldMapObject>();
            m_Panel_Map.m_WorldMapObject.m_RegionMapObject = new GameObject("RegionMap");
            m_Panel_Map.m_PlayerIcon = new GameObject("PlayerIcon").transform;
            m_Panel_Map.m_PlayerIcon.gameObject.AddComponent<UISprite>();
            m_Panel_Map.m_MapElementsTransform = new GameObject("MapElements").transform;
        }

        /// <summary>The display name of a scene, from the language data.</summary>
        public static string GetNameForScene(string sceneName) => Localization.Get(sceneName);
    }

    public class Panel_BreakDown : Panel_Base
    {
        public float m_TimeSpentBreakingDown;
        public float m_SecondsToBreakDown;
    }

    public class Panel_HUD : Panel_Base
    {
        public UISprite m_Sprite_Crosshair;
        public GameObject m_PlayerDamageEventPrefab;
        public UIGrid m_PlayerDamageEventsGrid;

        public class ScentIndicator : MonoBehaviour
        {
            public float GetIndicatorValue(float scent) => scent;
        }
    }

    public class Panel_Inventory : Panel_Base
    {
        public GearItem m_SelectedItem;
        public int m_NumRefreshes;

        public void Update() { }
        public GearItem GetCurrentlySelectedGearItem() => m_SelectedItem;
        public void UpdateFilteredInventoryList() => m_NumRefreshes++;
        public void RefreshTable() => m_NumRefreshes++;
    }

    public class Panel_Container : Panel_Base
    {
        public GearItem m_SelectedItem;
        public Container m_Container;
        public UILabel m_Label_ContainerCapacity;
        public int m_InventoryNumItemsDisplayed;
        public SelectedTableEnum m_SelectedTable;
        public int m_NumRefreshes;

        public void Update() { }
        public GearItem GetCurrentlySelectedGearItem() => m_SelectedItem;
        public void UpdateFilteredContainerList() => m_NumRefreshes++;
        public void UpdateFilteredInventoryList() => m_NumRefreshes++;
        public void RefreshInventoryTable() => m_NumRefreshes++;

        public void RefreshContainerTable()
        {
            m_NumRefreshes++;
            if (m_Container)
                m_Label_ContainerCapacity.text = m_Container.m_CapacityKG.ToString("F1", CultureInfo.InvariantCulture).ToUpperInvariant() + " KG";
        }
    }

    public class Panel_Loading : Panel_Base
    {
        public bool m_IsLoading;
        public bool IsLoading() => m_IsLoading;
    }

    public class WorldMapObject : MonoBehaviour
    {
        public GameObject m_RegionMapObject;
    }

    public class Panel_Map : Panel_Base
    {
        [Flags]
        public enum ResetOpts { None = 0, Center = 1, Zoom = 2 }

        public WorldMapObject m_WorldMapObject;
        public Transform m_PlayerIcon;
        public Transform m_MapElementsTransform;
        public UILabel m_LastUpdatedLabel;
        public bool m_IsZoomed;
        public float m_ZoomedInSize = 2f;
        public int m_RegionSelectedIndex;
        public int m_IndexOfCurrentScene;
        public ResetOpts m_LastResetOpts;
        public float m_LastDetailsRadius;

        public string GetMapNameOfCurrentScene() => GameManager.m_ActiveScene;
        public int GetIndexOfCurrentScene() => m_IndexOfCurrentScene;
        public void ResetToNormal(ResetOpts opts) => m_LastResetOpts = opts;
        public void RefreshLastUpdateTimeLabel() => m_LastUpdatedLabel.text = Localization.Get("GAMEPLAY_MapLastUpdated");
        public void DoNearbyDetailsCheck(float radius, bool showOnMap, bool fromSurvey, Vector3 position, bool playSound) => m_LastDetailsRadius = radius;
    }

    public class Panel_Inventory_Examine : Panel_Base
    {
        public float m_CleanTimeSeconds = 5f;
        public float m_HarvestTimeSeconds = 5f;
        public float m_ReadTimeSeconds = 5f;
        public float m_RepairTimeSeconds = 5f;
        public float m_SharpenTimeSeconds = 5f;
        public void Update() { }
    }

    public class Panel_BodyHarvest : Panel_Base
    {
        public float m_HarvestTimeSeconds = 5f;
        public void Refresh() { }
    }

    public class Panel_PickWater : Panel_Base
    {
        public float m_ProgressBarDurationSecondsBase = 2f;
        public float m_ProgressBarDurationSecondsPerLiter = 1f;
    }

    public class Panel_FireStart : Panel_Base
    {
        public bool HasDirectSunlight() => !GameManager.GetWeatherComponent().IsIndoorScene() && GameManager.GetWeatherComponent().IsClear();
    }

    public class Panel_IceFishingHoleClear : Panel_Base
    {
        public float m_ProgressBarSeconds = 10f;
        public void UseTool(GearItem gi) { }
    }

    public class Panel_IceFishing : Panel_Base
    {
        public float m_SecondsProgressBarPerHour = 2f;
        public void OnFish() { }
    }

    public class Panel_FeedFire : Panel_Base
    {
        public void OnFeedFire() { }
    }

    public class Panel_Crafting : Panel_Base
    {
        public bool m_HasRequirements;
        public bool CanCraftSelectedBlueprint() => m_HasRequirements;
    }
}
