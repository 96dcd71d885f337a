using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts every static of the game assembly back as a new process has it, and gives each run its
/// own save folder.
/// </summary>
static class Fresh
{
    static Dictionary<FieldInfo, object> initial;

    public static string Start()
    {
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(Control).Assembly.GetTypes())
            {
                if (type.Name.StartsWith("<") || type.ContainsGenericParameters) continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral && !field.IsInitOnly) initial[field] = field.GetValue(null);
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> pair in initial) pair.Key.SetValue(null, pair.Value);
        string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = data;
        return data;
    }
}
