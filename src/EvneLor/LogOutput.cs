using System;
using System.IO;
using UnityEngine;

namespace EvneLor.Unity.Utils
{
	/// <summary>
	/// Routes exceptions that no script caught into the log.
	/// </summary>
	public static class DebugHandler
	{
		public static void Initialize()
		{
			AppDomain.CurrentDomain.UnhandledException += (sender, e) => Debug.LogException((Exception)e.ExceptionObject);
		}
	}

	/// <summary>
	/// Writes every log message to log.txt in Application.persistentDataPath.
	/// </summary>
	public static class LogOutput
	{
		public static void Initialize()
		{
			Application.RegisterLogCallback(Write);
		}

		static void Write(string condition, string stackTrace, LogType type)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.AppendAllText(Path.Combine(Application.persistentDataPath, "log.txt"),
			                   DateTime.Now.ToString("s") + " " + type + ": " + condition + Environment.NewLine + stackTrace + Environment.NewLine);
		}
	}
}
