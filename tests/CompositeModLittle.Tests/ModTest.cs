using System;
using System.IO;
using System.Reflection;
using Il2Cpp;
using MelonLoader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CompositeModLittle.Tests;

/// <summary>Starts the mod once, the way the host does: the MelonLoader stand-in loads Mods/.</summary>
public static class Host
{
    public static readonly StringWriter Log = new();
    public static readonly string SettingsFile = Path.Combine(MelonStartup.ModsDirectory, "CompositeModLittle.json");

    static Host()
    {
        File.Delete(SettingsFile);
        Console.SetOut(Log);
        MelonStartup.LoadMods();
    }

    public static void Start() { }
}

/// <summary>Each test starts from a new game and the options' defaults.</summary>
public abstract class ModTest
{
    private static readonly CompositeModSettings s_Defaults = new();

    protected ModTest()
    {
        Host.Start();
        GameManager.Reset();
        GearManager.m_Prefabs.Clear();
        Input.EndFrame();
        Time.deltaTime = 0.02f;
        foreach (FieldInfo field in typeof(CompositeModSettings).GetFields(BindingFlags.Public | BindingFlags.Instance))
            field.SetValue(Settings.options, field.GetValue(s_Defaults));
    }

    private protected static CompositeModSettings Options => Settings.options;
    protected static PlayerManager Player => GameManager.GetPlayerManagerComponent();

    /// <summary>One frame in which the given key is released.</summary>
    protected static void ReleaseKey(KeyCode key, Action update)
    {
        Input.ReleaseKey(key);
        update();
        Input.EndFrame();
    }

    protected static T New<T>(string name = "Object") where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>A gear item lying in the scene, with the given item components.</summary>
    protected static GearItem NewGear(string name, params Type[] components)
    {
        GearItem gi = New<GearItem>(name);
        foreach (Type t in components)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(gi.gameObject, null);
        GearManager.m_Gear.Add(gi);
        return gi;
    }
}
