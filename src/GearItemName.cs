/*
 * Keeps categorized lists of gear prefab names and picks a random name in two steps: first a
 * category, chosen in proportion to its weight, then a uniform name within it. Init copies the
 * built-in name arrays into the static category lists and into the combined All list, then assigns
 * the default weights. Until Init runs, the weight dictionary is empty and GetRandomNameList
 * returns null. All lists and the weight table are static, so the lazily created Instance and any
 * other instance share and mutate the same state. Names are normalized to carry the "GEAR_" prefix
 * on add, remove, lookup and comparison.
 */
using System;
using System.Collections.Generic;
using Il2Cpp;
using UnityEngine;

namespace CompositeModLittle;

/// <summary>
/// 用于物品生成时通过 <b>名称标签匹配尽可能相关的物品名称</b> 而不是随机一个物品名称
/// Used for <b>matching as many relevant item names as possible</b> by the name tags instead of
/// get a random one when gear item spawned.
/// <para>使用方法: 单例类 调用 GearItemName.Instance.XXX()</para>
/// <para>param: <paramref name="type"/> 意味着将添加名称到指定列表, <b>但如果强制全表</b> 则会将名称同时添加到 <b>二者</b>, 或者, 否则将只添加到指定名称列表</para>
/// <para>param: <paramref name="forceAll"/> means that the name will be added to the specified list, <b>but if forced to add to all list</b> then the name will be added to <b>the both</b> lists, or it will only be added to the specified name list.</para>
/// </summary>
internal class GearItemName
{
    /// <summary>
    /// Stays public, so extra instances can exist, but they read and write the same static lists as
    /// Instance.
    /// </summary>
    public GearItemName()
    {
    }

    /// <summary>
    /// A second call re-adds every built-in name, and TryAddName rejects each one with a logged
    /// error; the weights stay as they were.
    /// </summary>
    internal void Init()
    {
        ListGearNames();
        // Weights key on the list object, not its content, so they can be assigned after the names
        // are added. Later AddName or RemoveName calls change what a category holds without
        // touching its weight.
        ResetNameListsWeight();
    }

    /// <summary>
    /// Category lists start empty and are filled from the name arrays below by ListGearNames.
    /// GetList returns them directly, so a caller that modifies a returned list changes the shared
    /// state.
    /// </summary>
    private static List<string> m_WeaponItemNameList = [];
    private static List<string> m_AmmoItemNameList = [];
    private static List<string> m_ToolItemNameList = [];
    private static List<string> m_FirstAidItemNameList = [];
    private static List<string> m_ClothingItemNameList = [];
    private static List<string> m_FoodItemNameList = [];
    private static List<string> m_SkillBookItemNameList = [];
    private static List<string> m_MaterialItemNameList = [];
    /// <summary>
    /// Combined list. It receives every built-in name through ListName's forceAll default. It has
    /// no entry in the weight dictionary, so GetRandomNameList never returns it.
    /// </summary>
    private static List<string> m_AllGearItemNameModList = [];
    /// <summary>
    /// Keys are list objects compared by reference, since List&lt;string&gt; does not override
    /// equality, so a category's weight survives any change to its contents.
    /// </summary>
    private static Dictionary<List<string>, int> m_GearItemListsWeightDict = [];

    internal static GearItemName Instance
    {
        get
        {
            // Created on first access; after that, every read returns the same object.
            m_Instance ??= new GearItemName();
            return m_Instance;
        }
    }
    private static GearItemName m_Instance = null;

    /// <summary>
    /// Built-in source arrays, read only by ListGearNames. Editing one changes the defaults Init
    /// registers, not lists that are already filled.
    /// </summary>
    private static string[] m_WeaponItemNames =
    [
        "GEAR_Rifle",
        "GEAR_Revolver",
        "GEAR_FlareGun",
        "GEAR_Bow",
        "GEAR_NoiseMaker"
    ];

    private static string[] m_AmmoItemNames =
    [
        "GEAR_RifleAmmoBox",
        "GEAR_RevolverAmmoBox",
        "GEAR_FlareGunAmmoSingle",
        "GEAR_Arrow"
    ];

    private static string[] m_ToolItemNames =
    [
        "GEAR_Hatchet",
        "GEAR_Knife",
        "GEAR_JeremiahKnife",
        "GEAR_Prybar",
        "GEAR_Hammer",
        "GEAR_Hacksaw",
        "GEAR_FireStriker",
        "GEAR_PackMatches",
        "GEAR_WoodMatches",
        "GEAR_Accelerant",
        "GEAR_GunpowderCan",
        "GEAR_SewingKit",
        "GEAR_SharpeningStone",
        "GEAR_RifleCleaningKit",
        "GEAR_SimpleTools",
        "GEAR_HighQualityTools",
        "GEAR_Rope",
        "GEAR_Bedroll",
        "GEAR_KeroseneLampB",
        "GEAR_CanOpener",
        "GEAR_Flashlight",
        "GEAR_BlueFlare",
        "GEAR_FlareA",
        "GEAR_MagnifyingLens",
        "GEAR_HookAndLine",
        "GEAR_CookingPot"
    ];

    private static string[] m_FirstAidItemNames =
    [
        //pain killer
        "GEAR_EmergencyStim",
        "GEAR_BottlePainkillers",
        "GEAR_BottleAntibiotics",
        "GEAR_BottleHydrogenPeroxide",
        //energy
        "GEAR_SodaEnergy",
        //hydration
        "GEAR_WaterPurificationTablets"
    ];

    private static string[] m_ClothingItemNames =
    [
        //top
        "GEAR_Toque",
        "GEAR_Balaclava",
        "GEAR_EarMuffs",
        //bottom
        "GEAR_CombatPants",
        "GEAR_InsulatedPants",
        "GEAR_CargoPants",
        //underwear
        "GEAR_LongUnderwear",
        "GEAR_LongUnderwearWool",
        //socks
        "GEAR_WoolSocks",
        "GEAR_ClimbingSocks",
        //foot
        "GEAR_MuklukBoots",
        "GEAR_SkiBoots",
        "GEAR_WorkBoots",
        "GEAR_InsulatedBoots",
        //glove
        "GEAR_Gauntlets",
        //jumper
        "GEAR_WoolSweater",
        "GEAR_FishermanSweater",
        "GEAR_CowichanSweater",
        "GEAR_HeavyWoolSweater",

        //全身
        "GEAR_PremiumWinterCoat",
        "GEAR_QualityWinterCoat",
        "GEAR_MilitaryParka",

        "GEAR_WoolWrapCap",
        "GEAR_ImprovisedMittens",
        "GEAR_BallisticVest"
    ];

    private static string[] m_FoodItemNames =
    [
        //general
        "GEAR_MRE",
        "GEAR_PumpkinPie",
        "GEAR_AirlineFoodVeg",
        "GEAR_AirlineFoodChick",
        "GEAR_MapleSyrup",
        "GEAR_PinnacleCanPeaches",
        //energy
        "GEAR_EnergyBar",
        "GEAR_CandyBar",
        "GEAR_GranolaBar",
        "GEAR_KetchupChips",
        "GEAR_CondensedMilk",
        "GEAR_PeanutButter",
        "GEAR_BeefJerky",
        "GEAR_DogFood",
        "GEAR_CannedBeans",
        //hydration
        "GEAR_SodaGrape",
        "GEAR_SodaOrange",
        "GEAR_Soda",
        "GEAR_CoffeeTin",
        "GEAR_GreenTeaPackage"
    ];

    private static string[] m_SkillBookItemNames =
    [
        "GEAR_BookFireStarting",
        "GEAR_BookCarcassHarvesting",
        "GEAR_BookIceFishing",
        "GEAR_BookCooking",
        "GEAR_BookRifleFirearm",
        "GEAR_BookRifleFirearmAdvanced",
        "GEAR_BookGunSmithing",
        "GEAR_BookArchery",
        "GEAR_BookMending",
        "GEAR_BookRevolverFirearm"
    ];

    private static string[] m_MaterialItemNames =
    [
        "GEAR_DustingSulfur",
        "GEAR_CarBattery",
        "GEAR_StumpRemover",
        "GEAR_ReishiMushroom",
        "GEAR_RoseHip",
        "GEAR_OldMansBeardHarvested",
        "GEAR_MapleSapling",
        "GEAR_BirchSapling",
        "GEAR_Coal"
    ];

    /// <summary>
    /// ListGearNames does not register this list, so it adds nothing to any category or weight.
    /// Both saplings also appear in the material array, so they are still picked as materials.
    /// </summary>
    internal static List<string> m_NotReallyStackableItemList =
    [
        "GEAR_MapleSapling",
        "GEAR_BirchSapling"
    ];

    /// <summary>
    /// Like the list above, this one stays apart from the categories, and none of these names
    /// appears in the built-in arrays.
    /// </summary>
    internal static List<string> m_DestroyInventoryTinderItemList =
    [
        "GEAR_Tinder",
        "GEAR_CattailTinder",
        "GEAR_CashBundle",
        "GEAR_PaperStack",
        "GEAR_Newsprint",
        "GEAR_NewsprintRoll"
    ];

    /// <summary>
    /// The "GEAR_" prefix is added only when it is missing, so "Rifle" and "GEAR_Rifle" name the
    /// same entry. Null or empty input logs an error and changes nothing. Unlike ListName, this
    /// adds to one list only, so a name given with a category does not also reach the All list.
    /// </summary>
    internal void AddName(string name, GearItemType type = GearItemType.All)
    {
        // 检查输入的名称是否为空
        if (string.IsNullOrEmpty(name))
        {
            Debugger.Error("Gear name string was null or empty.");
            return;
        }

        // 如果名称不以"GEAR_"开头，则添加前缀
        if (!name.StartsWith("GEAR_")) name = "GEAR_" + name;

        // 根据物品类型决定将名称添加到哪个列表
        #region Add name to list according to the type
        switch (type)
        {
            // An enum value outside the listed cases is ignored without any log entry.
            default: // 如果没有匹配的类型，则返回
                return;
            case GearItemType.All: // 添加到所有物体名称列表
                TryAddName(m_AllGearItemNameModList, name);
                break;
            case GearItemType.Ammo: // 添加到弹药物品名称列表
                TryAddName(m_AmmoItemNameList, name);
                break;
            case GearItemType.Clothing: // 添加到服装物品名称列表
                TryAddName(m_ClothingItemNameList, name);
                break;
            case GearItemType.FirstAid: // 添加到急救物品名称列表
                TryAddName(m_FirstAidItemNameList, name);
                break;
            case GearItemType.Food: // 添加到食物物品名称列表
                TryAddName(m_FoodItemNameList, name);
                break;
            case GearItemType.Material: // 添加到材料物品名称列表
                TryAddName(m_MaterialItemNameList, name);
                break;
            case GearItemType.SkillBook: // 添加到技能书物品名称列表
                TryAddName(m_SkillBookItemNameList, name);
                break;
            case GearItemType.Tool: // 添加到工具物品名称列表
                TryAddName(m_ToolItemNameList, name);
                break;
            case GearItemType.Weapon: // 添加到武器物品名称列表
                TryAddName(m_WeaponItemNameList, name);
                break;
        }
        #endregion
    }

    /// <summary>
    /// Rejects duplicates with a logged error, so each list holds a given name at most once and
    /// repeated adds change nothing but the log.
    /// </summary>
    private void TryAddName(List<string> list, string name)
    {
        // 检查列表是否已添加且非空
        if (list == null)
        {
            Debugger.Error("Failed to add name. " + list.ToString() + " is null, need init.");
            return;
        }

        // 检查列表中是否已包含该名称
        if (list.Contains(name))
        {
            Debugger.Error("Failed to add name: " + name + ", because that has been added to the " + list.ToString() + " list.");
            return;
        }

        // 将名称添加到列表中
        list.Add(name);
    }

    /// <summary>
    /// Mirrors AddName: the same prefix rule applies and unlisted types are ignored in the same
    /// way. It removes from the one list given, so removing a name from a category leaves it in the
    /// All list, and the reverse.
    /// </summary>
    internal void RemoveName(string name, GearItemType type = GearItemType.All)
    {
        if (string.IsNullOrEmpty(name))
        {
            Debugger.Error("Gear name string was null or empty.");
            return;
        }

        if (!name.StartsWith("GEAR_")) name = "GEAR_" + name;

        #region Remove name from list according to the type
        switch (type)
        {
            default:
                return;
            case GearItemType.All:
                TryRemoveName(m_AllGearItemNameModList, name);
                break;
            case GearItemType.Ammo:
                TryRemoveName(m_AmmoItemNameList, name);
                break;
            case GearItemType.Clothing:
                TryRemoveName(m_ClothingItemNameList, name);
                break;
            case GearItemType.FirstAid:
                TryRemoveName(m_FirstAidItemNameList, name);
                break;
            case GearItemType.Food:
                TryRemoveName(m_FoodItemNameList, name);
                break;
            case GearItemType.Material:
                TryRemoveName(m_MaterialItemNameList, name);
                break;
            case GearItemType.SkillBook:
                TryRemoveName(m_SkillBookItemNameList, name);
                break;
            case GearItemType.Tool:
                TryRemoveName(m_ToolItemNameList, name);
                break;
            case GearItemType.Weapon:
                TryRemoveName(m_WeaponItemNameList, name);
                break;
        }
        #endregion
    }

    /// <summary>
    /// An empty list or a missing name only logs an error. Because TryAddName keeps names unique,
    /// the single Remove call clears the name completely.
    /// </summary>
    private void TryRemoveName(List<string> list, string name)
    {
        if (list == null || list.Count <= 0)
        {
            Debugger.Error("Failed to remove name, " + list.ToString() + " is null or empty.");
            return;
        }
        if (!list.Contains(name))
        {
            Debugger.Error("Cant found " + name + " in the " + list.ToString() + " list.");
            return;
        }

        list.Remove(name);
    }

    /// <summary>
    /// Returns the live static list, not a copy. All, and any unlisted value, fall through to the
    /// combined list.
    /// </summary>
    internal List<string> GetList(GearItemType type)
    {
        switch (type)
        {
            case GearItemType.Weapon: return m_WeaponItemNameList;
            case GearItemType.Ammo: return m_AmmoItemNameList;
            case GearItemType.Tool: return m_ToolItemNameList;
            case GearItemType.FirstAid: return m_FirstAidItemNameList;
            case GearItemType.Clothing: return m_ClothingItemNameList;
            case GearItemType.Food: return m_FoodItemNameList;
            case GearItemType.SkillBook: return m_SkillBookItemNameList;
            case GearItemType.Material: return m_MaterialItemNameList;
            case GearItemType.All:
            default: return m_AllGearItemNameModList;
        }
    }

    /// <summary>
    /// Picks a category in proportion to its weight. With weights 10, 20 and a total of 30, a roll
    /// of 0 to 9 picks the first and 10 to 29 the second.
    /// </summary>
    internal List<string> GetRandomNameList()
    {
        // The upper bound is exclusive for ints, so the roll stays below the total.
        int weight = UnityEngine.Random.Range(0, GetItemNameListsTotalWeight());
        int currentWeight = 0;
        foreach (var pair in m_GearItemListsWeightDict)
        {
            currentWeight += pair.Value;
            // "Less than" never returns a zero-weight list.
            if (weight < currentWeight) return pair.Key;
        }
        // Reached only when the dictionary is empty (before Init) or every weight is 0, so callers
        // must handle a null list.
        return null;
    }

    /// <summary>
    /// A null or empty list yields string.Empty after logging an error. This is the result when
    /// GetRandomNameList picks a category whose names have all been removed.
    /// </summary>
    internal string GetRandomNameFromList(List<string> list)
    {
        if (list == null || list.Count <= 0)
        {
            Debugger.Error("Failed to get random name from the list: " + (list == null ? "null" : list.ToString()));
            return string.Empty;
        }
        // The int overload's upper bound is exclusive, so with 4 names the index is 0 to 3.
        int index = UnityEngine.Random.Range(0, list.Count);
        return list[index];
    }

    /// <summary>
    /// Returns null for null or empty input. Otherwise it prefixes the name, passes it to the
    /// player manager's InstantiateItemInPlayerInventory and returns whatever that call gives.
    /// </summary>
    internal GearItem GetGearItemByName(string giName)
    {
        if (string.IsNullOrEmpty(giName)) return null;
        // Adding the prefix lets callers pass a bare name such as "Rifle".
        if (!giName.StartsWith("GEAR_")) giName = "GEAR_" + giName;
        return GameUtils.PlayerManager.InstantiateItemInPlayerInventory(giName, false);
    }

    /// <summary>
    /// With forceAll true and a specific type, each name goes to both that category and the All
    /// list; with type All it is added once. An empty array returns at once. Example:
    /// ListName(["GEAR_Rifle"], GearItemType.Weapon) puts "GEAR_Rifle" in the weapon list and in
    /// the All list.
    /// </summary>
    internal void ListName(string[] names, GearItemType type = GearItemType.All, bool forceAll = true)
    {
        if (names.Length == 0) return;

        for (int i = 0; i < names.Length; i++)
        {
            // The non-short-circuit & evaluates both operands, but it gives the same result as &&
            // here because neither operand has side effects.
            if (type != GearItemType.All & forceAll) AddName(names[i], GearItemType.All);
            AddName(names[i], type);
        }
    }

    /// <summary>
    /// Add gear item name with same type to same list.
    /// </summary>
    private void ListGearNames()
    {
        // One try wraps all eight calls, so an exception stops the remaining categories from being
        // filled and is only logged.
        try
        {
            ListName(m_WeaponItemNames, GearItemType.Weapon);
            ListName(m_AmmoItemNames, GearItemType.Ammo);
            ListName(m_ToolItemNames, GearItemType.Tool);
            ListName(m_FirstAidItemNames, GearItemType.FirstAid);
            ListName(m_ClothingItemNames, GearItemType.Clothing);
            ListName(m_FoodItemNames, GearItemType.Food);
            ListName(m_SkillBookItemNames, GearItemType.SkillBook);
            ListName(m_MaterialItemNames, GearItemType.Material);
        }
        catch (Exception ex)
        {
            Debugger.Error("Failed to list game gear names, more info:\n" + (ex != null ? ex.Message : Message.ModStr.UNDEFINED));
        }
    }

    /// <summary>
    /// Get *suitable* name lists weight for catch gear name,
    /// that will get *suitable* gear espectially for custom container and natural spawn.
    /// </summary>
    internal void ResetNameListsWeight()
    {
        // The defaults sum to 300. Food at 80 therefore has an 80/300 chance, about 27%, while
        // weapons and clothing each get 10/300, about 3%. As in ListGearNames, an exception leaves
        // the later lists without a weight.
        try
        {
            TryChangeListWeight(m_WeaponItemNameList, 10);
            TryChangeListWeight(m_AmmoItemNameList, 20);
            TryChangeListWeight(m_ToolItemNameList, 40);
            TryChangeListWeight(m_FirstAidItemNameList, 50);
            TryChangeListWeight(m_ClothingItemNameList, 10);
            TryChangeListWeight(m_FoodItemNameList, 80);
            TryChangeListWeight(m_SkillBookItemNameList, 30);
            TryChangeListWeight(m_MaterialItemNameList, 60);
        }
        catch (Exception ex)
        {
            Debugger.Error("Failed to reset gear name lists weight, more info:\n" + (ex != null ? ex.Message : Message.ModStr.UNDEFINED));
        }
    }

    /// <summary>
    /// Negative values are clamped to 0. That keeps the list in the dictionary but excludes it from
    /// every roll. A list that is not yet a key is added with the given value.
    /// </summary>
    private void TryChangeListWeight(List<string> list, int value)
    {
        if (list == null)
        {
            Debugger.Error("Failed to change list weight, " + list.ToString() + " is null.");
            return;
        }
        var dict = m_GearItemListsWeightDict;
        if (dict == null)
        {
            Debugger.Error(dict.ToString() + " is null, most likely init failed.");
            return;
        }

        // Example: -5 becomes 0, so a negative weight cannot shrink the running total in
        // GetRandomNameList and shift the other categories' ranges.
        value = Mathf.Max(0, value);
        if (dict.ContainsKey(list))
        {
            // Returns early when the value is unchanged, so repeated resets leave the entry as it
            // is.
            if (dict[list] == value) return;
            dict[list] = value;
        }
        else dict.Add(list, value);
    }

    /// <summary>
    /// Lets callers change a category's weight at runtime. All is ignored, which keeps the combined
    /// list out of the weight dictionary and so out of every roll.
    /// </summary>
    internal void ChangeListWeight(GearItemType type, int value)
    {
        if (type == GearItemType.All) return;
        value = Mathf.Max(0, value);
        switch (type)
        {
            default: return;
            case GearItemType.Ammo: TryChangeListWeight(m_AmmoItemNameList, value); break;
            case GearItemType.Clothing: TryChangeListWeight(m_ClothingItemNameList, value); break;
            case GearItemType.FirstAid: TryChangeListWeight(m_FirstAidItemNameList, value); break;
            case GearItemType.Food: TryChangeListWeight(m_FoodItemNameList, value); break;
            case GearItemType.Material: TryChangeListWeight(m_MaterialItemNameList, value); break;
            case GearItemType.SkillBook: TryChangeListWeight(m_SkillBookItemNameList, value); break;
            case GearItemType.Tool: TryChangeListWeight(m_ToolItemNameList, value); break;
            case GearItemType.Weapon: TryChangeListWeight(m_WeaponItemNameList, value); break;
        }
    }

    /// <summary>
    /// Sums every weight on each call, so a change made through ChangeListWeight applies to the
    /// next roll. Zero-weight entries add nothing.
    /// </summary>
    private int GetItemNameListsTotalWeight()
    {
        int total = 0;
        foreach (int value in m_GearItemListsWeightDict.Values)
            total += value;
        return total;
    }

    /// <summary>
    /// A prefix match also accepts Unity clone names such as "GEAR_Rifle(Clone)", but no other
    /// longer name, so "GEAR_Rifle" does not match "GEAR_RifleAmmoBox".
    /// </summary>
    internal static bool GearNameCheck(GearItem gi, string giName)
    {
        if (string.IsNullOrEmpty(giName) || gi == null) return false;
        // Normalizing first lets callers pass a bare name.
        if (!giName.StartsWith("GEAR_")) giName = "GEAR_" + giName;
        return gi.gameObject.name.Equals(giName) || gi.gameObject.name.StartsWith(giName + "(");
    }

    /// <summary>
    /// Matches exact names only. Unlike the string overload, it adds no prefix and accepts no clone
    /// suffix. A null or empty list returns false.
    /// </summary>
    internal static bool GearNameCheck(GearItem gi, List<string> names)
    {
        if (gi == null || names == null || names.Count <= 0) return false;
        return names.Contains(gi.gameObject.name);
    }
}
