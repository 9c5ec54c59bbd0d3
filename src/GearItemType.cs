/*
 * Defines an internal enum of gear item categories plus a catch-all All value.
 */
using MelonLoader;
using UnityEngine;
using HarmonyLib;
using System.Reflection.Emit;
using Il2Cpp;
using ModSettings;

namespace CompositeModLittle
{
    internal enum GearItemType
    {
        /// <summary>
        /// Values follow declaration order, so Weapon is 0 and All is 8.
        /// </summary>
        Weapon, Ammo, Tool, FirstAid, Clothing, Food, SkillBook, Material, All,
    }
}
