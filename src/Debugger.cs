/*
 * Writes prefixed log lines through one MelonLogger instance and checks files in the Mods folder.
 * ModFileCheck reports a missing file (an error for a dependency, a warning otherwise) and returns
 * false. For an existing .dll it loads the assembly to read its title and version, and the check
 * type decides the result. Existing .json, .modcomponent and other files are only logged and
 * accepted.
 */
using MelonLoader;
using System;
using System.IO;
using System.Reflection;

namespace CompositeModLittle {
    public static class Debugger {

        /// <summary>
        /// Location is the MelonLoader assembly file, so the first ".." steps to its folder and the
        /// second to that folder's parent. C:\Game\MelonLoader\MelonLoader.dll gives C:\Game\Mods.
        /// Path.Combine uses the platform's separator.
        /// </summary>
        public static readonly string MOD_DIR = Path.GetFullPath( Path.Combine( typeof( MelonMod ).Assembly.Location, "..", "..", "Mods" ) );

        /// <summary>
        /// Read by the pickup and give-back handlers to add extra log lines; only code in this
        /// assembly can set it.
        /// </summary>
        private static bool m_ModIsBeta = false;

        public static bool ModIsBeta { get => m_ModIsBeta; internal set => m_ModIsBeta = value; }

        /// <summary>
        /// Created once with no name and the default text color; every Log, Warning and Error
        /// overload goes through it.
        /// </summary>
        private static readonly MelonLogger.Instance m_Logger = new MelonLogger.Instance( null, MelonLogger.DefaultTextColor );

        public enum DebugType {

            Info,
            Warning,
            Error
        }

        public enum ModFileType {

            Dependence,
            Conflict,
            Normal
        }

        /// <summary>
        /// Prefixes a message by its type; for example, Info with "hello" gives "[INFO]: hello".
        /// Unlisted values fall back to the Info prefix.
        /// </summary>
        public static string GetModDebugString( string msg, DebugType type ) {

            string typeStr;

            switch ( type ) {

                case DebugType.Info: typeStr = "[INFO]: "; break;
                case DebugType.Warning: typeStr = ": "; break;
                case DebugType.Error: typeStr = ": "; break;
                default: typeStr = "[INFO]: "; break;
            }

            return typeStr + msg;
        }

        public static string GetDllModFileTypeString( string path, ModFileType type ) {

            Assembly assembly = Assembly.LoadFrom( path );
            Version version = assembly.GetName().Version;
            string title = assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
            string versionStr = $" [v{version.Major}.{version.Minor}.{version.Build}]";

            switch ( type ) {

                case ModFileType.Conflict: return "存在冲突MOD: " + title + versionStr;
                case ModFileType.Dependence: return "已安装依赖MOD: " + title + versionStr;
                case ModFileType.Normal: return "已安装MOD: " + title + versionStr;
                default: return "已安装MOD: " + title + versionStr;
            }
        }

        public static bool DllModFileVersionIsEligible( string fileName, string minVersion ) {

            Version fileVersion = Assembly.LoadFrom( Path.Combine( MOD_DIR, fileName ) ).GetName().Version;
            Version minimumVersion = new Version( minVersion );

            if ( fileVersion < minimumVersion )
                return false;
            else
                return true;
        }

        /// <summary>
        /// The extension tests are case-sensitive suffix checks, so "X.DLL" falls to the plain
        /// existing-file case. For a .dll, Conflict logs an error and returns false even though the
        /// file exists. Dependence returns true only when the version is high enough, and Normal or
        /// other types log and return true.
        /// </summary>
        public static bool ModFileCheck( string fileName, string minVersion, ModFileType type ) {

            string path = Path.Combine( MOD_DIR, fileName );

            if ( !File.Exists( path ) ) {

                if ( type == ModFileType.Dependence )
                    Error( "未发现依赖MOD: " + fileName );
                else
                    Warning( "未发现MOD文件: " + fileName );

                return false;
            }

            if ( fileName.EndsWith( ".dll" ) ) {

                string title = GetDllModFileTypeString( path, type );

                switch ( type ) {

                    case ModFileType.Conflict:
                        Error( title );
                        return false;

                    case ModFileType.Dependence:
                        if ( DllModFileVersionIsEligible( fileName, minVersion ) )
                            Log( ConsoleColor.Cyan, title );
                        else {

                            Error( "依赖MOD: " + fileName + " 版本过低，需要更新至更高的版本！" );
                            return false;
                        }

                        return true;

                    case ModFileType.Normal:
                        Log( title );
                        return true;

                    default:
                        Log( title );
                        return true;
                }
            }
            else if ( fileName.EndsWith( ".json" ) ) {

                Log( "已存在MOD设置文件: " + fileName );
                return true;
            }
            else if ( fileName.EndsWith( ".modcomponent" ) ) {

                Log( "已存在MOD资源文件: " + fileName );
                return true;
            }
            else {

                Log( "已存在MOD文件: " + fileName );
                return true;
            }
        }

        internal static void Log( string msg ) =>
            m_Logger.Msg( GetModDebugString( msg, DebugType.Info ) );
        /// <summary>
        /// The extra arguments are passed to the MelonLogger call along with the prefixed message.
        /// </summary>
        internal static void Log( string msg, params object[] obj ) =>
            m_Logger.Msg( GetModDebugString( msg, DebugType.Info ), obj );
        internal static void Log( ConsoleColor consoleColor, string msg ) =>
            m_Logger.Msg( consoleColor, GetModDebugString( msg, DebugType.Info ) );
        internal static void Warning( string msg ) =>
            m_Logger.Warning( GetModDebugString( msg, DebugType.Warning ) );
        internal static void Warning( string msg, params object[] obj ) =>
            m_Logger.Warning( GetModDebugString( msg, DebugType.Warning ), obj );
        internal static void Error( string msg ) =>
           m_Logger.Error( GetModDebugString( msg, DebugType.Error ) );
        internal static void Error( string msg, params object[] obj ) =>
           m_Logger.Error( GetModDebugString( msg, DebugType.Error ), obj );
    }
}
