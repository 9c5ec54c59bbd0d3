// Stand-in for MelonLoader: the mod base class, the logger and the MelonInfo attribute that the mod
// uses, and the loader's part of a game start (load every assembly in Mods/, create each mod its
// MelonInfo names, apply the mod's Harmony patches, call OnApplicationStart).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using HarmonyLib;

namespace MelonLoader
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class MelonInfoAttribute : Attribute
    {
        public Type SystemType { get; }
        public string Name { get; }
        public string Version { get; }
        public string Author { get; }
        public string DownloadLink { get; }

        public MelonInfoAttribute(Type type, string name, string version, string author, string downloadLink = null)
        {
            SystemType = type;
            Name = name;
            Version = version;
            Author = author;
            DownloadLink = downloadLink;
        }
    }

    public abstract class MelonMod
    {
        public MelonInfoAttribute Info { get; internal set; }

        public virtual void OnApplicationStart() { }
    }

    public static class MelonLogger
    {
        public static readonly ConsoleColor DefaultTextColor = ConsoleColor.Gray;

        public class Instance
        {
            private readonly string m_Name;
            private readonly ConsoleColor m_Color;

            public Instance(string name, ConsoleColor color)
            {
                m_Name = name;
                m_Color = color;
            }

            public void Msg(string txt) => Write(m_Color, txt);
            public void Msg(string txt, params object[] args) => Write(m_Color, string.Format(txt, args));
            public void Msg(ConsoleColor txtColor, string txt) => Write(txtColor, txt);
            public void Warning(string txt) => Write(ConsoleColor.Yellow, txt);
            public void Warning(string txt, params object[] args) => Write(ConsoleColor.Yellow, string.Format(txt, args));
            public void Error(string txt) => Write(ConsoleColor.Red, txt);
            public void Error(string txt, params object[] args) => Write(ConsoleColor.Red, string.Format(txt, args));

            private void Write(ConsoleColor color, string txt) => MelonLogger.Write(m_Name, color, txt);
        }

        /// <summary>
        /// This writes to the console only. MelonLoader itself also keeps each line in its log
        /// file.
        /// </summary>
        internal static void Write(string name, ConsoleColor color, string txt)
        {
            string prefix = $"[{DateTime.Now:HH:mm:ss.fff}] " + (string.IsNullOrEmpty(name) ? "" : $"[{name}] ");
            ConsoleColor previous = Console.ForegroundColor;
            Console.ForegroundColor = color;
            Console.WriteLine(prefix + txt);
            Console.ForegroundColor = previous;
        }
    }

    /// <summary>The loader's start: MelonLoader's own folder stands beside the game's Mods folder.</summary>
    public static class MelonStartup
    {
        public static string ModsDirectory => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(MelonMod).Assembly.Location), "..", "Mods"));

        public static List<MelonMod> LoadMods()
        {
            List<MelonMod> mods = new();
            foreach (string file in Directory.GetFiles(ModsDirectory, "*.dll"))
            {
                Assembly assembly = Assembly.LoadFrom(file);
                MelonInfoAttribute info = assembly.GetCustomAttribute<MelonInfoAttribute>();
                if (info == null)
                    continue;
                MelonLogger.Write("MelonLoader", ConsoleColor.Gray, $"Loading {info.Name} v{info.Version} by {info.Author}");
                MelonMod mod = (MelonMod)Activator.CreateInstance(info.SystemType, true);
                mod.Info = info;
                new Harmony(info.Name).PatchAll(assembly);
                mods.Add(mod);
            }
            foreach (MelonMod mod in mods)
                mod.OnApplicationStart();
            return mods;
        }
    }
}
