using MelonLoader;
using Il2CppMono.Xml;
using UnityEngine;
using UnityEngine.Assertions;
using HarmonyLib;
using System.Reflection.Emit;
using Il2CppUI_Panels;
using Il2CppSkating;
using Il2CppNodeCanvas.StateMachines;
using Il2CppNodeCanvas.BehaviourTrees;
using Il2CppHand_Interacts;
using Il2CppSetPieces.LongFall;
using Il2Cpp;
using Il2CppMono.Xml.Dom;
using Il2CppUI_Panels.Bottom_Bar;
using Il2CppInventory;
using Il2CppXGamingRuntime.Interop;
using ModSettings;

namespace CompositeModLittle
{
    /// <summary>
    /// Categories for grouping gear items in settings.
    /// </summary>
    internal enum GearItemType
    {
        /// <summary>
        /// All must stay last, since it stands for every category rather than one.
        /// </summary>
        Weapon, Ammo, Tool, FirstAid, Clothing, Food, SkillBook, Material, All,
    }
}
