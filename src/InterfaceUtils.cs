/*
 * Exposes the interface manager's instance and its panel fields through static properties, so
 * other code can reach a panel by a short name. Each property reads the static field on every
 * access, so it returns whatever the manager holds at that moment rather than a copy kept from an
 * earlier read.
 */
using Il2Cpp;

namespace CompositeModLittle;

internal static class InterfaceUtils
{
    /// <summary>
    /// The manager object itself, read the same way as the panels below.
    /// </summary>
    internal static InterfaceManager Instance => InterfaceManager.m_Instance;

    internal static Panel_BreakDown Panel_BreakDown => InterfaceManager.m_Panel_BreakDown;

    internal static Panel_HUD Panel_HUD => InterfaceManager.m_Panel_HUD;

    internal static Panel_Inventory Panel_Inventory => InterfaceManager.m_Panel_Inventory;

    internal static Panel_Container Panel_Container => InterfaceManager.m_Panel_Container;

    internal static Panel_Loading Panel_Loading => InterfaceManager.m_Panel_Loading;

    internal static Panel_Map Panel_Map => InterfaceManager.m_Panel_Map;

    internal static Panel_Inventory_Examine Panel_Inventory_Examine => InterfaceManager.m_Panel_Inventory_Examine;

    internal static Panel_BodyHarvest Panel_BodyHarvest => InterfaceManager.m_Panel_BodyHarvest;

    internal static Panel_PickWater Panel_PickWater => InterfaceManager.m_Panel_PickWater;

    internal static Panel_FireStart Panel_FireStart => InterfaceManager.m_Panel_FireStart;

    internal static Panel_IceFishingHoleClear Panel_IceFishingHoleClear => InterfaceManager.m_Panel_IceFishingHoleClear;

    internal static Panel_IceFishing Panel_IceFishing => InterfaceManager.m_Panel_IceFishing;
}
