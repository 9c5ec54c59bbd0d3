/*
 * Uses Harmony to hook game methods so that each behaviour follows a value read from
 * Settings.options at the moment the hook runs. Prefixes rewrite incoming arguments, or set
 * __result and return false to replace the original method; postfixes adjust the returned value or
 * instance fields after the original has run. Numeric options act as divisors, multipliers or
 * percentage offsets, and boolean options switch a behaviour off or force a fixed answer. Many
 * patches leave the game's own result as it was when their option sits at its neutral value.
 * Several patches only forward a per-frame or per-interaction hook to CompositeModImp, which holds
 * the shared timing value m_UsingItemTime and the larger features; the patch classes keep no state
 * of their own.
 */
using System;
using HarmonyLib;
using Il2Cpp;
using UnityEngine;
#pragma warning disable CS8600, CS8601, CS8602, CS8604, CS8618, CS0642 // 禁用相关警告以避免不必要的警告
namespace CompositeModLittle {
	/// <summary>
	/// Each nested class is a Harmony patch described by its attribute, and nothing in this class
	/// calls them directly. Each one reads Settings.options on every call, so a changed option
	/// takes effect the next time the hooked method runs.
	/// </summary>
	internal static class CompositeModPatches {
		#region Start: 物品、容器相关
		[HarmonyPatch(typeof(GearItem), nameof(GearItem.GetItemWeightKG))]
		static class CML_GearItem_GetItemWeightKG_Patch {
			/// <summary>
			/// Divides the weight the game computed by the setting: with itemWeight 2, a 10 kg item
			/// reports 5 kg. A setting of 0 forces weight to 0 rather than dividing by zero, which
			/// for a float would give infinity.
			/// </summary>
			static void Postfix(ref float __result) {
				if (Settings.options.itemWeight == 0) {
					__result = 0; return;
				}
				__result = __result / Settings.options.itemWeight;
			}
		}
		[HarmonyPatch(typeof(KeroseneLampItem), nameof(KeroseneLampItem.ReduceFuel), new Type[] { typeof(float) })]
		static class CML_KeroseneLampItem_ReduceFuel_Patch {
			// Shrinks the hours deducted from the lamp's fuel, e.g. fuelHoursBurned 4 turns 1
			// burned hour into 0.25; a setting of 0 stops fuel use entirely instead of dividing by
			// zero.
			static void Prefix(ref float hoursBurned) {
				if (Settings.options.fuelHoursBurned == 0) {
					hoursBurned = 0; return;
				}
				hoursBurned = hoursBurned / Settings.options.fuelHoursBurned;
			}
		}
		[HarmonyPatch(typeof(Panel_FeedFire), nameof(Panel_FeedFire.OnFeedFire))]
		static class CML_Panel_FeedFire_OnFeedFire_Patch {
			/// <summary>
			/// Runs before the feed-fire action so CompositeModImp can adjust fire timing before
			/// the game processes the added fuel.
			/// </summary>
			static void Prefix() => CompositeModImp.FireMaxTimeFix();
		}
		[HarmonyPatch(typeof(FuelSourceItem), nameof(FuelSourceItem.GetModifiedBurnDurationHours))]
		static class CML_FuelSourceItem_GetModifiedBurnDurationHours_Patch {
			static bool Prefix(FuelSourceItem __instance, ref float normalizedCondition, ref float __result) {
				// At the neutral multiplier of 1 the original method runs untouched; any other
				// value replaces it outright by returning false.
				if (Settings.options.fireBurnDurationHours == 1) return true;
				// Recomputes the burn time from the same inputs, scaled by the setting: 2 h base,
				// skill scale 1, condition 0.5 and multiplier 3 give 3 h.
				__result = __instance.m_BurnDurationHours * GameUtils.SkillFireStarting.GetDurationScale() * normalizedCondition * Settings.options.fireBurnDurationHours;
				// Keeps the doubling under ThreeDaysOfNight, because skipping the original would
				// otherwise drop it: the 3 h example becomes 6 h.
				if (ThreeDaysOfNight.IsActive()) {
					__result *= 2f;
				}
				return false;
			}
		}
		[HarmonyPatch(typeof(GearItem), nameof(GearItem.Degrade), new Type[] { typeof(float) })]
		static class CML_GearItem_Degrade_Patch {
			// Divides incoming wear so items decay slower, e.g. itemHP 5 turns 10 HP of damage
			// into 2; a setting of 0 makes items take no wear at all.
			static void Prefix(ref float hp) {
				if (Settings.options.itemHP == 0) {
					hp = 0; return;
				}
				hp = hp / Settings.options.itemHP;
			}
		}
		[HarmonyPatch(typeof(Cookable), nameof(Cookable.MaybeStartWarmingUpDueToNearbyFire))]
		static class CML_Cookable_MaybeStartWarmingUpDueToNearbyFire_Patch {
			static void Prefix(Cookable __instance) {
				// Only cookables that also carry a GearItem component are forwarded; the Unity
				// bool conversion skips missing or destroyed components.
				var gi = __instance.GetComponent<GearItem>();
				if (gi) CompositeModImp.MaybeStartCookingNearbyFire(gi);
			}
		}
		[HarmonyPatch(typeof(RockCacheManager), nameof(RockCacheManager.Start))]
		static class CML_RockCacheManager_Start_Patch {
			static void Postfix(RockCacheManager __instance) {
				// Adds to the game's per-region limit after Start has set it, so 3 on top of a
				// base of 2 allows 5 caches; zero or negative settings change nothing.
				if (Settings.options.maxRockCachesPerRegion > 0) __instance.m_MaxRockCachesPerRegion += Settings.options.maxRockCachesPerRegion;
			}
		}
		#endregion
		#region Start: 玩家角色相关
		[HarmonyPatch(typeof(BaseAi), nameof(BaseAi.ApplyDamage), new Type[] { typeof(float), typeof(float), typeof(DamageSource), typeof(string) })]
		static class CML_BaseAi_ApplyDamage_Patch {
			static void Prefix(BaseAi __instance, ref float damage, ref DamageSource damageSource) {
				// Values of 1 or below leave damage alone. Damage is only multiplied for a living
				// target and only when the player is the source, so 10 damage at playerDamage 3
				// becomes 30.
				if (Settings.options.playerDamage > 1) {
					if (__instance.GetAiMode() == AiMode.Dead) return;
					if (damageSource != DamageSource.Player) return;
					damage *= Settings.options.playerDamage;
				}
			}
		}
		[HarmonyPatch(typeof(Breath), nameof(Breath.Update))]
		static class CML_Breath_Update_Patch {
			static void Postfix(Breath __instance) {
				// Runs after every Breath update, so any breath effect the game starts in that
				// frame is stopped again at once.
				if (Settings.options.stopBreathEffect) __instance.StopBreathEffectImmediate();
			}
		}
		[HarmonyPatch(typeof(Fatigue), nameof(Fatigue.UpdateHeavyBreathing))]
		static class CML_Fatigue_UpdateHeavyBreathing_Patch {
			static bool Prefix() {
				// Returning false skips the game's heavy-breathing update altogether while the
				// option is on.
				if (Settings.options.stopBreathEffect) return false;
				return true;
			}
		}
		[HarmonyPatch(typeof(Inventory), nameof(Inventory.GetCurrentTotalScentIntensity))]
		static class CML_Inventory_GetCurrentTotalScentIntensity_Patch {
			static void Postfix(ref float __result) {
				// The total scent the inventory gives off is divided by playerScent, e.g. 60 at
				// playerScent 3 becomes 20; 0 removes the scent entirely instead of dividing by
				// zero.
				if (Settings.options.playerScent == 0) {
					__result = 0; return;
				}
				__result = __result / Settings.options.playerScent;
			}
		}
		[HarmonyPatch(typeof(ScentRanges), nameof(ScentRanges.GetScentRange))]
		static class CML_ScentRanges_GetScentRange_Patch {
			/// <summary>
			/// Applies the same divisor to scent range so detection distance shrinks in step with
			/// the intensity patched above.
			/// </summary>
			static void Postfix(ref float __result) {
				if (Settings.options.playerScent == 0) {
					__result = 0; return;
				}
				__result /= Settings.options.playerScent;
			}
		}
		[HarmonyPatch(typeof(Panel_HUD.ScentIndicator), nameof(Panel_HUD.ScentIndicator.GetIndicatorValue))]
		static class CML_Panel_HUD_ScentIndicator_GetIndicatorValue_Patch {
			/// <summary>
			/// Scales the value fed to the HUD scent meter so the indicator matches the reduced
			/// scent the other two patches produce.
			/// </summary>
			static void Prefix(ref float scent) {
				if (Settings.options.playerScent == 0) {
					scent = 0; return;
				}
				scent = scent / Settings.options.playerScent;
			}
		}
		[HarmonyPatch(typeof(Panel_Map), nameof(Panel_Map.DoNearbyDetailsCheck), new Type[] { typeof(float), typeof(bool), typeof(bool), typeof(Vector3), typeof(bool) })]
		static class CML_Panel_Map_DoNearbyDetailsCheck_Patch {
			static void Prefix(ref float radius) {
				if (Settings.options.unlockMapRadius) {
					// Widens the radius used to find nearby map details to a fixed 5000 while the
					// option is on, whatever radius the caller passed.
					radius = 5000;
				}
			}
		}
		[HarmonyPatch(typeof(Panel_Map), nameof(Panel_Map.ResetToNormal))]
		static class CML_Panel_Map_ResetToNormal_Patch {
			static void Prefix(Panel_Map __instance, ref Panel_Map.ResetOpts opts) {
				// When the region overview map is showing, the player's own position is not the
				// view to center on, so the patch stops.
				var is_region_map = __instance.m_WorldMapObject.m_RegionMapObject.activeInHierarchy;
				// Nothing is changed if the option is off, indoors, in story mode, or while the
				// map panel is not enabled.
				if (!Settings.options.showPlayerPos || is_region_map || GameUtils.Weather.IsIndoorScene() || GameManager.IsStoryMode() || !InterfaceUtils.Panel_Map.IsEnabled()) return;
				// Requests centering only when the current scene can be mapped and the map being
				// viewed is the player's own region; the flag is OR-ed in, so other reset options
				// the caller set are kept.
				if (CompositeModImp.SceneCanBeMapped(__instance.GetMapNameOfCurrentScene()) && __instance.GetIndexOfCurrentScene() == __instance.m_RegionSelectedIndex) opts |= Panel_Map.ResetOpts.Center;
			}
			static void Postfix(Panel_Map __instance, ref Panel_Map.ResetOpts opts) {
				// Same bail-out conditions as the prefix, except the option itself: the icon
				// colour must still be restored after the option is turned off.
				if (__instance.m_WorldMapObject.m_RegionMapObject.activeInHierarchy || GameUtils.Weather.IsIndoorScene() || GameManager.IsStoryMode() || !InterfaceUtils.Panel_Map.IsEnabled()) return;
				var sprite = __instance.m_PlayerIcon.gameObject.GetComponent<UISprite>();
				bool isActive = __instance.m_PlayerIcon.gameObject.activeInHierarchy;
				if (Settings.options.showPlayerPos) {
					if (opts.HasFlag(Panel_Map.ResetOpts.Center) && __instance.GetIndexOfCurrentScene() == __instance.m_RegionSelectedIndex) {
						// Moves the map contents opposite to the player icon so the icon lands in
						// the middle; an icon at (100, -40) unzoomed shifts the map to (-100, 40),
						// and when zoomed the offset is multiplied by m_ZoomedInSize.
						__instance.m_MapElementsTransform.localPosition = -((!__instance.m_IsZoomed) ? 1f : __instance.m_ZoomedInSize) * __instance.m_PlayerIcon.localPosition;
					}
					// Tints the visible player icon yellow; the colour check avoids rewriting it
					// every reset.
					if (isActive && sprite != null && sprite.color != Color.yellow) {
						sprite.color = Color.yellow;
					}
				} else {
					// Yellow marks an icon this patch tinted, so only that colour is restored to
					// white, and only while the icon is hidden.
					if (!isActive && sprite != null && sprite.color == Color.yellow) sprite.color = Color.white;
				}
			}
		}
		[HarmonyPatch(typeof(Panel_Map), nameof(Panel_Map.RefreshLastUpdateTimeLabel))]
		static class CML_Panel_Map_RefreshLastUpdateTimeLabel_Patch {
			static void Postfix(Panel_Map __instance) {
				if (!Settings.options.showPlayerXYZPos || !InterfaceUtils.Panel_Map.IsEnabled()) return;
				__instance.m_LastUpdatedLabel.text += Message.GetPlayerPositionString();
			}
		}
		[HarmonyPatch(typeof(HUDManager), nameof(HUDManager.ShouldHideCrossHairs))]
		static class CML_HUDManager_ShouldHideCrossHairs_Patch {
			/// <summary>
			/// While zooming with the option on, the original check is skipped and crosshairs are
			/// reported as not hidden; otherwise the game decides.
			/// </summary>
			static bool Prefix(ref bool __result) {
				if (Settings.options.showCrosshair && GameUtils.PlayerManager.PlayerIsZooming()) {
					__result = false;
					return false;
				}
				return true;
			}
		}
		[HarmonyPatch(typeof(HUDManager), nameof(HUDManager.UpdateCrosshair))]
		static class CML_HUDManager_UpdateCrosshair_Patch {
			static void Postfix() {
				// Runs after the game's own crosshair update, so the alpha and colour set here are
				// the ones left for that frame.
				if (GameManager.m_IsPaused) return;
				// With item placement allowed, holding a kerosene lamp in normal control mode with
				// nothing interactive under the crosshair hides the crosshair by zeroing its
				// alpha.
				if (Settings.options.allowPlaceItem &&
					GameUtils.PlayerManager.GetControlMode() == PlayerControlMode.Normal &&
					GameUtils.PlayerManager.m_ItemInHands &&
					GameUtils.PlayerManager.m_ItemInHands.m_KeroseneLampItem &&
					!GameUtils.PlayerManager.m_InteractiveObjectNearCrosshair) {
					InterfaceUtils.Panel_HUD.m_Sprite_Crosshair.alpha = 0f;
				}
				if (Settings.options.showCrosshair) {
					// A red, fully opaque crosshair shows while zooming or when CompositeModImp
					// allows it with the held item; this runs after the hiding step above, so it
					// overrides it.
					if (GameUtils.PlayerManager.PlayerIsZooming() || CompositeModImp.CanShowCrosshairWhileItemInHands()) {
						InterfaceUtils.Panel_HUD.m_Sprite_Crosshair.alpha = 1f;
						InterfaceUtils.Panel_HUD.m_Sprite_Crosshair.color = Color.red;
					} else if (InterfaceUtils.Panel_HUD.m_Sprite_Crosshair.color == Color.red) {
						InterfaceUtils.Panel_HUD.m_Sprite_Crosshair.color = Color.white;
					}
				}
				// Once the option is turned off, a crosshair still left red from an earlier frame
				// is reset to white.
				if (!Settings.options.showCrosshair && InterfaceUtils.Panel_HUD.m_Sprite_Crosshair.color == Color.red) {
					InterfaceUtils.Panel_HUD.m_Sprite_Crosshair.color = Color.white;
				}
			}
		}
		[HarmonyPatch(typeof(Panel_Crafting), nameof(Panel_Crafting.CanCraftSelectedBlueprint))]
		static class CML_Panel_Crafting_CanCraftSelectedBlueprint_Patch {
			static bool Prefix(ref bool __result) {
				// Skips the game's check and reports that the selected blueprint can be crafted in
				// any location while the option is on.
				if (Settings.options.canCraftAnyWhere) {
					__result = true;
					return false;
				}
				return true;
			}
		}
		[HarmonyPatch(typeof(ClothingItem), nameof(ClothingItem.Dry))]
		static class CML_ClothingItem_Dry_Patch {
			static void Prefix(ref float amountToDry) {
				// Only values above 1 apply; drying per call is multiplied, e.g. 0.1 at speed 3
				// becomes 0.3.
				if (Settings.options.clothingDrySpeed > 1) amountToDry *= Settings.options.clothingDrySpeed;
			}
		}
		[HarmonyPatch(typeof(EvolveItem), nameof(EvolveItem.Update))]
		static class CML_EvolveItem_Update_Patch {
			static void Postfix(EvolveItem __instance) {
				// Skips paused frames and items that may not evolve; with canEvolveAnyWhere on,
				// CanEvolve is itself forced true by the next patch.
				if (GameManager.m_IsPaused || !__instance.CanEvolve()) return;
				// Adds (evolvingTime - 1) extra frames' worth of game hours on top of the game's
				// own progress, so evolvingTime 3 makes items evolve about three times as fast;
				// the check stops additions once the needed days × 24 hours are reached.
				if (Settings.options.evolvingTime > 1 && __instance.m_TimeSpentEvolvingGameHours < __instance.m_TimeToEvolveGameDays * 24f)
					__instance.m_TimeSpentEvolvingGameHours += GameUtils.TimeOfDay.GetTODHours(GameUtils.DeltaTime * (Settings.options.evolvingTime - 1));
			}
		}
		[HarmonyPatch(typeof(EvolveItem), nameof(EvolveItem.CanEvolve))]
		static class CML_EvolveItem_CanEvolve_Patch {
			static bool Prefix(ref bool __result) {
				// Forces CanEvolve to true so items evolve regardless of the conditions the
				// original method checks.
				if (Settings.options.canEvolveAnyWhere) {
					__result = true;
					return false;
				}
				return true;
			}
		}
		[HarmonyPatch(typeof(SafeCracking), nameof(SafeCracking.EnableSafeCrackingInterface))]
		static class CML_SafeCracking_EnableSafeCrackingInterface_Patch {
			static void Postfix(SafeCracking __instance) {
				// Runs once the safe-cracking interface is opened and unlocks the safe straight
				// away.
				if (Settings.options.unlockSafeCraking) __instance.UnlockSafe();
			}
		}
		[HarmonyPatch(typeof(FlashlightItem), nameof(FlashlightItem.DoRecharge))]
		static class CML_FlashlightItem_DoRecharge_Patch {
			static void Postfix(FlashlightItem __instance) {
				// The flashlight patches act only while betterFlashlight is on and the light is in
				// the player's inventory.
				if (!Settings.options.betterFlashlight || !__instance.m_GearItem.m_InPlayerInventory) return;
				// After a recharge the charge is raised to the full value of 1 if it is still
				// below it.
				if (__instance.m_CurrentBatteryCharge < 1f) __instance.m_CurrentBatteryCharge = 1;
			}
		}
		[HarmonyPatch(typeof(FlashlightItem), nameof(FlashlightItem.IsLit))]
		static class CML_FlashlightItem_IsLit_Patch {
			static bool Prefix(FlashlightItem __instance, ref bool __result) {
				if (Settings.options.betterFlashlight) {
					// IsLit is reduced to whether the light is switched on, leaving out whatever
					// else the original method checks.
					__result = __instance.IsOn();
					return false;
				}
				return true;
			}
		}
		[HarmonyPatch(typeof(FlashlightItem), nameof(FlashlightItem.GetNormalizedCharge))]
		static class CML_FlashlightItem_GetNormalizedCharge_Patch {
			static bool Prefix(FlashlightItem __instance, ref float __result) {
				if (Settings.options.betterFlashlight && __instance.m_GearItem.m_InPlayerInventory) {
					// Reports a full normalized charge for the carried flashlight without running
					// the original.
					__result = 1f;
					return false;
				}
				return true;
			}
		}
		[HarmonyPatch(typeof(FlashlightItem), nameof(FlashlightItem.Update))]
		static class CML_FlashlightItem_Update_Patch {
			static void Postfix(FlashlightItem __instance) {
				if (!Settings.options.betterFlashlight || !__instance.m_GearItem.m_InPlayerInventory) return;
				// Resets the charge to full after each update, so any drain applied during that
				// update is undone.
				__instance.m_CurrentBatteryCharge = 1;
			}
		}
		[HarmonyPatch(typeof(Panel_FireStart), nameof(Panel_FireStart.HasDirectSunlight))]
		static class CML_Panel_FireStart_HasDirectSunlight_Patch {
			static bool Prefix(ref bool __result) {
				// Only while the fire-start panel is open does CompositeModImp decide whether
				// there is sunlight for the lens; elsewhere the game's own check runs.
				if (Settings.options.betterMagnifyingLens && InterfaceUtils.Panel_FireStart.IsEnabled()) {
					__result = CompositeModImp.HasSunLightInGame();
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// 阻止烹饪的食物烧坏
		/// </summary>
		[HarmonyPatch(typeof(CookingPotItem), nameof(CookingPotItem.UpdateCookingTimeAndState))]
		static class CML_CookingPotItem_UpdateCookingTimeAndState_Patch {
			static void Prefix(ref float readyTimeMinutes) {
				// An infinite ready time means the cooking timer never reaches the point at which
				// the food burns.
				if (Settings.options.noCookingRuined) readyTimeMinutes = float.PositiveInfinity;
			}
		}
		[HarmonyPatch(typeof(Wind), nameof(Wind.TooWindyForPlayerAction))]
		static class CML_Wind_TooWindyForPlayerAction_Patch {
			static bool Prefix(ref bool __result) {
				// Forces the wind check to report that it is never too windy to act.
				if (Settings.options.noWindyForPlayerAction) {
					__result = false;
					return false;
				}
				return true;
			}
		}
		[HarmonyPatch(typeof(PlayerMovement), nameof(PlayerMovement.GetWindMovementMultiplier))]
		static class CML_PlayerMovement_GetWindMovementMultiplier_Patch {
			static void Postfix(ref float __result) {
				// Speeds of 1 or below leave movement alone.
				if (Settings.options.playerMoveSpeed > 1f) {
					// Rounds the multiplier to one decimal place, e.g. 1.46 → 14.6 → 15 → 1.5,
					// before scaling the wind movement multiplier by it.
					float factor = Mathf.Round(Settings.options.playerMoveSpeed * 10f) / 10f;
					__result *= factor;
				}
			}
		}
		/// <summary>
		/// 玩家爬绳的速度
		/// </summary>
		[HarmonyPatch(typeof(PlayerClimbRope), nameof(PlayerClimbRope.SetClimbSpeed))]
		static class CML_PlayerClimbRope_SetClimbSpeed_Patch {
			static void Postfix(PlayerClimbRope __instance) {
				if (Settings.options.playerClimbSpeed > 1f) {
					var factor = Mathf.Round(Settings.options.playerClimbSpeed * 10f) / 10f;
					// Only the four climbing states are sped up, using the same one-decimal
					// rounding as walking; any other state keeps the speed SetClimbSpeed chose.
					switch (__instance.m_ClimbingState) {
						case ClimbingState.ClimbingUp:
						case ClimbingState.ClimbingUpDamaged:
						case ClimbingState.ClimbingDown:
						case ClimbingState.ClimbingDownDamaged:
							__instance.m_ClimbSpeed *= factor;
							break;
					}
				}
			}
		}
		[HarmonyPatch(typeof(SkillsManager), nameof(SkillsManager.IncrementPointsAndNotify), new Type[] { typeof(SkillType), typeof(int), typeof(SkillsManager.PointAssignmentMode) })]
		static class CML_SkillsManager_IncrementPointsAndNotify_Patch {
			static void Prefix(ref int numPoints) {
				// Multiplies each skill point award, e.g. 1 point at playerSkillPoints 4 becomes
				// 4; values of 1 or below change nothing.
				if (Settings.options.playerSkillPoints > 1)
					numPoints *= Settings.options.playerSkillPoints;
			}
		}
		[HarmonyPatch(typeof(PlayerManager), nameof(PlayerManager.GetInteractiveObjectUnderCrosshairs), new Type[] { typeof(float) })]
		static class CML_PlayerManager_GetInteractiveObjectUnderCrosshairs_Patch {
			static void Prefix(ref float maxRange) {
				// Extends the range used to find the object under the crosshair, e.g. 3 m at a
				// setting of 2 becomes 6 m.
				if (Settings.options.playerMaxPickupRange > 1)
					maxRange *= Settings.options.playerMaxPickupRange;
			}
		}
		[HarmonyPatch(typeof(EmergencyStim), nameof(EmergencyStim.GetEmergencyStimActive))]
		static class CML_EmergencyStim_GetEmergencyStimActive_Patch {
			static bool Prefix(ref bool __result) {
				// Reports an emergency stim as active while the option is on.
				if (Settings.options.stimInject) {
					__result = true;
					return false;
				}
				return true;
			}
		}
		#endregion
		#region Start: 冰面相关
		[HarmonyPatch(typeof(IceCrackingTrigger), nameof(IceCrackingTrigger.OnTriggerEnter))]
		static class CML_IceCrackingTrigger_OnTriggerEnter_Patch {
			static bool Prefix() {
				// Returning false skips the original trigger handler, so stepping onto cracking
				// ice does nothing.
				if (Settings.options.noIceCracking) return false;
				return true;
			}
		}
		[HarmonyPatch(typeof(IceCrackingWarningTrigger), nameof(IceCrackingWarningTrigger.OnTriggerEnter))]
		static class CML_IceCrackingWarningTrigger_OnTriggerEnter_Patch {
			static bool Prefix() {
				// Also suppresses the warning trigger, so the player gets no cracking-ice alert.
				if (Settings.options.noIceCracking) return false;
				return true;
			}
		}
		[HarmonyPatch(typeof(IceCrackingManager), nameof(IceCrackingManager.UpdateHUDWarning))]
		static class CML_IceCrackingManager_UpdateHUDWarning_Patch {
			static bool Prefix() {
				// Stops the manager from updating its ice warning on the HUD.
				if (Settings.options.noIceCracking) return false;
				return true;
			}
		}
		#endregion
		#region Start: 钓鱼相关
		[HarmonyPatch(typeof(Panel_IceFishing), nameof(Panel_IceFishing.OnFish))]
		static class CML_Panel_IceFishing_OnFish_Patch {
			/// <summary>
			/// 钓鱼时间加速修复
			/// </summary>
			static void Prefix() => CompositeModImp.FishingTimeFix();
		}
		[HarmonyPatch(typeof(Panel_IceFishingHoleClear), nameof(Panel_IceFishingHoleClear.UseTool))]
		static class CML_Panel_IceFishingHoleClear_UseTool_Patch {
			/// <summary>
			/// 钓鱼打窟窿时间修复
			/// </summary>
			static void Prefix(Panel_IceFishingHoleClear __instance, ref GearItem gi) {
				// Nothing is done without a tool; with a gamepad active, the time change waits
				// until the continue input is pressed on this panel.
				if (gi == null || (Utils.IsGamepadActive() && !InputManager.GetContinuePressed(__instance)))
					return;
				// Lets CompositeModImp change the hole-clearing time before the original UseTool
				// runs with it.
				CompositeModImp.FishingHoleClearTimeFix();
			}
		}
		#endregion
		#region Start: 通用功能开关
		/// <summary>
		/// 禁止窒息
		/// </summary>
		[HarmonyPatch(typeof(Suffocating), nameof(Suffocating.Update))]
		static class CML_Suffocating_Update_Patch {
			static void Postfix(Suffocating __instance) {
				// The check happens after the game's own update, so suffocation raised in the same
				// frame is cleared at once.
				if (!Settings.options.noSuffocation || GameManager.m_IsPaused) return;
				// Forces suffocation to stop whenever there is a risk of it or it is already
				// happening.
				if (__instance.HasSuffocatingRisk() || __instance.IsSuffocating())
					__instance.ForceStopSuffocating(true);
			}
		}
		[HarmonyPatch(typeof(Harvestable), nameof(Harvestable.DoHarvest))]
		static class CML_Harvestable_DoHarvest_Patch {
			static void Prefix(Harvestable __instance) {
				// Divides the harvest duration stored on this object by ten just before
				// harvesting, e.g. 30 s becomes 3 s.
				if (Settings.options.fastHarvest) __instance.m_SecondsToHarvest /= 10;
			}
		}
		[HarmonyPatch(typeof(BreakDown), nameof(BreakDown.ProcessInteraction))]
		static class CML_BreakDown_ProcessInteraction_Patch {
			/// <summary>
			/// Runs after the break-down interaction starts so CompositeModImp can change its
			/// timing.
			/// </summary>
			static void Postfix() => CompositeModImp.BreakDownTimeFix();
		}
		[HarmonyPatch(typeof(FireManager), nameof(FireManager.PlayerCalculateFireStartTime))]
		static class CML_FireManager_PlayerCalculateFireStartTime_Patch {
			static void Prefix(FireManager __instance, ref FireStarterItem starter) {
				if (Settings.options.fastStartFire) {
					// Sets dry and wet start times to 1 s and tinder ignition to 0.1 s on the
					// objects passed in, before the game computes the start time from them.
					__instance.m_StartFireTimeSeconds = 1f;
					__instance.m_StartFireTimeSecondsWet = 1f;
					starter.m_SecondsToIgniteTinder = 0.1f;
				}
			}
		}
		/// <summary>
		/// 玩家无视天黑影响
		/// </summary>
		[HarmonyPatch(typeof(Weather), nameof(Weather.IsTooDarkForAction))]
		static class CML_Weather_IsTooDarkForAction_Patch {
			static bool Prefix(ref bool __result) {
				// Forces the darkness check to report that it is never too dark to act.
				if (Settings.options.noDarkForAction) {
					__result = false;
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// 调整当前气温
		/// </summary>
		[HarmonyPatch(typeof(Weather), nameof(Weather.CalculateCurrentTemperature))]
		static class CML_Weather_CalculateCurrentTemperature_Patch {
			static void Postfix(Weather __instance) {
				// Adds the setting as a fixed offset to the freshly calculated temperature, e.g.
				// -10 plus 5 gives -5; a setting of 0 leaves it as it was.
				if (Settings.options.unistormTemperature != 0) __instance.m_CurrentTemperature += Settings.options.unistormTemperature;
			}
		}
		/// <summary>
		/// 一键将物品丢到容器里去
		/// </summary>
		[HarmonyPatch(typeof(Panel_Inventory), nameof(Panel_Inventory.Update))]
		static class CML_Panel_Inventory_Update_Patch {
			static void Postfix(Panel_Inventory __instance) {
				// Runs every frame the inventory panel is open and unpaused, handing the selected
				// item to CompositeModImp's transfer handling.
				if (GameManager.m_IsPaused || !InterfaceUtils.Panel_Inventory.IsEnabled()) return;
				if (__instance.GetCurrentlySelectedGearItem())
					CompositeModImp.AddOrRemoveItemInPlayerInventoryControl(__instance.GetCurrentlySelectedGearItem());
			}
		}
		/// <summary>
		/// 一键将物品丢到容器里去
		/// </summary>
		[HarmonyPatch(typeof(Panel_Container), nameof(Panel_Container.Update))]
		static class CML_Panel_Container_Update_Patch {
			static void Postfix(Panel_Container __instance) {
				if (GameManager.m_IsPaused || !InterfaceUtils.Panel_Container.IsEnabled()) return;
				if (__instance.GetCurrentlySelectedGearItem()) {
					// Nothing is handed on when the inventory side shows no items, or when the
					// selection is on the container side.
					if (__instance.m_InventoryNumItemsDisplayed <= 0) return;
					if (__instance.m_SelectedTable == SelectedTableEnum.PlayerInventory)
						CompositeModImp.AddOrRemoveItemInPlayerInventoryControl(__instance.GetCurrentlySelectedGearItem());
				}
			}
		}
		/// <summary>
		/// 物品检视工作状态时间加速修复
		/// </summary>
		[HarmonyPatch(typeof(Panel_Inventory_Examine), nameof(Panel_Inventory_Examine.Update))]
		static class CML_Panel_Inventory_Examine_Update_Patch {
			/// <summary>
			/// Called every frame of the examine panel so CompositeModImp can adjust its work
			/// timers.
			/// </summary>
			static void Postfix() => CompositeModImp.InventoryWorkingTimeFix();
		}
		[HarmonyPatch(typeof(GearItem), nameof(GearItem.ManualUpdate))]
		static class CML_GearItem_ManualUpdate_Patch {
			static void Postfix(GearItem __instance) {
				// Each unpaused GearItem update restores hidden tools and, while one of the three
				// panels is open, lets CompositeModImp remove items at once.
				if (GameManager.m_IsPaused) return;
				//还原隐藏的工具
				CompositeModImp.ItemRestoreStateInContainer(__instance);
				//强制丢弃物品
				if (InterfaceUtils.Panel_Container.IsEnabled() || InterfaceUtils.Panel_Inventory.IsEnabled()
					|| InterfaceUtils.Panel_FireStart.IsEnabled()) CompositeModImp.DestroyItemInInventoryImmediate(__instance);
				//快速使用物品
				if (Settings.options.fastUsingItem && __instance && __instance.m_InPlayerInventory) {
					// Overwrites the durations of can opening, charcoal surveying and lamp
					// refuelling with the shared m_UsingItemTime, but only for carried items.
					if (__instance.m_CanOpeningItem) __instance.m_CanOpeningItem.m_CanOpeningLengthSeconds = CompositeModImp.m_UsingItemTime;
					if (__instance.m_CharcoalItem) __instance.m_CharcoalItem.m_SurveyRealSeconds = CompositeModImp.m_UsingItemTime;
					if (__instance.m_KeroseneLampItem) __instance.m_KeroseneLampItem.m_RefuelTimeSeconds = CompositeModImp.m_UsingItemTime;
				}
			}
		}
		/// <summary>
		/// 快速使用/放置物品
		/// </summary>
		[HarmonyPatch(typeof(PlayerManager), nameof(PlayerManager.UseInventoryItem))]
		static class CML_PlayerManager_UseInventoryItem_Patch {
			static void Prefix(ref GearItem gi) {
				// Passes each used item to CompositeModImp before the game uses it; a null item is
				// skipped.
				if (gi != null) CompositeModImp.GearItemUsingTimeFix(gi);
			}
		}
		[HarmonyPatch(typeof(RopeAnchorPoint), nameof(RopeAnchorPoint.ProcessInteraction))]
		static class CML_RopeAnchorPoint_ProcessInteraction_Patch {
			static void Prefix(RopeAnchorPoint __instance) {
				// Replaces the rope anchor's progress-bar duration with the shared item-use time.
				if (Settings.options.fastUsingItem) __instance.m_ProgressBarDurationSeconds = CompositeModImp.m_UsingItemTime;
			}
		}
		[HarmonyPatch(typeof(Container), nameof(Container.Awake))]
		static class CML_Container_Awake_Patch {
			static void Prefix(Container __instance) {
				// Runs before Awake so the container starts with unlimited capacity when the
				// original code uses it.
				if (Settings.options.containerCapacityKG)
					__instance.m_CapacityKG = float.PositiveInfinity;
			}

		}
		[HarmonyPatch(typeof(Panel_Container), nameof(Panel_Container.RefreshContainerTable))]
		static class CML_Panel_Container_RefreshContainerTable_Patch {
			static void Postfix(Panel_Container __instance) {
				// Unlimited capacity can show up as the text INFINITY on the label, which is
				// replaced by the ∞ symbol.
				if (Settings.options.containerCapacityKG &&
					__instance.m_Label_ContainerCapacity.text.Contains("INFINITY"))
					__instance.m_Label_ContainerCapacity.text = __instance.m_Label_ContainerCapacity.text.Replace("INFINITY", "∞");
			}
		}
		#endregion
		#region Start: 游戏功能
		[HarmonyPatch(typeof(Condition), nameof(Condition.Update))]
		static class CML_Condition_Update_Patch {
			static void Prefix(Condition __instance) {
				// Copies neverDie into the condition each unpaused frame, only writing when the
				// values differ.
				if (!GameManager.m_IsPaused && __instance.m_NeverDie != Settings.options.neverDie)
					__instance.m_NeverDie = Settings.options.neverDie;
			}
			static void Postfix() {
				// Calls these per-frame CompositeModImp features after each condition update, in
				// the order shown.
				CompositeModImp.ShowCurrentInfoOnHUDMessage();
				CompositeModImp.FlyModeControl();
				CompositeModImp.PlayerCanSaveAnyWhere();
			}
		}
		[HarmonyPatch(typeof(PlayerManager), nameof(PlayerManager.Update))]
		static class CML_PlayerManager_Update_Patch {
			static void Postfix(PlayerManager __instance) {
				// Keeps ghost and god flags matched to the options each frame, then runs
				// CompositeModImp's per-frame features in a fixed order.
				if (__instance.m_Ghost != Settings.options.ghostMode)
					__instance.m_Ghost = Settings.options.ghostMode;
				if (__instance.m_God != Settings.options.godMode)
					__instance.m_God = Settings.options.godMode;
				CompositeModImp.MaybeRestorePlayerHP();
				CompositeModImp.EnterGodMode();
				CompositeModImp.OpenCloseInteractTimeFix();
				CompositeModImp.GiveBackItemsInCurrentSceneByPlayer();
				CompositeModImp.TransferItemsInScreen();
			}
		}
		[HarmonyPatch(typeof(StartGear), nameof(StartGear.AddAllToInventory))]
		static class CML_StartGear_AddAllToInventory_Patch {
			/// <summary>
			/// Runs after the starting gear has been added, so CompositeModImp's extra items come
			/// in addition to it.
			/// </summary>
			static void Postfix() => CompositeModImp.AddItemsToPlayerInventoryBeforeGameStart();
		}
		[HarmonyPatch(typeof(WeatherTransition), nameof(WeatherTransition.Update))]
		static class CML_WeatherTransition_Update_Patch {
			static void Prefix(WeatherTransition __instance) {
				// Only once the current weather set is complete and the game is not paused does
				// CompositeModImp get the chance to force an aurora.
				if (__instance.m_CurrentWeatherSet && __instance.m_CurrentWeatherSet.IsComplete() && !GameManager.m_IsPaused)
					CompositeModImp.ForceAuroraEveryNight();
			}
		}
		[HarmonyPatch(typeof(Wind), nameof(Wind.Update))]
		static class CML_Wind_Update_Patch {
			static void Postfix(Wind __instance) {
				if (Settings.options.forceWindSpeed) {
					// The locked wind speed is written after every Wind update, so turning the
					// option off sets it to negative infinity on the next frame.
					__instance.m_LockedWindSpeed = 0f;
					return;
				}
				__instance.m_LockedWindSpeed = float.NegativeInfinity;
			}
		}
		[HarmonyPatch(typeof(BaseAi), nameof(BaseAi.StartPath))]
		static class CML_BaseAi_StartPath_Patch {
			static void Prefix(ref float movementSpeed) {
				if (Settings.options.aiMoveSpeed != 0) {
					// Treats the setting as a percentage: aiMoveSpeed 20 raises a speed of 5 to 6,
					// and -50 lowers it to 2.5.
					float move_speed = 0.01f * Settings.options.aiMoveSpeed;
					movementSpeed += movementSpeed * move_speed;
				}
			}
		}
		[HarmonyPatch(typeof(BaseAi), nameof(BaseAi.EnterDead))]
		static class CML_BaseAi_EnterDead_Patch {
			static void Postfix(BaseAi __instance) {
				// A destroyed or missing AI is skipped before CompositeModImp spawns anything on
				// death.
				if (__instance) CompositeModImp.SpawnObjectAfterAiDead(__instance);
			}
		}
		[HarmonyPatch(typeof(SnareItem), nameof(SnareItem.SpawnDeadRabbitOnSnare))]
		static class CML_SnareItem_SpawnDeadRabbitOnSnare_Patch {
			static void Postfix() {
				// Passes null with true, since a snare kill has no BaseAi to describe.
				if (Settings.options.showInfoAfterAiDead)
					CompositeModImp.ShowAiAfterDeadMessage(null, true);
			}
		}
		[HarmonyPatch(typeof(Rest), nameof(Rest.AllowUnlimitedSleep))]
		static class CML_Rest_AllowUnlimitedSleep_Patch {
			static bool Prefix(ref bool __result) {
				// Reports unlimited sleep as allowed while the option is on.
				if (Settings.options.unlimitedSleep) {
					__result = true;
					return false;
				}
				return true;
			}
		}
		[HarmonyPatch(typeof(FallDamage), nameof(FallDamage.ApplyFallDamage))]
		static class CML_FallDamage_ApplyFallDamage_Patch {
			static bool Prefix() {
				// Returning false skips fall damage entirely.
				if (Settings.options.noFallDamage)
					return false;
				return true;
			}
		}
		[HarmonyPatch(typeof(BodyHarvest), nameof(BodyHarvest.InitializeResourcesAndConditions))]
		static class CML_BodyHarvest_InitializeResourcesAndConditions_Patch {
			static void Prefix(BodyHarvest __instance) {
				if (Settings.options.meatAvailableKG != 0) {
					// Percentage change to both meat bounds before they are used: 50 turns a 2–4
					// kg range into 3–6 kg.
					float meat_value = 0.01f * Settings.options.meatAvailableKG;
					__instance.m_MeatAvailableMinKG += __instance.m_MeatAvailableMinKG * meat_value;
					__instance.m_MeatAvailableMaxKG += __instance.m_MeatAvailableMaxKG * meat_value;
				}
			}
		}
		[HarmonyPatch(typeof(Panel_BodyHarvest), nameof(Panel_BodyHarvest.Refresh))]
		static class CML_Panel_BodyHarvest_Refresh_Patch {
			static void Prefix() => CompositeModImp.BodyHarvestTimeFix();
		}
		[HarmonyPatch(typeof(IceFishingHole), nameof(IceFishingHole.SetNextCatchTime))]
		static class CML_IceFishingHole_SetNextCatchTime_Patch {
			static void Postfix(IceFishingHole __instance) {
				if (Settings.options.fishingNextCatchTime != 0) {
					float catch_time_value = 0.01f * Settings.options.fishingNextCatchTime;
					// Percentage change to the catch time just chosen: -50 turns 60 minutes into
					// 30.
					__instance.m_NextCatchTimeMinutes += __instance.m_NextCatchTimeMinutes * catch_time_value;
				}
			}
		}
		[HarmonyPatch(typeof(InputManager), nameof(InputManager.CanStartFireIndoors))]
		static class CML_InputManager_CanStartFireIndoors_Patch {
			static bool Prefix(ref bool __result) {
				// The same allowPlaceItem option that hides the crosshair also allows lighting
				// fires indoors.
				if (Settings.options.allowPlaceItem) {
					__result = true;
					return false;
				}
				return true;
			}
		}
		[HarmonyPatch(typeof(PlayerManager), nameof(PlayerManager.DoPositionCheck))]
		static class CML_PlayerManager_DoPositionCheck_Patch {
			static void Postfix(PlayerManager __instance, ref MeshLocationCategory __result) {
				if (Settings.options.allowPlaceItem) {
					// While a campfire, rock cache, gear item or bed is being placed, the position
					// is reported as Indoors in place of what the game found.
					if (__instance.m_ObjectToPlaceCampfire || __instance.m_ObjectToPlaceRockCache ||
						__instance.m_ObjectToPlaceGearItem || __instance.m_ObjectToPlaceBed)
						__result = MeshLocationCategory.Indoors;
				}
			}
		}
		[HarmonyPatch(typeof(NoiseMakerItem), nameof(NoiseMakerItem.Awake))]
		static class CML_NoiseMakerItem_Awake_Patch {
			static void Postfix(NoiseMakerItem __instance) {
				if (Settings.options.noiseMakerDamage > 1) {
					// Both the damage and its radius are multiplied, e.g. a factor of 2 doubles
					// each; only factors above 1 apply.
					__instance.m_AIDamageInflictionInRadius *= Settings.options.noiseMakerDamage;
					__instance.m_AIDamageRadius *= Settings.options.noiseMakerDamage;
				}
			}
		}
		[HarmonyPatch(typeof(Lock), nameof(Lock.Update))]
		static class CML_Lock_Update_Patch {
			static void Prefix(Lock __instance) {
				// Skips the patch when the option is off, the game is paused, or the lock is
				// already open.
				if (!Settings.options.noLocked || GameManager.m_IsPaused || __instance.m_LockState == LockState.Unlocked)
					return;
				// Only Locked and NoKeyLocked states are opened; any other state is left as it is.
				if (__instance.m_LockState == LockState.Locked || __instance.m_LockState == LockState.NoKeyLocked)
					__instance.SetLockState(LockState.Unlocked);
			}
		}
		[HarmonyPatch(typeof(Lock), nameof(Lock.StartInteract))]
		static class CML_Lock_StartInteract_Patch {
			static void Prefix(Lock __instance) {
				if (Settings.options.fastOpenClose) {
					// Min and max are both set to the shared item-use time so forcing a lock
					// always takes exactly that long.
					__instance.m_ForceLockDurationSecondsMin = CompositeModImp.m_UsingItemTime;
					__instance.m_ForceLockDurationSecondsMax = CompositeModImp.m_UsingItemTime;
				}
			}
		}
		[HarmonyPatch(typeof(vp_FPSShooter), nameof(vp_FPSShooter.Fire))]
		static class CML_vp_FPSShooter_Fire_Patch {
			static void Prefix(vp_FPSShooter __instance) {
				// Sets the static GunItem flag just before a shot, only when the option is on, the
				// shooter has a weapon and the flag differs.
				if (Settings.options.noJam && __instance.m_Weapon != null && (GunItem.m_ForceNoJam != Settings.options.noJam)) {
					GunItem.m_ForceNoJam = Settings.options.noJam;
				}
			}
		}
		#endregion
	}
}
