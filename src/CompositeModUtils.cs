/*
 * Gathers static helpers for the mod's cheat and convenience features: adding, removing and
 * refilling inventory gear, building a two-line HUD status string from the player's survival
 * meters, rolling random wildlife spawns and random gear prizes, and collecting world gear by
 * visibility or container state. Most methods read or change game state through GameUtils, and
 * many report what they did through AddGearMessage or AddAiSpawnCustomMessage. The spawn and prize
 * chances are reloaded from Settings.options at the start of each roll. The gear lookups share one
 * cached list, so each call clears what the previous call gathered.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using static CompositeModLittle.GearItemName;
using static CompositeModLittle.Message;

namespace CompositeModLittle
{
    using static InterfaceUtils;

    internal class CompositeModUtils
    {
        /// <summary>
        /// Overwritten from Settings.options.spawnAiChance on every RollAi call, so this starting
        /// value only holds until the first roll.
        /// </summary>
        private static float m_SpawnAiChance = 10f;
        /// <summary>
        /// Overwritten from Settings.options.spawnGearChance on every RollGearItem call.
        /// </summary>
        private static float m_SpawnGearChance = 90f;
        /// <summary>
        /// Together with m_SpawnAiDistMax, bounds the float distance passed to
        /// ConsoleManager.spawn_common, picked with UnityEngine.Random.Range between 20 and 40.
        /// </summary>
        private static float m_SpawnAiDistMin = 20f;
        private static float m_SpawnAiDistMax = 40f;
        /// <summary>
        /// Distance limit used by ObjectIsNearFire; the test is strict, so a fire exactly 3 units
        /// away does not count.
        /// </summary>
        private static float m_CookingNearFireRange = 3f;
        private static readonly string MOD_BETA_STRING = " Beta ";
        /// <summary>
        /// Shared by both gear lookups: each call clears it, refills it and returns a copy made
        /// with ToArray, so arrays handed out earlier keep their contents.
        /// </summary>
        private static List<GearItem> m_GearItemsCache = new List<GearItem>();
        /// <summary>
        /// Reused by GetCurrentInfoOnHUDMessage to avoid a new builder per HUD refresh; it is reset
        /// by setting Length to 0.
        /// </summary>
        private static StringBuilder m_CurrentInfo = new StringBuilder();

        /// <summary>
        /// Turns the freezing meter into a warmth percentage, which equals 100 minus the freezing
        /// value; for example, m_CurrentFreezing 30 gives (1 - 0.3) * 100 = 70. Fatigue and Thirst
        /// below use the same inversion.
        /// </summary>
        internal static float Freezing => (1.0f - GameUtils.Freezing.m_CurrentFreezing / 100f) * 100.0f;
        internal static float Fatigue => (1.0f - GameUtils.Fatigue.m_CurrentFatigue / 100f) * 100.0f;
        internal static float Thirst => (1.0f - GameUtils.Thirst.m_CurrentThirst / 100f) * 100.0f;
        /// <summary>
        /// Negative reserve calories are clamped to 0 before dividing by the maximum, so the result
        /// never drops below 0; for example, 1200 of 2400 gives 50.
        /// </summary>
        internal static float Calories => Mathf.Clamp(GameUtils.Hunger.m_CurrentReserveCalories, 0f, float.PositiveInfinity) / GameUtils.Hunger.m_MaxReserveCalories * 100.0f;
        internal static float Condition
        {
            get
            {
                // The raw HP percentage is clamped to between 1 and 150, so any living player
                // shows at least 1. Only an HP that Utils.IsZero treats as zero returns 0, and
                // that check runs after the clamp so it overrides the 1 floor.
                var result = 100f * GameUtils.Condition.m_CurrentHP / GameUtils.Condition.m_MaxHP;
                result = Mathf.Clamp(result, 1f, 150f);
                if (Utils.IsZero(GameUtils.Condition.m_CurrentHP)) return 0f;
                return result;
            }
        }

        internal static string GetModBetaString()
        {
            // Returns a single space when the mod is not in beta, so callers that join this text
            // between other words keep their spacing either way.
            if (!Debugger.ModIsBeta) return " ";
            return MOD_BETA_STRING;
        }


        /// <summary>
        /// Water supplies are refused here and go through AddWaterInPlayerInventory instead. A
        /// numUnits of zero or less is raised to 1. Stackable items grow in place on gi, and their
        /// HP is topped up. Any other item is handled by creating a fresh copy by prefab name in
        /// the inventory, filled to full HP, clip, lamp fuel and liquid capacity, while gi itself
        /// is left as it was.
        /// </summary>
        internal static void AddItemInPlayerInventory(GearItem gi, int numUnits)
        {
            if (gi.m_WaterSupply) return;

            numUnits = Mathf.Max(1, numUnits);
            if (gi.m_StackableItem)
            {
                if (gi.m_CurrentHP < gi.m_MaxHP)
                    gi.m_CurrentHP = gi.m_MaxHP;
                gi.m_StackableItem.m_Units += numUnits;
            }
            else
            {
                GearItem gearItem = GameUtils.PlayerManager.InstantiateItemInPlayerInventory(gi.name);
                gearItem.m_CurrentHP = gearItem.m_MaxHP;
                GunItem gunItem = gearItem.GetComponent<GunItem>();
                if (gunItem)
                {
                    // Passes the full clip size, so the clip ends up full however many rounds the
                    // new gun started with.
                    gunItem.AddRoundsToClip(gunItem.m_ClipSize);
                }
                KeroseneLampItem keroseneLampItem = gearItem.GetComponent<KeroseneLampItem>();
                if (keroseneLampItem)
                    keroseneLampItem.m_CurrentFuelLiters = keroseneLampItem.m_MaxFuelLiters;
                LiquidItem liquidItem = gearItem.GetComponent<LiquidItem>();
                // Containers whose liquid type is None are left empty, because a capacity fill has
                // no liquid to use.
                if (liquidItem && liquidItem.m_LiquidType != GearLiquidTypeEnum.None)
                    liquidItem.m_LiquidLiters = liquidItem.m_LiquidCapacityLiters;
                // The message names the source item gi, not the new copy. No message is sent in
                // the stackable branch.
                AddGearMessage(gi, Localization.Get("GAMEPLAY_Added"), gi.m_DisplayName);
            }
        }

        internal static void AddWaterInPlayerInventory(GearItem gi, float liter)
        {
            if (gi.m_WaterSupply)
            {
                // Any amount below 0.01 litres, including zero or a negative value, is raised to
                // 0.01, so a call always adds something.
                liter = Mathf.Max(0.01f, liter);
                gi.m_WaterSupply.m_VolumeInLiters += liter;
            }
        }

        /// <summary>
        /// Water supplies are refused here, and numUnits of zero or less becomes 1. For a stack,
        /// the units are subtracted and the item is destroyed only when fewer than 1 remains; for
        /// example, 3 units minus 5 gives -2, so the stack is destroyed. A non-stackable item is
        /// destroyed whatever numUnits is.
        /// </summary>
        internal static void RemoveItemInPlayerInventory(GearItem gi, int numUnits)
        {
            if (gi.m_WaterSupply) return;

            numUnits = Mathf.Max(1, numUnits);
            if (gi.m_StackableItem)
            {
                gi.m_StackableItem.m_Units -= numUnits;
                if (gi.m_StackableItem.m_Units >= 1) return;
                GameUtils.Inventory.DestroyGear(gi.gameObject);
                AddGearMessage(gi, Localization.Get("GAMEPLAY_Delete"), gi.m_DisplayName);
                return;
            }

            GameUtils.Inventory.DestroyGear(gi.gameObject);
            AddGearMessage(gi, Localization.Get("GAMEPLAY_Delete"), gi.m_DisplayName);
        }

        internal static void RemoveWaterInPlayerInventory(GearItem gi, float liter)
        {
            if (gi.m_WaterSupply)
            {
                // The same 0.01 litre floor as AddWaterInPlayerInventory applies. After
                // subtracting, a volume under 0.01 litres counts as empty and the gear is
                // destroyed.
                liter = Mathf.Max(0.01f, liter);
                gi.m_WaterSupply.m_VolumeInLiters -= liter;

                if (gi.m_WaterSupply.m_VolumeInLiters < 0.01f)
                {
                    GameUtils.Inventory.DestroyGear(gi.gameObject);
                    AddGearMessage(gi, Localization.Get("GAMEPLAY_Delete"), gi.m_DisplayName);
                }
            }
        }

        /// <summary>
        /// Walks every inventory entry and sets condition to maximum. For a spray paint can, the HP
        /// of the can's linked GearItem is reset instead of gi's own.
        /// </summary>
        internal static void ResetAllItemHPToMaxInInventory()
        {
            var items = GameUtils.Inventory.m_Items;
            if (items.Count > 0)
            {
                for (var i = 0; i < items.Count; i++)
                {
                    var gi = (GearItem)items[i];
                    if (gi.m_SprayPaintCan)
                        gi.m_SprayPaintCan.m_GearItem.m_CurrentHP = gi.m_SprayPaintCan.m_GearItem.m_MaxHP;
                    else
                        gi.m_CurrentHP = gi.m_MaxHP;
                }
            }
        }

        /// <summary>
        /// Only panels that are currently enabled are refreshed. In each panel, the filtered lists
        /// are rebuilt before the tables are redrawn, so the tables show the updated contents.
        /// </summary>
        internal static void RefreshTableAndList()
        {
            if (Panel_Inventory.IsEnabled())
            {
                Panel_Inventory.UpdateFilteredInventoryList();
                Panel_Inventory.RefreshTable();
            }

            if (Panel_Container.IsEnabled())
            {
                Panel_Container.UpdateFilteredContainerList();
                Panel_Container.UpdateFilteredInventoryList();
                Panel_Container.RefreshContainerTable();
                Panel_Container.RefreshInventoryTable();
            }
        }

        /// <summary>
        /// The pieces are computed in the order the numbered comments show, but they are appended
        /// in a different order. The first line holds daylight, weather, condition and either the
        /// scene or the carry capacity. The second line holds warmth, fatigue, thirst, calories,
        /// temperature, wind and scent range.
        /// </summary>
        internal static string GetCurrentInfoOnHUDMessage()
        {
            var daylight = GetHoursDaylightString();              // 1
            var weather = GetWeatherInfoString();                 // 2
            var temperature = GetTemperatureInfoString();         // 3
            var freezing = GetFloatPercentInfoString(ModStr.FREEZING, Freezing); // 4
            var fatigue = GetFloatPercentInfoString(ModStr.FATIGUE, Fatigue);    // 5
            var thirst = GetFloatPercentInfoString(ModStr.THIRST, Thirst);       // 6
            var calories = GetFloatPercentInfoString(ModStr.CALORIES, Calories); // 7
            var wind = GetWindStrengthInfoString();               // 8
            var hp = GetFloatPercentInfoString(ModStr.CONDITION, Condition);     // 9
            var scentRange = GetScentInfoString();                // 10

            // An itemWeight setting of 0 shows the active scene; any other value shows the
            // player's carry capacity.
            var capacityOrScene = Settings.options.itemWeight == 0
                ? GetActiveSceneInfoString()
                : GetPlayerCarryCapacityString();
            m_CurrentInfo.Length = 0;
            m_CurrentInfo.Append(daylight);
            m_CurrentInfo.Append("   ");
            m_CurrentInfo.Append(weather);
            m_CurrentInfo.Append("   ");
            m_CurrentInfo.Append(hp);
            m_CurrentInfo.Append("   ");
            m_CurrentInfo.Append(capacityOrScene);
            // Ends the first line with CRLF; the "[-]" markers sit on both sides of the break in
            // the HUD's bracket markup.
            m_CurrentInfo.Append("[-]\r\n[-]");
            m_CurrentInfo.Append(freezing);
            m_CurrentInfo.Append("  ");
            m_CurrentInfo.Append(fatigue);
            m_CurrentInfo.Append("  ");
            m_CurrentInfo.Append(thirst);
            m_CurrentInfo.Append("  ");
            m_CurrentInfo.Append(calories);
            m_CurrentInfo.Append("  ");
            m_CurrentInfo.Append(temperature);
            m_CurrentInfo.Append("  ");
            m_CurrentInfo.Append(wind);
            m_CurrentInfo.Append("  ");
            m_CurrentInfo.Append(scentRange);
            return m_CurrentInfo.ToString();
        }

        private static int GetPlayerSkillLevel(SkillType skillType)
        {
            // The skill's tier number is shifted up by one, so tier 0 is reported as level 1. The
            // level thresholds used elsewhere (3 and 4) compare against this shifted value.
            return GameUtils.SkillsManager.GetSkill(skillType).GetCurrentTierNumber() + 1;
        }

        /// <summary>
        /// Destroys gi only when Fire Making is at level 3 or higher and gi's name matches an entry
        /// in m_DestroyInventoryTinderItemList. A null item, or any other case, leaves the gear
        /// alone.
        /// </summary>
        internal static void MaybeDestroyGearItemImmediate(GearItem gi)
        {
            if (gi == null) return;

            var destroyItem = false;
            if (GetPlayerSkillLevel(SkillType.FireMaking) >= 3)
            {
                if (GearNameCheck(gi, m_DestroyInventoryTinderItemList))
                    destroyItem = true;
            }

            if (destroyItem)
                GameUtils.Inventory.DestroyGear(gi.gameObject);
        }

        /// <summary>
        /// Despite its query-like name, this changes the item: guns get their clips filled,
        /// kerosene lamps get full fuel, and spray paint cans get full HP. Each of those, the
        /// listed tool-like kinds, and items at full HP that have no effective decay all return
        /// false. Only the remaining items return true.
        /// </summary>
        internal static bool ItemCanRestoreStateInContainer(GearItem gi)
        {
            var checkState = true;
            if (gi.m_ClothingItem
                || gi.m_ToolsItem
                || gi.m_Bed
                || gi.m_CanOpeningItem
                || gi.m_BowItem
                || gi.m_ArrowItem
                || gi.m_TorchItem
                || GearNameCheck(gi, "GEAR_Prybar")
                || GearNameCheck(gi, "GEAR_Firestriker"))
                checkState = false;

            if (gi.m_GunItem)
            {
                if (gi.m_GunItem.m_RoundsInClip < gi.m_GunItem.m_ClipSize)
                {
                    // Only the missing rounds are added; for example, a clip size of 5 with 2
                    // loaded adds 3.
                    int restAmmoNum = gi.m_GunItem.m_ClipSize - gi.m_GunItem.m_RoundsInClip;
                    gi.m_GunItem.AddRoundsToClip(restAmmoNum);
                }

                checkState = false;
            }

            if (gi.m_KeroseneLampItem)
            {
                gi.m_KeroseneLampItem.m_CurrentFuelLiters = gi.m_KeroseneLampItem.m_MaxFuelLiters;
                checkState = false;
            }

            if (gi.m_SprayPaintCan)
            {
                gi.m_SprayPaintCan.m_GearItem.m_CurrentHP = gi.m_SprayPaintCan.m_GearItem.m_MaxHP;
                checkState = false;
            }

            // An item at full HP is excluded only if its daily decay is zero, or if its decay
            // scalar multiplied by the global GearManager decay scale is zero. Either way, its
            // condition cannot fall.
            if (gi.m_CurrentHP == gi.m_MaxHP)
                if (Utils.IsZero(gi.m_DailyHPDecay) || Utils.IsZero(gi.m_DecayScalar * GearManager.m_DecayScale))
                    checkState = false;

            return checkState;
        }


        internal static void RollAi(BaseAi ai)
        {
            // The spawn chance is refreshed from settings before the indoor check, so it updates
            // even when no spawn follows.
            m_SpawnAiChance = Settings.options.spawnAiChance;
            if (GameUtils.Weather.IsIndoorScene())
                return;
            if (!Utils.RollChance(m_SpawnAiChance))
                return;

            var controlMode = GameUtils.PlayerManager.GetControlMode();
            // No spawn happens while the player is asleep, loading or controlling an animal body.
            if (controlMode == PlayerControlMode.Sleep
                || controlMode == PlayerControlMode.Loading
                || controlMode == PlayerControlMode.AnimalBody
               ) return;
            // The aurora variant is rolled at half the spawn chance; for example, a spawn chance
            // of 10 gives an aurora roll of 5. While an aurora is active, the variant is always
            // chosen whatever that roll gave.
            var spawnAuroraAI = Utils.RollChance(m_SpawnAiChance / 2);
            if (GameUtils.AuroraManager.AuroraIsActive()) spawnAuroraAI = true;

            var spawnDist = UnityEngine.Random.Range(m_SpawnAiDistMin, m_SpawnAiDistMax);
            // The text copy of the distance is rounded to whole units for the message only; the
            // float value itself goes to spawn_common.
            var spawnDistStr = spawnDist.ToString("F0");

            // The branch order is wolf, then bear, then moose, and the first match returns.
            // Timberwolves map to the grey wolf prefabs, and moose have no aurora variant.
            if (ai.m_AiWolf != null)
            {
                if (spawnAuroraAI)
                {
                    if (ai.IsTimberwolf())
                    {
                        ConsoleManager.spawn_common("WILDLIFE_Wolf_Grey_Aurora", spawnDist);
                        AddAiSpawnCustomMessage(ModStr.SPAWN_WOLF_GREY_AURORA, spawnDistStr);
                    }
                    else
                    {
                        ConsoleManager.spawn_common("WILDLIFE_Wolf_Aurora", spawnDist);
                        AddAiSpawnCustomMessage(ModStr.SPAWN_WOLF_AURORA, spawnDistStr);
                    }

                    return;
                }

                if (ai.IsTimberwolf())
                {
                    ConsoleManager.spawn_common("WILDLIFE_Wolf_Grey", spawnDist);
                    AddAiSpawnCustomMessage(ModStr.SPAWN_WOLF_GREY, spawnDistStr);
                }
                else
                {
                    ConsoleManager.spawn_common("WILDLIFE_Wolf", spawnDist);
                    AddAiSpawnCustomMessage(ModStr.SPAWN_WOLF, spawnDistStr);
                }

                return;
            }

            if (ai.m_AiBear != null)
            {
                if (spawnAuroraAI)
                {
                    ConsoleManager.spawn_common("WILDLIFE_Bear_Aurora", spawnDist);
                    AddAiSpawnCustomMessage(ModStr.SPAWN_BEAR_AURORA, spawnDistStr);
                    return;
                }

                ConsoleManager.spawn_common("WILDLIFE_Bear", spawnDist);
                AddAiSpawnCustomMessage(ModStr.SPAWN_BEAR, spawnDistStr);
                return;
            }

            if (ai.m_AiMoose != null)
            {
                ConsoleManager.spawn_common("WILDLIFE_Moose", spawnDist);
                AddAiSpawnCustomMessage(ModStr.SPAWN_MOOSE, spawnDistStr);
                return;
            }

            // Only animals that are not wolf, bear or moose reach this point, and they may be
            // swapped for a predator.
            RollAiNotOnlyPredator(ai, spawnAuroraAI, spawnDist);
        }

        private static void RollAiNotOnlyPredator(BaseAi ai, bool spawnAuroraAI, float spawnDist)
        {
            // Does nothing unless the notOnlyPredator setting is on, and only stags or rabbits are
            // replaced.
            if (!Settings.options.notOnlyPredator) return;
            if (ai.m_AiStag != null || ai.m_AiRabbit != null)
            {
                // UnityEngine.Random.Range with ints excludes the upper bound, so num is 0 to 3,
                // each matching one case below. Case 3 spawns the plain moose even when the aurora
                // flag is set.
                var num = UnityEngine.Random.Range(0, 4);
                var spawnDistStr = spawnDist.ToString("F0");
                if (spawnAuroraAI)
                    switch (num)
                    {
                        case 0:
                            ConsoleManager.spawn_common("WILDLIFE_Wolf_Grey_Aurora", spawnDist);
                            AddAiSpawnCustomMessage(ModStr.SPAWN_WOLF_GREY_AURORA, spawnDistStr);
                            break;
                        case 1:
                            ConsoleManager.spawn_common("WILDLIFE_Wolf_Aurora", spawnDist);
                            AddAiSpawnCustomMessage(ModStr.SPAWN_WOLF_AURORA, spawnDistStr);
                            break;
                        case 2:
                            ConsoleManager.spawn_common("WILDLIFE_Bear_Aurora", spawnDist);
                            AddAiSpawnCustomMessage(ModStr.SPAWN_BEAR_AURORA, spawnDistStr);
                            break;
                        case 3:
                            ConsoleManager.spawn_common("WILDLIFE_Moose", spawnDist);
                            AddAiSpawnCustomMessage(ModStr.SPAWN_MOOSE, spawnDistStr);
                            break;
                    }
                else
                    switch (num)
                    {
                        case 0:
                            ConsoleManager.spawn_common("WILDLIFE_Wolf_Grey", spawnDist);
                            AddAiSpawnCustomMessage(ModStr.SPAWN_WOLF_GREY, spawnDistStr);
                            break;
                        case 1:
                            ConsoleManager.spawn_common("WILDLIFE_Wolf", spawnDist);
                            AddAiSpawnCustomMessage(ModStr.SPAWN_WOLF, spawnDistStr);
                            break;
                        case 2:
                            ConsoleManager.spawn_common("WILDLIFE_Bear", spawnDist);
                            AddAiSpawnCustomMessage(ModStr.SPAWN_BEAR, spawnDistStr);
                            break;
                        case 3:
                            ConsoleManager.spawn_common("WILDLIFE_Moose", spawnDist);
                            AddAiSpawnCustomMessage(ModStr.SPAWN_MOOSE, spawnDistStr);
                            break;
                    }
            }
        }

        internal static void RollGearItem()
        {
            m_SpawnGearChance = Settings.options.spawnGearChance;
            if (!Utils.RollChance(m_SpawnGearChance))
                return;

            // At Reading level 4 or above, the skill book category gets a weight of 0 before the
            // random list is picked.
            if (GetPlayerSkillLevel(SkillType.Reading) >= 4)
                GearItemName.Instance.ChangeListWeight(GearItemType.SkillBook, 0);
            var list = GearItemName.Instance.GetRandomNameList();
            var name = GearItemName.Instance.GetRandomNameFromList(list);
            var gi = GearItemName.Instance.GetGearItemByName(name);
            if (gi)
            {
                if (gi.m_StackableItem && !GearNameCheck(gi, m_NotReallyStackableItemList))
                {
                    // The integer range 0 to 3 decides the extra units. A value of 0 adds nothing,
                    // and during an aurora or Three Days of Night a non-zero value is doubled.
                    var unit = UnityEngine.Random.Range(0, 4);
                    if (unit > 0)
                    {
                        if (GameUtils.AuroraManager.AuroraIsActive() || ThreeDaysOfNight.IsActive())
                            unit *= 2;
                        gi.m_StackableItem.m_Units += unit;
                    }

                    // The message reports unit + 1; for example, a roll of 2 during an aurora
                    // becomes 4 and the message shows "(5)".
                    var msg = gi.m_DisplayName + " (" + (unit + 1) + ")";
                    AddGearMessage(gi, ModStr.GET_PRIZES, msg);
                    // Beta builds also log the prize; in other builds the method ends after the
                    // message.
                    if (!Debugger.ModIsBeta) return;
                    Debugger.Log(ModStr.GET_PRIZES + "[" + msg + "]");
                }
                else
                {
                    AddGearMessage(gi, ModStr.GET_PRIZES, gi.m_DisplayName);
                    if (Debugger.ModIsBeta)
                        Debugger.Log(ModStr.GET_PRIZES + "[" + gi.m_DisplayName + "]");
                }
            }
        }

        /// <summary>
        /// Skips null, inactive and carried gear. With insideContainer false, it keeps loose world
        /// gear. With insideContainer true, it keeps gear in containers that has been in the
        /// player's inventory before, plus the GearItem of each active container's water supply.
        /// </summary>
        internal static GearItem[] GetGearItemsInCurrentScene(bool insideContainer)
        {
            var gears = GearManager.m_Gear;
            m_GearItemsCache.Clear();
            for (var i = 0; i < gears.Count; i++)
            {
                var gi = gears[i];
                if (gi == null ||
                    !gi.gameObject.activeInHierarchy ||
                    gi.m_InPlayerInventory)
                    continue;
                if (!gi.IsInsideContainer() && !insideContainer)
                    m_GearItemsCache.Add(gi);
                if (gi.m_BeenInPlayerInventory && gi.IsInsideContainer() && insideContainer)
                    m_GearItemsCache.Add(gi);
            }

            if (insideContainer)
            {
                for (var j = 0; j < ContainerManager.m_Containers.Count; j++)
                {
                    var container = ContainerManager.m_Containers[j];
                    if (!container.gameObject.activeInHierarchy) continue;
                    var ws = container.GetWaterSupply();
                    if (ws != null)
                        m_GearItemsCache.Add(ws.GetComponent<GearItem>());
                }
            }

            return m_GearItemsCache.ToArray();
        }

        /// <summary>
        /// Works like GetGearItemsInCurrentScene but keeps only objects that ObjectIsInScreen
        /// reports as in view. Contained gear here does not need m_BeenInPlayerInventory.
        /// </summary>
        internal static GearItem[] GetGearItemsInMainCamera(bool insideContainer)
        {
            var gears = GearManager.m_Gear;

            m_GearItemsCache.Clear();
            for (var i = 0; i < gears.Count; i++)
            {
                var gi = gears[i];
                if (gi == null ||
                    !ObjectIsInScreen(gi.gameObject.transform.position) ||
                    !gi.gameObject.activeInHierarchy ||
                    gi.m_InPlayerInventory)
                    continue;
                if (!gi.IsInsideContainer() && !insideContainer)
                    m_GearItemsCache.Add(gi);
                if (gi.IsInsideContainer() && insideContainer)
                    m_GearItemsCache.Add(gi);
            }

            if (insideContainer)
            {
                for (var j = 0; j < ContainerManager.m_Containers.Count; j++)
                {
                    var container = ContainerManager.m_Containers[j];
                    if (!container.gameObject.activeInHierarchy ||
                        !ObjectIsInScreen(container.gameObject.transform.position)
                       ) continue;
                    var ws = container.GetWaterSupply();
                    if (ws != null)
                        m_GearItemsCache.Add(ws.GetComponent<GearItem>());
                }
            }

            return m_GearItemsCache.ToArray();
        }

        /// <summary>
        /// Viewport x and y between 0 and 1 mean the point projects inside the screen. Points
        /// behind the camera can project there too, so the positive dot product with the camera's
        /// forward direction is also required.
        /// </summary>
        private static bool ObjectIsInScreen(Vector3 pos)
        {
            var camera = GameUtils.MainCamera;
            var cameraTransform = camera.transform;
            var screenPoint = camera.WorldToViewportPoint(pos);
            var viewingVector = (pos - cameraTransform.position).normalized;
            var dot = Vector3.Dot(cameraTransform.forward, viewingVector);
            return dot > 0.0 &&
                   screenPoint.x >= 0.0 && screenPoint.x <= 1.0 &&
                   screenPoint.y >= 0.0 && screenPoint.y <= 1.0;
        }

        private static bool ObjectIsCloseToPlayer(Vector3 pos, float radius)
        {
            var playerPos = GameUtils.PlayerPos;
            // Compares squared distances to avoid a square root; for example, a radius of 3 is
            // tested against 9.
            return (playerPos - pos).sqrMagnitude < radius * radius;
        }

        internal static bool ObjectIsNearFire(Vector3 pos)
        {
            var fireDist = GameUtils.FireManager.GetDistanceToClosestFire(pos);
            return fireDist < m_CookingNearFireRange;
        }

        /// <summary>
        /// Every non-null item qualifies in beta builds. Otherwise, only arrows, broken arrows and
        /// ammo casings qualify. Null always returns false.
        /// </summary>
        internal static bool ItemCanGiveBack(GearItem gi)
        {
            var given = false;
            if (gi == null)
                return false;
            if (Debugger.ModIsBeta)
                given = true;
            if (gi.m_ArrowItem || GearNameCheck(gi, "GEAR_BrokenArrow"))
                given = true;
            if (gi.m_AmmoCasingItem)
                given = true;
            return given;
        }

        /// <summary>
        /// Blocks transfer of lit light sources, placed bedrolls and set snares. A pot that is
        /// cooking something has its cooked item picked up and is still blocked for this call.
        /// </summary>
        internal static bool ItemCanTransfer(GearItem gi)
        {
            var given = true;
            if (gi == null)
                given = false;
            else
            {
                if (gi.m_CookingPotItem && gi.m_CookingPotItem.IsCookingSomething())
                {
                    gi.m_CookingPotItem.PickUpCookedItem();
                    given = false;
                }

                if (gi.IsLitLightsource())
                    given = false;
                if (gi.m_Bed && gi.m_Bed.GetState() == BedRollState.Placed)
                    given = false;
                if (gi.m_SnareItem && gi.m_SnareItem.m_State == SnareState.Set)
                    given = false;
            }

            return given;
        }
    }
}
