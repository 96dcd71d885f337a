// Stand-in for the Unity engine's application services: Application, SystemLanguage, Screen,
// SystemInfo, WWW, Resources, Debug and LogType.
using System;
using System.Net;

namespace UnityEngine
{
    /// <summary>
    /// Two languages only, unlike Unity's long list.
    /// </summary>
    public enum SystemLanguage { English, Russian }

    public enum LogType { Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static LogCallback logCallback;

        public static int loadedLevel { get; internal set; }
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static string persistentDataPath = "save";

        /// <summary>The level loads at the end of the current step, as in the engine.</summary>
        public static void LoadLevel(int index)
        {
            PlayerLoop.pendingLevel = index;
        }

        /// <summary>Ends the run; the engine writes PlayerPrefs on the way out.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            PlayerLoop.quitRequested = true;
        }

        /// <summary>No browser or store here: the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            logCallback = handler;
        }
    }

    public static class Screen
    {
        public static int width = 480;
        public static int height = 320;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed text here, unlike Unity, which reports the device's own model; the graphics
        /// values below are fixed too.
        /// </summary>
        public static string deviceModel { get { return "PC"; } }
        public static string operatingSystem { get { return Environment.OSVersion.VersionString; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string graphicsDeviceName { get { return "none"; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static string graphicsDeviceVersion { get { return "none"; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }

    public static class WWW
    {
        /// <summary>Form encoding: a space becomes '+'.</summary>
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Empty here and returns nothing, unlike Unity, which unloads unreferenced assets and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class Debug
    {
        public static void LogException(Exception exception)
        {
            Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }

        static void Write(string condition, string stackTrace, LogType type)
        {
            Console.Error.WriteLine(type + ": " + condition + Environment.NewLine + stackTrace);
            if (Application.logCallback != null) Application.logCallback(condition, stackTrace, type);
        }
    }
}
