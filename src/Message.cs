/*
 * Builds the coloured status lines shown on the HUD (weather, wind, body temperature, scent,
 * percentages, hours of light or dark, carry weight, scene and position) and posts HUD, gear and
 * damage-event style messages. Each readout getter empties its own static StringBuilder, appends a
 * ModStr label, may add a colour prefix from the colour properties, appends the value and a
 * closing "[-]", then returns a new string. Colour is chosen by severity thresholds read from game
 * state through GameUtils. The builders are shared static state that the next call to the same
 * getter overwrites, so callers should keep only the returned string.
 */
using UnityEngine;
using Il2Cpp;
using UnityEngine.SceneManagement;

namespace CompositeModLittle
{
    /// <summary>
    /// Static helper with no instance state; every field is a static builder or colour reused by
    /// the methods below.
    /// </summary>
    internal static class Message
    {
        //--------------------------------------State--------------------------------------
        private static readonly System.Text.StringBuilder m_WeatherInfo = new System.Text.StringBuilder();

        private static readonly System.Text.StringBuilder m_WindStrengthInfo = new System.Text.StringBuilder();

        private static readonly System.Text.StringBuilder m_BodyTemperatureInfo = new System.Text.StringBuilder();

        private static readonly System.Text.StringBuilder m_ScentInfo = new System.Text.StringBuilder();

        private static readonly System.Text.StringBuilder m_FloatPercentInfo = new System.Text.StringBuilder();

        private static readonly System.Text.StringBuilder m_CarryCapacityInfo = new System.Text.StringBuilder();

        private static readonly System.Text.StringBuilder m_ActiveSceneInfo = new System.Text.StringBuilder();

        /// <summary>
        /// Used only by GetPlayerPositionString, which, unlike the other getters, adds no colour
        /// prefix and no closing "[-]".
        /// </summary>
        private static readonly System.Text.StringBuilder m_PlayerPosStr = new System.Text.StringBuilder();

        //Color
        private static Color m_DamageEventHeaderColor = new Color(1.0f, 0.87058824f, 0.6784314f);


        //--------------------------------------Get--------------------------------------
        internal static string RedStr
        {
            // Evaluated on every access through Utils.GetStringFromColor. The result is placed in
            // front of a value and matched by a later "[-]" that ends the coloured run.
            get => Utils.GetStringFromColor(Color.red);
        }

        internal static string YellowStr
        {
            get => Utils.GetStringFromColor(Color.yellow);
        }

        internal static string MagentaStr
        {
            get => Utils.GetStringFromColor(Color.magenta);
        }

        internal static string WhiteStr
        {
            get => Utils.GetStringFromColor(Color.white);
        }

        internal static string GreenStr
        {
            get => Utils.GetStringFromColor(Color.green);
        }


        //--------------------------------------Message--------------------------------------
        internal static void AddHUDMessage(string msg, float showTime, bool highPriority = false, bool ignoreOverlayActive = false) => HUDMessage.AddMessage(msg, showTime, highPriority, ignoreOverlayActive);

        /// <summary>
        /// Thin pass-through to GearMessage.AddMessage; by default the message is not high priority
        /// and showOnHUDOnly is true.
        /// </summary>
        internal static void AddGearMessage(GearItem gi, string header, string msg, bool highPriority = false, bool showOnHUDOnly = true) => GearMessage.AddMessage(gi, header, msg, highPriority, showOnHUDOnly);

        /// <summary>
        /// Does nothing unless both msg and dist are non-empty. The "{value}" placeholder in msg is
        /// replaced by dist, so ModStr.SPAWN_BEAR with dist "35" shows 35 where {value} stood. The
        /// result stays on the HUD for 4 seconds as high priority, ignoring an active overlay.
        /// </summary>
        internal static void AddAiSpawnCustomMessage(string msg, string dist)
        {
            if (!string.IsNullOrEmpty(msg) && !string.IsNullOrEmpty(dist))
            {
                msg = msg.Replace("{value}", dist);

                AddHUDMessage(msg, 4.0f, true, true);

                // The same text also goes to the debug log, but only in beta builds.
                if (Debugger.ModIsBeta)
                    Debugger.Log(msg);
            }
        }

        /// <summary>
        /// Clones the HUD's player damage event prefab, fills it with custom text, and adds it to
        /// the HUD's damage event grid, so the message appears in the same list as real damage
        /// events.
        /// </summary>
        internal static void AddDamageEventCustomMessage(string header, string msg, float showTime = 4.0f, float fadeoutTime = 3.0f)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(InterfaceUtils.Panel_HUD.m_PlayerDamageEventPrefab);
            if (gameObject != null)
            {
                PlayerDamageEvent damageEvent = gameObject.GetComponent<PlayerDamageEvent>();
                if (damageEvent != null)
                {
                    // msg goes into the damage-name label and header into the damage-type label,
                    // the reverse of their parameter order.
                    damageEvent.m_DamageName.text = msg;
                    damageEvent.m_DamageType.text = header;

                    // The icon is fixed whatever header or msg is passed.
                    damageEvent.m_Icon.spriteName = "ico_injury_foodPoisoning";
                    damageEvent.m_DisplayTime = showTime;
                    // Starting the active timer at zero and setting fade-out makes the entry stay
                    // for showTime and then fade over fadeoutTime, with the defaults 4 and 3.
                    damageEvent.m_TimeActive = 0.0f;
                    damageEvent.m_FadeOutTime = fadeoutTime;
                    damageEvent.m_FadeOut = true;

                    // Each tint is applied only when the prefab's own flag allows it, so the
                    // prefab decides which parts get recoloured.
                    if (damageEvent.m_TintIcon)
                        damageEvent.m_Icon.color = Color.yellow;

                    if (damageEvent.m_TintDamageName)
                        damageEvent.m_DamageName.color = Color.white;

                    if (damageEvent.m_TintDamageType)
                        damageEvent.m_DamageType.color = m_DamageEventHeaderColor;

                    if (damageEvent.m_TintBG)
                        damageEvent.m_Background.color = Color.yellow;
                }
                // Runs even when the PlayerDamageEvent component is missing, in which case an
                // untouched prefab clone is added. Scale and local position are set after
                // parenting, and Reposition then lays out the grid with the new child.
                InterfaceUtils.Panel_HUD.m_PlayerDamageEventsGrid.AddChild(gameObject.transform);
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                gameObject.transform.localPosition = Vector3.zero;
                InterfaceUtils.Panel_HUD.m_PlayerDamageEventsGrid.Reposition();
            }
        }


        //--------------------------------------GetInfo--------------------------------------
        private static string GetWeatherStageDisplayName(WeatherStage ws)
        {
            // Maps a weather stage to its ModStr label; any stage not listed, including Undefined,
            // yields UNDEFINED.
            switch (ws)
            {
                case WeatherStage.DenseFog:
                    return ModStr.DENSEFOG;// "浓雾";

                case WeatherStage.LightSnow:
                    return ModStr.LIGHTSNOW;// "小雪";

                case WeatherStage.HeavySnow:
                    return ModStr.HEAVYSNOW;// "大雪";

                case WeatherStage.PartlyCloudy:
                    return ModStr.PARTLYCLOUDY;// "多云";

                case WeatherStage.Clear:
                    return ModStr.CLEAR;// "晴天";

                case WeatherStage.ClearAurora:
                    // From 06:00 up to but not including 18:00 an aurora stage is labelled as
                    // clear. Hour 12 gives CLEAR; hours 20 or 3 give CLEAR_AURORA.
                    if (GameUtils.TimeOfDay.GetHour() >= 6 && GameUtils.TimeOfDay.GetHour() < 18)
                        return ModStr.CLEAR;// "晴天";

                    return ModStr.CLEAR_AURORA;// "极光";

                case WeatherStage.Clouds:
                    return ModStr.CLOUDY;// "阴天";

                case WeatherStage.LightFog:
                    return ModStr.LIGHTFOG;// "薄雾";

                case WeatherStage.BlizzardV2:
                    return ModStr.BLIZZARD;// "暴风雪";

                case WeatherStage.ToxicFog:
                    return ModStr.TOXICFOG;// "毒雾";

                default:
                    return ModStr.UNDEFINED;// "未知";
            }
        }

        /// <summary>
        /// Maps a wind strength to its ModStr label, with UNDEFINED for anything unlisted.
        /// </summary>
        private static string GetWindStrengthDisplayName(WindStrength winds)
        {
            switch (winds)
            {
                case WindStrength.Calm:
                    return ModStr.WINDY_CALM;// "无风";

                case WindStrength.Intermittent:
                    return ModStr.WINDY_SLIGHTLY;// "微风";

                case WindStrength.Consistent:
                    return ModStr.WINDY;// "大风";

                case WindStrength.VeryBad:
                    return ModStr.WINDY_VERY;// "狂风";

                case WindStrength.Blizzard:
                    return ModStr.WINDY_BLIZZARD;// "暴风";

                default:
                    return ModStr.UNDEFINED;// "未知";
            }
        }

        /// <summary>
        /// Label first, then an optional colour by severity: red for dense fog, blizzard, toxic fog
        /// and undefined, and yellow for heavy snow and light fog. Light snow, partly cloudy, clear
        /// and cloudy get no prefix. "[-]" is appended even when no colour was added.
        /// </summary>
        internal static string GetWeatherInfoString()
        {
            WeatherStage weatherStage = GameUtils.UniStorm.GetWeatherStage();
            m_WeatherInfo.Length = 0;
            m_WeatherInfo.Append(ModStr.WEATHER);

            switch (weatherStage)
            {
                case WeatherStage.DenseFog:
                case WeatherStage.BlizzardV2:
                case WeatherStage.ToxicFog:
                case WeatherStage.Undefined:
                    m_WeatherInfo.Append(RedStr);
                    break;

                case WeatherStage.HeavySnow:
                case WeatherStage.LightFog:
                    m_WeatherInfo.Append(YellowStr);
                    break;

                // Magenta only for night hours (before 6 or from 18), the same range in which
                // GetWeatherStageDisplayName returns the aurora label, so the colour and the
                // aurora name always appear together. A daytime aurora reads as plain clear.
                case WeatherStage.ClearAurora:
                    if (GameUtils.TimeOfDay.GetHour() < 6 || GameUtils.TimeOfDay.GetHour() >= 18)
                        m_WeatherInfo.Append(MagentaStr);
                    break;

                default:
                    break;
            }

            m_WeatherInfo.Append(GetWeatherStageDisplayName(weatherStage));
            m_WeatherInfo.Append("[-]");
            return m_WeatherInfo.ToString();
        }

        /// <summary>
        /// Yellow for Consistent wind, red for VeryBad and Blizzard, no colour for Calm and
        /// Intermittent.
        /// </summary>
        internal static string GetWindStrengthInfoString()
        {
            WindStrength windStrength = GameUtils.Wind.GetStrength();
            m_WindStrengthInfo.Length = 0;
            m_WindStrengthInfo.Append(ModStr.WIND_STRENGTH);

            switch (windStrength)
            {
                case WindStrength.Consistent:
                    m_WindStrengthInfo.Append(YellowStr);
                    break;

                case WindStrength.VeryBad:
                case WindStrength.Blizzard:
                    m_WindStrengthInfo.Append(RedStr);
                    break;

                default:
                    //Calm or Intermittent
                    break;
            }

            //风速开启
            if (!Settings.options.forceWindSpeed)
                m_WindStrengthInfo.Append(GetWindStrengthDisplayName(windStrength));
            else
                m_WindStrengthInfo.Append(ModStr.WINDY_CALM);

            // When forceWindSpeed is set the label is always WINDY_CALM, but the colour above
            // still follows the real strength, so a Blizzard wind shows the calm label in red.
            m_WindStrengthInfo.Append("[-]");
            return m_WindStrengthInfo.ToString();
        }

        /// <summary>
        /// Red at -10 or below (the -10 boundary itself is red), yellow between -10 and 0, and no
        /// colour from 0 up. For example, -12 is red, -3 is yellow and 5 is plain.
        /// </summary>
        internal static string GetTemperatureInfoString()
        {
            float bodyTemperature = GameUtils.Freezing.CalculateBodyTemperature();
            m_BodyTemperatureInfo.Length = 0;
            m_BodyTemperatureInfo.Append(ModStr.BODY_TEMPERATURE);

            if (bodyTemperature <= -10.0f)
                m_BodyTemperatureInfo.Append(RedStr);
            else if (bodyTemperature > -10.0f && bodyTemperature < 0.0f)
                m_BodyTemperatureInfo.Append(YellowStr);

            m_BodyTemperatureInfo.Append(Utils.GetTemperatureString(bodyTemperature, false, true, false));
            m_BodyTemperatureInfo.Append("[-]");
            return m_BodyTemperatureInfo.ToString();
        }

        /// <summary>
        /// In Pilgrim mode, or when total scent is zero, it returns ModStr.EMPTY with no label, so
        /// there is no scent line at all. The mode test compares the current experience mode with
        /// the Pilgrim definition fetched from the manager.
        /// </summary>
        internal static string GetScentInfoString()
        {
            float totalScentIntensity = GameUtils.Inventory.GetCurrentTotalScentIntensity();
            ExperienceMode pilgrimMode = GameUtils.ExperienceModeManager.GetExperienceModeDefinition(ExperienceModeType.Pilgrim);
            ExperienceMode currentExperienceMode = GameUtils.ExperienceModeManager.GetCurrentExperienceMode();
            m_ScentInfo.Length = 0;
            if (currentExperienceMode == pilgrimMode || Utils.IsZero(totalScentIntensity, 0.0f))
                return ModStr.EMPTY;

            m_ScentInfo.Append(ModStr.SCENT);

            // 80 or more is red, 50 up to below 80 is yellow, and lower values are plain. The
            // value is printed with float's default ToString, not rounded.
            if (totalScentIntensity >= 80.0f)
                m_ScentInfo.Append(RedStr);
            else if (totalScentIntensity >= 50.0f && totalScentIntensity < 80.0f)
                m_ScentInfo.Append(YellowStr);

            m_ScentInfo.Append(totalScentIntensity.ToString());
            m_ScentInfo.Append("[-]");
            return m_ScentInfo.ToString();
        }

        /// <summary>
        /// The colour is chosen from the raw value but the text uses the rounded integer. 20.4 is
        /// red and shows "20"; 20.6 is yellow and shows "21"; 50.4 has no colour and shows "50".
        /// "%[-]" adds the percent sign and closes the colour.
        /// </summary>
        internal static string GetFloatPercentInfoString(string header, float value)
        {
            string str = Mathf.RoundToInt(value).ToString();
            m_FloatPercentInfo.Length = 0;
            m_FloatPercentInfo.Append(header);

            if (value <= 20.0f)
                m_FloatPercentInfo.Append(RedStr);
            else if (value > 20.0f && value <= 50.0f)
                m_FloatPercentInfo.Append(YellowStr);

            m_FloatPercentInfo.Append(str);
            m_FloatPercentInfo.Append("%[-]");
            return m_FloatPercentInfo.ToString();
        }

        /// <summary>
        /// Converts the normalized time of day to hours (0.5 × 24 = 12) and compares it with dawn
        /// and night start to choose a localized "hours of darkness" or "hours of daylight" text,
        /// filling "{hours-value}" with the rounded count.
        /// </summary>
        internal static string GetHoursDaylightString()
        {
            float hours = GameUtils.TimeOfDay.m_WeatherSystem.m_NormalizedTime * 24f;
            float dawnTime = GameUtils.TimeOfDay.m_WeatherSystem.GetDawnTime();
            float nightStartTime = GameUtils.TimeOfDay.m_WeatherSystem.GetNightStartTime();
            string hoursDarkLight;

            if (hours < dawnTime)
            {
                // Before dawn, the gap to dawn decides the text: with dawn at 7 and the hour at
                // 6.5 the gap is 0.5, which is under 1 and gives the less-than-one-hour darkness
                // text.
                float hoursToDawn = dawnTime - hours;
                if (hoursToDawn < 1.0f)
                {
                    hoursDarkLight = Localization.Get("GAMEPLAY_LessThanOneHourDarkness");
                }
                else
                {
                    hoursDarkLight = Localization.Get("GAMEPLAY_HoursOfDarkness");
                    hoursDarkLight = hoursDarkLight.Replace("{hours-value}", Mathf.RoundToInt(hoursToDawn).ToString());
                }
            }
            else if (hours > nightStartTime)
            {
                // After night start, the count wraps past midnight: dawn 7 at hour 22 gives 7 +
                // (24 - 22) = 9 hours of darkness. This branch has no less-than-one-hour case.
                float hoursToDawn = dawnTime + (24.0f - hours);
                hoursDarkLight = Localization.Get("GAMEPLAY_HoursOfDarkness");
                hoursDarkLight = hoursDarkLight.Replace("{hours-value}", Mathf.RoundToInt(hoursToDawn).ToString());
            }
            else
            {
                // Daytime, including the exact dawn and night-start hours: night start 18 at hour
                // 12 gives 6 hours of daylight, and an hour exactly equal to night start gives 0,
                // the less-than-one-hour daylight text.
                float hoursToNight = nightStartTime - hours;
                if (hoursToNight < 1.0f)
                {
                    hoursDarkLight = Localization.Get("GAMEPLAY_LessThanOneHourDaylight");
                }
                else
                {
                    hoursDarkLight = Localization.Get("GAMEPLAY_HoursOfDaylight");
                    hoursDarkLight = hoursDarkLight.Replace("{hours-value}", Mathf.RoundToInt(hoursToNight).ToString());
                }
            }
            return hoursDarkLight;
        }

        //Weight & Capacity
        private static string GetModCapacityString(float weightKG, float effectiveCapacityKG, float capacityKG, float capacityKGBuff)
        {
            // Builds "weight / capacity", both with two decimals. The weight is white, or red when
            // it exceeds the effective capacity.
            string str = "[-]" + WhiteStr + weightKG.ToString("F2") + "[-]" + " / " + "[-]";

            //Red & White Color
            if (weightKG > effectiveCapacityKG)
                str = "[-]" + RedStr + weightKG.ToString("F2") + "[-]" + WhiteStr + " / " + "[-]";

            string buff = string.Empty;
            // The green "(+buff)" suffix appears only for buffs above 0.01, so a zero or tiny buff
            // is left out.
            if (capacityKGBuff > 0.01f)
                buff = "[-]" + GreenStr + " (+" + capacityKGBuff.ToString("F2") + ")" + "[-]";

            // The effective capacity is printed red when it differs from the maximum capacity,
            // meaning it has been reduced. For example, weight 32.5, effective 25, max 30 and buff
            // 0 give a red "32.50", then " / ", then a red "25.00".
            if (Utils.Approximately(capacityKG, effectiveCapacityKG, 0.0f))
                str += effectiveCapacityKG.ToString("F2") + buff;
            else
            {
                str += RedStr + effectiveCapacityKG.ToString("F2") + WhiteStr + buff;
            }
            return str;
        }

        /// <summary>
        /// Frames the capacity text with ModStr.PLAYER_CARRY and closing tags. The four readings
        /// are passed in the order GetModCapacityString expects: weight, effective, max, buff.
        /// </summary>
        internal static string GetPlayerCarryCapacityString()
        {
            m_CarryCapacityInfo.Length = 0;
            m_CarryCapacityInfo.Append(ModStr.PLAYER_CARRY);
            m_CarryCapacityInfo.Append("[-]");

            float weightKG = GameUtils.Inventory.GetTotalWeightKG();
            float effectiveCapacityKG = GameUtils.Encumber.GetEffectiveCarryCapacityKG();
            float capacityKGBuff = GameUtils.PlayerManager.GetCarryCapacityKGBuff();
            float capacityKG = GameUtils.Encumber.GetMaxCarryCapacityKG();
            m_CarryCapacityInfo.Append(GetModCapacityString(weightKG, effectiveCapacityKG, capacityKG, capacityKGBuff));

            m_CarryCapacityInfo.Append("[-]");
            return m_CarryCapacityInfo.ToString();
        }

        //Vec3
        internal static string GetPlayerPositionString()
        {
            // Formats the player position as X, Y and Z with two decimals inside brackets after a
            // fixed separator and label written here rather than in ModStr. GameUtils.PlayerPos is
            // read once for each axis.
            m_PlayerPosStr.Length = 0;

            m_PlayerPosStr.Append(" || 当前坐标:[ ");
            m_PlayerPosStr.Append("X:" + GameUtils.PlayerPos.x.ToString("F2"));
            m_PlayerPosStr.Append(", ");
            m_PlayerPosStr.Append("Y:" + GameUtils.PlayerPos.y.ToString("F2"));
            m_PlayerPosStr.Append(", ");
            m_PlayerPosStr.Append("Z:" + GameUtils.PlayerPos.z.ToString("F2"));
            m_PlayerPosStr.Append(" ]");
            return m_PlayerPosStr.ToString();
        }

        /// <summary>
        /// Turns the active Unity scene's internal name into a display name through
        /// InterfaceManager.GetNameForScene and puts it after the POSITION label. No colour is
        /// added, but "[-]" is still appended.
        /// </summary>
        internal static string GetActiveSceneInfoString()
        {
            Scene activeScene = SceneManager.GetActiveScene();

            string strName = InterfaceManager.GetNameForScene(activeScene.name);
            m_ActiveSceneInfo.Length = 0;
            m_ActiveSceneInfo.Append(ModStr.POSITION);
            m_ActiveSceneInfo.Append(strName);
            m_ActiveSceneInfo.Append("[-]");
            return m_ActiveSceneInfo.ToString();
        }

        /// <summary>
        /// Display strings used by the mod. Label entries end in a full-width colon so a value can
        /// follow directly, and templates hold placeholders in braces ({value}, {scenename}, {ai})
        /// that callers fill with string.Replace, as AddAiSpawnCustomMessage does for {value}.
        /// </summary>
        internal static class ModStr
        {
            internal static readonly string EMPTY = "";
            internal static readonly string UNDEFINED = "未知";

            internal static readonly string CAN_PICK_UP = "已在视野范围内拾取了 {value} 个物品";
            internal static readonly string CAN_FIND_ITEM = "已在 {scenename} 找回了 {value} 个所需物品";
            internal static readonly string CANT_PICK_UP = "视野范围内没有能拾取的物品";
            internal static readonly string CANT_FIND_ITEM = "未找到任何所需要的物品";
            internal static readonly string GET_PRIZES = "获得掉落物品";

            internal static readonly string SPAWN_WOLF_GREY_AURORA = "一只 极光森林狼 出现在 {value} 米远处";
            internal static readonly string SPAWN_WOLF_AURORA = "一只 极光狼 出现在 {value} 米远处";
            internal static readonly string SPAWN_WOLF_GREY = "一只 森林狼 出现在 {value} 米远处";
            internal static readonly string SPAWN_WOLF = "一只 狼 出现在 {value} 米远处";

            internal static readonly string SPAWN_BEAR_AURORA = "一只 极光熊 出现在 {value} 米远处";
            internal static readonly string SPAWN_BEAR = "一只 熊 出现在 {value} 米远处";
            internal static readonly string SPAWN_MOOSE = "一只 驼鹿 出现在 {value} 米远处";

            internal static readonly string AI_KILL = " {ai} 刚已死亡";
            internal static readonly string AI_KILL_SNARE = "一只 兔子 已被陷阱捕杀";
            internal static readonly string AI_WOLF_GREY = "森林狼";
            internal static readonly string AI_WOLF_AURORA = "极光狼";
            internal static readonly string AI_WOLF_GREY_AURORA = "极光森林狼";
            internal static readonly string AI_WOLF = "狼";
            internal static readonly string AI_BEAR_AURORA = "极光熊";
            internal static readonly string AI_BEAR = "熊";
            internal static readonly string AI_MOOSE = "驼鹿";
            internal static readonly string AI_STAG = "鹿";
            internal static readonly string AI_RABBIT = "兔子";
            internal static readonly string AI = "动物";

            internal static readonly string WEATHER = "天气：";
            internal static readonly string BODY_TEMPERATURE = "体感：";
            internal static readonly string FREEZING = "温暖：";
            internal static readonly string FATIGUE = "精神：";
            internal static readonly string THIRST = "饮水：";
            internal static readonly string CALORIES = "饱食：";
            internal static readonly string WIND_STRENGTH = "风力：";
            internal static readonly string CONDITION = "健康：";
            internal static readonly string SCENT = "气味：";
            internal static readonly string PLAYER_CARRY = "负重：";
            internal static readonly string POSITION = "位置：";

            internal static readonly string DENSEFOG = "浓雾";
            internal static readonly string LIGHTSNOW = "小雪";
            internal static readonly string HEAVYSNOW = "大雪";
            internal static readonly string PARTLYCLOUDY = "多云";
            internal static readonly string CLEAR = "晴天";
            internal static readonly string CLOUDY = "阴天";
            internal static readonly string LIGHTFOG = "薄雾";
            internal static readonly string BLIZZARD = "暴风雪";
            internal static readonly string CLEAR_AURORA = "极光";
            internal static readonly string TOXICFOG = "毒雾";

            internal static readonly string WINDY_CALM = "无风";
            internal static readonly string WINDY_SLIGHTLY = "微风";
            internal static readonly string WINDY = "大风";
            internal static readonly string WINDY_VERY = "狂风";
            internal static readonly string WINDY_BLIZZARD = "暴风";
        }
    }
}
