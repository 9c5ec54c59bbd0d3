/*
 * Static helpers that change play: starting gear, shorter action timers, key-driven saving, pickup
 * and item editing, fly mode, god-mode refills, forced auroras, and messages or rolls after an
 * animal dies. Nearly every method first returns unless its Settings.options flag is on, and many
 * also stop while the game is paused, loading or asleep, or has no player object. The timer
 * methods copy the shared duration fields below into interface panels, mostly only while that
 * panel is enabled. Key actions fire on the frame a configured key is released.
 */
using MelonLoader;
using System.Collections.Generic;
using UnityEngine;

namespace CompositeModLittle {
    internal class CompositeModImp {

        /// <summary>
        /// Shared durations copied into panel fields whose names end in Seconds; one value can feed
        /// several fields, so changing it changes all of them.
        /// </summary>
        internal static float m_BreakDownTime = 0.8f;
        internal static float m_OpenCloseTime = 0.2f;
        /// <summary>
        /// Written into both aurora window probabilities; being at least 100, it also trips
        /// ForceAuroraEveryNight's early return on the next call.
        /// </summary>
        internal static int m_AuroraProbability = 101;
        internal static float m_InventoryWorkingTime = 0.8f;
        internal static float m_UsingItemTime = 0.8f;
        internal static float m_BodyHarvestTime = 1.0f;
        internal static float m_PickWaterTime = 0.2f;
        internal static float m_IceFishingHoleClearTime = 1.0f;
        internal static float m_FishingRealTimePerGameHour = 0.4f;
        /// <summary>
        /// Used only by OpenCloseInteractTimeFix, for the scene transition seconds.
        /// </summary>
        internal static float m_SceneTransitionTime = 0.4f;

        /// <summary>
        /// Builds the starting inventory in a fixed order: an optional wipe, then backpacks, then
        /// each enabled GearItemName category. Every spawned item gets full condition. Stackable
        /// first-aid and material items get 99 extra units, and stackable food gets 9 extra units
        /// plus 8000 extra calories, so one stackable food entry ends at 1 + 9 = 10 units. Ammo is
        /// spawned with a count argument of 100.
        /// </summary>
        internal static void AddItemsToPlayerInventoryBeforeGameStart() {

            // The non-short-circuit & calls IsStoryMode even when noStartGear is off. Because the
            // wipe runs before anything is added, the items added below are kept.
            if ( Settings.options.noStartGear & !GameManager.IsStoryMode() )
                GameUtils.Inventory.DestroyAllGear();

            // A count of zero or less adds no backpacks; 3 adds three, one call each.
            if ( Settings.options.numTechnicalBackpack > 0 ) {

                for ( int i = 0; i < Settings.options.numTechnicalBackpack; i++ )
                    GameUtils.PlayerManager.InstantiateItemInPlayerInventory( "GEAR_TechnicalBackpack", false );
            }

            // One shared instance supplies the name list for every category below.
            GearItemName gearItemName = GearItemName.Instance;

            if ( Settings.options.startWeaponAndAmmo ) {

                List<string> weaponList = gearItemName.GetList( GearItemType.Weapon );
                List<string> ammoList = gearItemName.GetList( GearItemType.Ammo );

                for ( int i = 0; i < weaponList.Count; i++ ) {

                    GearItem gi = GameUtils.PlayerManager.InstantiateItemInPlayerInventory( weaponList[i], 1, false );
                    gi.m_CurrentHP = gi.m_MaxHP;
                }

                for ( int i = 0; i < ammoList.Count; i++ ) {

                    GearItem gi = GameUtils.PlayerManager.InstantiateItemInPlayerInventory( ammoList[i], 100, false );
                    gi.m_CurrentHP = gi.m_MaxHP;
                }
            }

            if ( Settings.options.startTools ) {

                List<string> toolList = gearItemName.GetList( GearItemType.Tool );

                for ( int i = 0; i < toolList.Count; i++ ) {

                    GearItem gi = GameUtils.PlayerManager.InstantiateItemInPlayerInventory( toolList[i], 1, false );
                    gi.m_CurrentHP = gi.m_MaxHP;
                }
            }

            if ( Settings.options.startFirstAid ) {

                List<string> firstAidList = gearItemName.GetList( GearItemType.FirstAid );

                for ( int i = 0; i < firstAidList.Count; i++ ) {

                    GearItem gi = GameUtils.PlayerManager.InstantiateItemInPlayerInventory( firstAidList[i], 1, false );
                    gi.m_CurrentHP = gi.m_MaxHP;

                    // Only stackable entries get the extra units: 1 spawned plus 99 gives 100.
                    StackableItem stackableItem = gi.GetComponent<StackableItem>();
                    if ( stackableItem )
                        stackableItem.m_Units += 99;
                }
            }

            if ( Settings.options.startClothing ) {

                List<string> clothingList = gearItemName.GetList( GearItemType.Clothing );

                for ( int i = 0; i < clothingList.Count; i++ ) {

                    GearItem gi = GameUtils.PlayerManager.InstantiateItemInPlayerInventory( clothingList[i], 1, false );
                    gi.m_CurrentHP = gi.m_MaxHP;
                }
            }

            if ( Settings.options.startFood ) {

                List<string> foodList = gearItemName.GetList( GearItemType.Food );

                for ( int i = 0; i < foodList.Count; i++ ) {

                    GearItem gi = GameUtils.PlayerManager.InstantiateItemInPlayerInventory( foodList[i], 1, false );
                    gi.m_CurrentHP = gi.m_MaxHP;

                    StackableItem stackableItem = gi.GetComponent<StackableItem>();
                    if ( stackableItem )
                        stackableItem.m_Units += 9;

                    FoodItem foodItem = gi.GetComponent<FoodItem>();
                    if ( foodItem )
                        foodItem.m_CaloriesRemaining += 8000.0f;
                }
            }

            if ( Settings.options.startSkillBook ) {

                List<string> skillBookList = gearItemName.GetList( GearItemType.SkillBook );

                for ( int i = 0; i < skillBookList.Count; i++ ) {

                    GearItem gi = GameUtils.PlayerManager.InstantiateItemInPlayerInventory( skillBookList[i], 1, false );
                    gi.m_CurrentHP = gi.m_MaxHP;
                }
            }

            if ( Settings.options.startMaterial ) {

                List<string> materialList = gearItemName.GetList( GearItemType.Material );

                for ( int i = 0; i < materialList.Count; i++ ) {

                    GearItem gi = GameUtils.PlayerManager.InstantiateItemInPlayerInventory( materialList[i], 1, false );
                    // Units are added before condition is restored here, but the two steps set
                    // separate fields, so their order does not change the result.
                    StackableItem stackableItem = gi.GetComponent<StackableItem>();

                    if ( stackableItem )
                        stackableItem.m_Units += 99;

                    gi.m_CurrentHP = gi.m_MaxHP;
                }
            }
        }

        /// <summary>
        /// The key is read only after the guards pass, so a key release while paused or asleep is
        /// ignored.
        /// </summary>
        internal static void ShowCurrentInfoOnHUDMessage() {

            if ( !Settings.options.showPlayerInfo || GameManager.m_IsPaused || GameUtils.PlayerManager.GetControlMode() == PlayerControlMode.Sleep )
                return;

            if ( Input.GetKeyUp( Settings.options.showPlayerInfoKeyCode ) )
                Message.AddHUDMessage( CompositeModUtils.GetCurrentInfoOnHUDMessage(), 4.0f, true, true );
        }

        /// <summary>
        /// Matches region scenes and names ending in TransitionZone, TransitionZoneA or
        /// TransitionZoneB. The test is by suffix, so a name ending in TransitionZoneC is rejected.
        /// </summary>
        internal static bool SceneCanBeMapped( string sceneName ) {

            if ( RegionManager.SceneIsRegion( sceneName ) || sceneName.EndsWith( "TransitionZoneA" ) ||
                sceneName.EndsWith( "TransitionZone" ) || sceneName.EndsWith( "TransitionZoneB" ) )
                return true;
            else
                return false;
        }

        /// <summary>
        /// The else binds to the inner if. canShow therefore stays false when nothing is in hand,
        /// and it is true only for a stone, noise maker, flare, gun or bow.
        /// </summary>
        internal static bool CanShowCrosshairWhileItemInHands() {

            GearItem handItem = GameUtils.PlayerManager.m_ItemInHands;
            bool canShow = false;

            if ( handItem )
                if ( handItem.m_StoneItem || handItem.m_NoiseMakerItem || handItem.m_FlareItem
                    || handItem.m_GunItem || handItem.m_BowItem )
                    canShow = true;
                else
                    canShow = false;

            return canShow;
        }

        /// <summary>
        /// A setting of 0 means fires never burn out (positive infinity hours). A positive value
        /// such as 12 caps fires at 12 hours, and a negative value leaves the current maximum
        /// untouched.
        /// </summary>
        internal static void FireMaxTimeFix() {

            if ( Settings.options.fireMaxTime == 0 ) {

                GameUtils.FireManager.m_MaxDurationHoursOfFire = float.PositiveInfinity;
                return;
            }

            if ( Settings.options.fireMaxTime > 0 ) {

                GameUtils.FireManager.m_MaxDurationHoursOfFire = Settings.options.fireMaxTime;
            }
        }

        /// <summary>
        /// Writes one value into both the time-spent and total-seconds fields. Unlike the other
        /// timer methods, it checks neither pause nor whether the panel is enabled.
        /// </summary>
        internal static void BreakDownTimeFix() {

            if ( !Settings.options.fastBreakDown )
                return;

            InterfaceUtils.Panel_BreakDown.m_TimeSpentBreakingDown = m_BreakDownTime;
            InterfaceUtils.Panel_BreakDown.m_SecondsToBreakDown = m_BreakDownTime;
        }

        /// <summary>
        /// Acts only while the examine panel is enabled, and then gives clean, harvest, read,
        /// repair and sharpen the same duration.
        /// </summary>
        internal static void InventoryWorkingTimeFix() {

            if ( !Settings.options.fastWorking || GameManager.m_IsPaused )
                return;

            if ( !InterfaceUtils.Panel_Inventory_Examine.IsEnabled() )
                return;

            InterfaceUtils.Panel_Inventory_Examine.m_CleanTimeSeconds = m_InventoryWorkingTime;
            InterfaceUtils.Panel_Inventory_Examine.m_HarvestTimeSeconds = m_InventoryWorkingTime;
            InterfaceUtils.Panel_Inventory_Examine.m_ReadTimeSeconds = m_InventoryWorkingTime;
            InterfaceUtils.Panel_Inventory_Examine.m_RepairTimeSeconds = m_InventoryWorkingTime;
            InterfaceUtils.Panel_Inventory_Examine.m_SharpenTimeSeconds = m_InventoryWorkingTime;
        }

        /// <summary>
        /// The checks run in order and each branch returns, so an item with a water supply only
        /// gets its drink time changed. A cookable item without a FoodItem returns at the second
        /// check, so its first-aid time is never set.
        /// </summary>
        internal static void GearItemUsingTimeFix( GearItem gi ) {

            if ( !Settings.options.fastUsingItem )
                return;

            if ( gi.m_WaterSupply ) {

                gi.m_WaterSupply.m_TimeToDrinkSeconds = m_UsingItemTime;
                return;
            }

            if ( gi.m_FoodItem || gi.m_Cookable ) {

                if ( gi.m_FoodItem )
                    gi.m_FoodItem.m_TimeToEatSeconds = m_UsingItemTime;
                return;
            }

            if ( gi.m_FirstAidItem ) {

                gi.m_FirstAidItem.m_TimeToUseSeconds = m_UsingItemTime;
                return;
            }
        }

        /// <summary>
        /// Acts only while an overlay is active. It sets the container search, container open, door
        /// and scene-transition durations, plus both water-picking progress values.
        /// </summary>
        internal static void OpenCloseInteractTimeFix() {

            if ( !Settings.options.fastOpenClose || GameManager.m_IsPaused )
                return;

            if ( !InterfaceManager.s_IsOverlayActive )
                return;

            InterfaceUtils.Instance.m_ContainerSearchSeconds = m_OpenCloseTime;
            InterfaceUtils.Instance.m_ContainerOpenSeconds = m_OpenCloseTime;
            InterfaceUtils.Instance.m_DoorInteractSeconds = m_OpenCloseTime;
            InterfaceUtils.Instance.m_SceneTransitionSeconds = m_SceneTransitionTime;
            InterfaceUtils.Panel_PickWater.m_ProgressBarDurationSecondsBase = m_PickWaterTime;
            InterfaceUtils.Panel_PickWater.m_ProgressBarDurationSecondsPerLiter = m_PickWaterTime;
        }

        internal static void BodyHarvestTimeFix() {

            if ( !Settings.options.fastBodyHarvest || GameManager.m_IsPaused )
                return;

            if ( !InterfaceUtils.Panel_BodyHarvest.IsEnabled() )
                return;

            InterfaceUtils.Panel_BodyHarvest.m_HarvestTimeSeconds = m_BodyHarvestTime;
        }

        internal static void FishingHoleClearTimeFix() {

            if ( !Settings.options.fastFishing || GameManager.m_IsPaused )
                return;

            if ( !InterfaceUtils.Panel_IceFishingHoleClear.IsEnabled() )
                return;

            InterfaceUtils.Panel_IceFishingHoleClear.m_ProgressBarSeconds = m_IceFishingHoleClearTime;
        }

        /// <summary>
        /// Shares the fastFishing flag with FishingHoleClearTimeFix, but acts only while the ice
        /// fishing panel is enabled.
        /// </summary>
        internal static void FishingTimeFix() {

            if ( !Settings.options.fastFishing || GameManager.m_IsPaused )
                return;

            if ( !InterfaceUtils.Panel_IceFishing.IsEnabled() )
                return;

            InterfaceUtils.Panel_IceFishing.m_SecondsProgressBarPerHour = m_FishingRealTimePerGameHour;
        }

        /// <summary>
        /// Fly mode is allowed only from the Normal, Treated or Locked control modes, with the
        /// option on and the game unpaused. Sleep and every other mode refuse it.
        /// </summary>
        private static bool CanEnterFlyMode() {

            bool thisGameCanFly = ( GameUtils.PlayerManager.GetControlMode() == PlayerControlMode.Normal
                || GameUtils.PlayerManager.GetControlMode() == PlayerControlMode.Treated ) ||
                GameUtils.PlayerManager.GetControlMode() == PlayerControlMode.Locked;
            bool flyModeEnable = Settings.options.flyMode && !GameManager.m_IsPaused;

            return thisGameCanFly && flyModeEnable;
        }

        /// <summary>
        /// Needs clear or partly cloudy weather between hours 6 and 17 inclusive; at hour 18 this
        /// already returns false.
        /// </summary>
        internal static bool HasSunLightInGame() {

            if ( ( GameUtils.Weather.IsClear() || GameUtils.Weather.GetWeatherStage() == WeatherStage.PartlyCloudy )
                && ( GameUtils.TimeOfDay.GetHour() >= 6 && GameUtils.TimeOfDay.GetHour() < 18 ) )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Does nothing unless the player manager's god flag is set. Each call refills condition
        /// and calories to their maxima and sets freezing, thirst and fatigue to zero.
        /// </summary>
        internal static void EnterGodMode() {

            if ( GameUtils.PlayerManager.m_God ) {

                GameUtils.Condition.m_CurrentHP = GameUtils.Condition.m_MaxHP;
                GameUtils.Freezing.m_CurrentFreezing = 0.0f;
                GameUtils.Hunger.m_CurrentReserveCalories = GameUtils.Hunger.m_MaxReserveCalories;
                GameUtils.Thirst.m_CurrentThirst = 0.0f;
                GameUtils.Fatigue.m_CurrentFatigue = 0.0f;
            }
        }

        internal static void PlayerCanSaveAnyWhere() {

            if ( GameManager.m_IsPaused || GameUtils.PlayerManager.GetControlMode() == PlayerControlMode.Sleep || GameUtils.PlayerObject == null )
                return;

            if ( InterfaceManager.s_IsOverlayActive )
                return;

            if ( Input.GetKeyUp( Settings.options.fastSaveKeyCode ) )
                GameManager.SaveGameAndDisplayHUDMessage();
        }

        /// <summary>
        /// Restores full condition only for items that are inside a container and have been
        /// inspected, and then only when CompositeModUtils.ItemCanRestoreStateInContainer agrees.
        /// </summary>
        internal static void ItemRestoreStateInContainer( GearItem gi ) {

            if ( !Settings.options.itemCanRestoreState || gi == null )
                return;

            if ( !( gi.IsInsideContainer() && gi.m_BeenInspected ) )
                return;

            if ( CompositeModUtils.ItemCanRestoreStateInContainer( gi ) )
                gi.m_CurrentHP = gi.m_MaxHP;
        }

        /// <summary>
        /// Limited to items in the player's inventory;
        /// CompositeModUtils.MaybeDestroyGearItemImmediate decides whether the item is actually
        /// destroyed.
        /// </summary>
        internal static void DestroyItemInInventoryImmediate( GearItem gi ) {

            if ( !Settings.options.noTinder || gi == null )
                return;

            if ( !gi.m_InPlayerInventory )
                return;

            CompositeModUtils.MaybeDestroyGearItemImmediate( gi );
        }

        /// <summary>
        /// Handles one key per call, in the priority order add, remove, restore-all, because each
        /// branch returns. If the add and remove keys are released on the same frame, only the add
        /// runs. Water items change by 0.01 per press instead of the configured counts, and every
        /// action refreshes the inventory table and list.
        /// </summary>
        internal static void AddOrRemoveItemInPlayerInventoryControl( GearItem gi ) {

            if ( !Settings.options.itemCanAddAndDel || gi == null || GameManager.m_IsPaused )
                return;

            if ( Input.GetKeyUp( Settings.options.addItemKeyCode ) ) {

                if ( gi.m_WaterSupply )
                    CompositeModUtils.AddWaterInPlayerInventory( gi, 0.01f );
                else
                    CompositeModUtils.AddItemInPlayerInventory( gi, Settings.options.addItemNum );

                CompositeModUtils.RefreshTableAndList();
                return;
            }

            if ( Input.GetKeyUp( Settings.options.delItemKeyCode ) ) {

                if ( gi.m_WaterSupply )
                    CompositeModUtils.RemoveWaterInPlayerInventory( gi, 0.01f );
                else
                    CompositeModUtils.RemoveItemInPlayerInventory( gi, Settings.options.delItemNum );

                CompositeModUtils.RefreshTableAndList();
                return;
            }

            if ( Input.GetKeyUp( Settings.options.setItemHPMaxKeyCode ) ) {

                CompositeModUtils.ResetAllItemHPToMaxInInventory();
                CompositeModUtils.RefreshTableAndList();

                return;
            }
        }

        /// <summary>
        /// Entering needs the enter key, fly mode off and CanEnterFlyMode. While fly mode is
        /// enabled, Escape calls Exit and Space calls TeleportPlayerAndExit.
        /// </summary>
        internal static void FlyModeControl() {

            if ( Input.GetKeyUp( Settings.options.enterFlyModeKeyCode ) && !FlyMode.m_Enabled && CanEnterFlyMode() )
                FlyMode.Enter();

            if ( Input.GetKeyUp( KeyCode.Escape ) && FlyMode.m_Enabled )
                FlyMode.Exit();

            if ( Input.GetKeyUp( KeyCode.Space ) && FlyMode.m_Enabled )
                FlyMode.TeleportPlayerAndExit();
        }

        /// <summary>
        /// Returns when AuroraManager forces auroras off, or when either window probability is
        /// already 100 or more, which keeps an existing 100. Otherwise both are raised to 101.
        /// Example: early 30 and late 0 both become 101, and the next call returns at the second
        /// check.
        /// </summary>
        internal static void ForceAuroraEveryNight() {

            if ( !Settings.options.forceAuroraEveryNight || AuroraManager.m_ForceDisable )
                return;

            if ( GameUtils.Weather.m_AuroraEarlyWindowProbability >= 100 || GameUtils.Weather.m_AuroraLateWindowProbability >= 100 )
                return;

            GameUtils.Weather.m_AuroraEarlyWindowProbability = m_AuroraProbability;
            GameUtils.Weather.m_AuroraLateWindowProbability = m_AuroraProbability;
        }

        /// <summary>
        /// Later species checks overwrite earlier ones, and a wolf gets the grey-wolf string when
        /// IsTimberwolf is true. The {ai} placeholder is filled with the species string, which is
        /// also the first argument of the damage event. The snare branch uses the snare template
        /// unchanged and passes the rabbit string.
        /// </summary>
        internal static void ShowAiAfterDeadMessage( BaseAi ai, bool snare ) {

            string msg = Message.ModStr.AI_KILL;

            if ( !snare ) {

                string aiStr = Message.ModStr.AI;

                if ( ai.m_AiWolf )
                    if ( ai.IsTimberwolf() )
                        aiStr = Message.ModStr.AI_WOLF_GREY;
                    else
                        aiStr = Message.ModStr.AI_WOLF;
                if ( ai.m_AiStag )
                    aiStr = Message.ModStr.AI_STAG;
                if ( ai.m_AiRabbit )
                    aiStr = Message.ModStr.AI_RABBIT;
                if ( ai.m_AiBear )
                    aiStr = Message.ModStr.AI_BEAR;
                if ( ai.m_AiMoose )
                    aiStr = Message.ModStr.AI_MOOSE;

                msg = msg.Replace( "{ai}", aiStr );
                Message.AddDamageEventCustomMessage( aiStr, msg, 4.0f, 3.0f );
            }
            else {

                msg = Message.ModStr.AI_KILL_SNARE;
                Message.AddDamageEventCustomMessage( Message.ModStr.AI_RABBIT, msg, 4.0f, 3.0f );
            }
        }

        /// <summary>
        /// Rolls for an extra AI and gear item only after melee kills. The kill message is shown
        /// for melee or built-trap kills, always as a non-snare kill.
        /// </summary>
        internal static void SpawnObjectAfterAiDead( BaseAi ai ) {

            if ( Settings.options.getEventAfterKilling ) {

                if ( ai.m_DamageSource == DamageSource.Melee ) {

                    CompositeModUtils.RollAi( ai );
                    CompositeModUtils.RollGearItem();
                }
            }

            if ( Settings.options.showInfoAfterAiDead ) {

                if ( ai.m_DamageSource == DamageSource.Melee || ai.m_DamageSource == DamageSource.BuiltTrap ) {

                    ShowAiAfterDeadMessage( ai, false );
                    return;
                }
            }
        }

        /// <summary>
        /// Sets condition to half its maximum (a maximum of 100 gives 50) once the displayed
        /// condition is 10 or lower. It skips god mode, sleep, loading, pause and a missing player.
        /// </summary>
        internal static void MaybeRestorePlayerHP() {

            if ( !Settings.options.forceTpPlayer || GameManager.m_IsPaused || InterfaceUtils.Panel_Loading.IsLoading() || GameUtils.PlayerManager.m_God || GameUtils.PlayerObject == null )
                return;

            if ( GameUtils.PlayerManager.GetControlMode() == PlayerControlMode.Sleep )
                return;

            if ( GameUtils.Condition.GetConditionValueForInterfaceDisplay() > 10 )
                return;

            GameUtils.Condition.m_CurrentHP = GameUtils.Condition.m_MaxHP * 0.5f;
        }

        /// <summary>
        /// On release of the pickup key, each item from GetGearItemsInMainCamera that passes
        /// ItemCanTransfer goes through the pickup interaction. The count picks the message: 0
        /// shows the cannot-pick-up text and plays the error sound, while 3 fills {value} with 3.
        /// </summary>
        internal static void TransferItemsInScreen() {

            if ( GameManager.m_IsPaused || InterfaceUtils.Panel_Loading.IsLoading() || GameUtils.PlayerObject == null || GameManager.m_ActiveScene == "MainMenu" || GameUtils.MainCamera == null )
                return;

            if ( Input.GetKeyUp( Settings.options.fastPickupKeyCode ) ) {

                GearItem[] gearItems = CompositeModUtils.GetGearItemsInMainCamera( false );
                int num = 0;

                for ( int i = 0; i < gearItems.Length; i++ ) {

                    GearItem gi = gearItems[i];

                    if ( CompositeModUtils.ItemCanTransfer( gi ) ) {

                        num += 1;
                        GameUtils.PlayerManager.ProcessPickupItemInteraction( gi, false, true );
                    }
                }

                if ( num == 0 ) {

                    Message.AddHUDMessage( Message.ModStr.CANT_PICK_UP, 2.0f, false, false );
                    GameAudioManager.PlayGUIError();

                    return;
                }

                if ( num > 0 ) {

                    string msg = Message.ModStr.CAN_PICK_UP;

                    msg = msg.Replace( "{value}", num.ToString() );
                    Message.AddHUDMessage( msg, 2.0f, false, false );

                    if ( Debugger.ModIsBeta )
                        Debugger.Log( msg );
                }
            }
        }

        /// <summary>
        /// Follows the same flow as TransferItemsInScreen, but over every gear item in the current
        /// scene, filtered by ItemCanGiveBack and without the camera check. The success message
        /// also fills {scenename} with the display name of the active scene.
        /// </summary>
        internal static void GiveBackItemsInCurrentSceneByPlayer() {

            if ( GameManager.m_IsPaused || InterfaceUtils.Panel_Loading.IsLoading() || GameUtils.PlayerObject == null || GameManager.m_ActiveScene == "MainMenu" )
                return;

            if ( Input.GetKeyUp( Settings.options.fastGiveBackKeyCode ) ) {

                GearItem[] gearItems = CompositeModUtils.GetGearItemsInCurrentScene( false );
                int num = 0;

                for ( int i = 0; i < gearItems.Length; i++ ) {

                    GearItem gi = gearItems[i];

                    if ( CompositeModUtils.ItemCanGiveBack( gi ) ) {

                        num += 1;
                        GameUtils.PlayerManager.ProcessPickupItemInteraction( gi, false, true );
                    }
                }

                if ( num == 0 ) {

                    Message.AddHUDMessage( Message.ModStr.CANT_FIND_ITEM, 2.0f, false, false );
                    GameAudioManager.PlayGUIError();

                    return;
                }

                if ( num > 0 ) {

                    string msg = Message.ModStr.CAN_FIND_ITEM;

                    msg = msg.Replace( "{scenename}", InterfaceManager.GetNameForScene( UnityEngine.SceneManagement.SceneManager.GetActiveScene().name ) );
                    msg = msg.Replace( "{value}", num.ToString() );
                    Message.AddHUDMessage( msg, 2.0f, false, false );

                    if ( Debugger.ModIsBeta )
                        Debugger.Log( msg );
                }
            }
        }

        /// <summary>
        /// The item must be raw meat near a fire. Its do-not-cook-when-dropped flag is cleared, and
        /// a dummy pot is spawned at the player's feet and moved to the item's position and
        /// rotation. The pot's warm-up-only flag is cleared, the pot is attached to the closest
        /// fire, and cooking starts on the item. A pot that fails to spawn or lacks a
        /// CookingPotItem ends the method.
        /// </summary>
        internal static void MaybeStartCookingNearbyFire( GearItem gi ) {

            if ( !Settings.options.autoCookRawMeat )
                return;

            if ( !CompositeModUtils.ObjectIsNearFire( gi.transform.position ) )
                return;

            if ( gi.m_FoodItem == null || !gi.m_FoodItem.m_IsRawMeat )
                return;

            if ( gi.m_Cookable && gi.m_Cookable.m_DoNotCookWhenDropped )
                gi.m_Cookable.m_DoNotCookWhenDropped = false;

            // The closest fire is found from the item's position, not the player's.
            Fire closestFire = GameUtils.FireManager.GetClosestFire( gi.transform.position );
            GearItem cookingPot = GameUtils.PlayerManager.InstantiateItemAtPlayersFeet( "GEAR_CookingPotDummy", 1 );

            if ( cookingPot == null || cookingPot.m_CookingPotItem == null )
                return;

            if ( cookingPot.m_CookingPotItem.m_CanOnlyWarmUpFood )
                cookingPot.m_CookingPotItem.m_CanOnlyWarmUpFood = false;

            cookingPot.transform.position = gi.transform.position;
            cookingPot.transform.rotation = gi.transform.rotation;
            cookingPot.m_CookingPotItem.AttachToFire( closestFire, null );
            cookingPot.m_CookingPotItem.StartCooking( gi );
        }

        internal static void Initialization() {

            GearItemName.Instance.Init();

            if ( Debugger.ModFileCheck( "ModSettings.dll", "1.8.1.0", Debugger.ModFileType.Dependence ) ) {

                try {

                    Settings.Init();
                    Debugger.Log( "MOD设置初始化完成！" );
                }
                catch ( System.Exception e ) {

                    Debugger.Error( "MOD设置初始化失败！原因：\n" + ( e?.Message ?? Message.ModStr.UNDEFINED ) );
                }
            }
        }
    }
}
