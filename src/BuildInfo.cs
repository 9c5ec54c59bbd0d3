using MelonLoader;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
[assembly: AssemblyTitle( CompositeModLittle.BuildInfo.Name )]
[assembly: AssemblyVersion( CompositeModLittle.BuildInfo.AssemblyVersion )]
[assembly: MelonInfo( typeof( CompositeModLittle.CompositeMod ), CompositeModLittle.BuildInfo.Name, CompositeModLittle.BuildInfo.Version, CompositeModLittle.BuildInfo.Author, CompositeModLittle.BuildInfo.DownloadLink )]
namespace CompositeModLittle
{
    /// <summary>
    /// Mod identity constants read by MelonLoader assembly attributes and ModSettings; all are
    /// const, so changes need a rebuild of every referencing assembly.
    /// </summary>
    internal static class BuildInfo
    {
        public const string Name = "CompositeModLittle"; // Name of the Mod.  (MUST BE SET)
        /// <summary>
        /// Chinese display name shown in menus; Name stays ASCII as the internal identifier.
        /// </summary>
        public const string CNName = "多项参数修改MOD"; // Name of the Mod.  (MUST BE SET)
        public const string Description = "基于MelonLoader和ModSettings的内置修改器。"; // Description for the Mod.  (Set as null if none)
        public const string Author = "Kestrel Vane"; // Author of the Mod.  (MUST BE SET)
        public const string Copyright = "Copyright © 2021-2022 Kestrel Vane"; // Copyright for the Mod.  (Set as null if none)
        public const string Company = "mods.example/u/10000001"; // Company that made the Mod.  (Set as null if none)
        public const string Version = "1.3.1"; // Version of the Mod.  (MUST BE SET)
        /// <summary>
        /// Four-part form of Version; keep both in step.
        /// </summary>
        public const string AssemblyVersion = "1.3.1.0"; // Version of the Mod.  (MUST BE SET)
        /// <summary>
        /// Null means no download link is given.
        /// </summary>
        public const string DownloadLink = null; // Download Link for the Mod.  (Set as null if none)
    }
}
