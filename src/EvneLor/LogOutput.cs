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
		static bool initialized;

		public static void Initialize()
		{
			// The loader scene is opened once per run, so the handler is added only once.
			if (initialized) return;
			initialized = true;
			AppDomain.CurrentDomain.UnhandledException += (sender, e) => {
				Exception exception = e.ExceptionObject as Exception;
				if (exception != null) {
					Debug.LogException(exception);
				} else {
					Debug.LogError(e.ExceptionObject);
				}
			};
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
