using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new run of the game would: the engine's and the game's static fields get
// back the values they had before the first test, with new empty collections.
public abstract class GameTest
{
    static readonly List<(FieldInfo, object)> initial = new[] { typeof(Engine), typeof(Adds), typeof(Game) }
        .SelectMany(t => t.Assembly.GetTypes())
        .Where(t => !t.ContainsGenericParameters && !t.IsDefined(typeof(CompilerGeneratedAttribute)))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null)))
        .ToList();

    protected GameTest()
    {
        foreach (var (field, value) in initial)
            field.SetValue(null, value is IEnumerable && !(value is string) && !(value is Array) ? Activator.CreateInstance(value.GetType()) : value);
        // Nothing listens there, so the settings download fails at once unless a test starts the service.
        Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:1");
    }

    protected static T Script<T>() => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    protected static Transform At(string name) => Game.Find(name).transform;

    protected static bool Logged(string text) => Engine.Log.Any(line => line.Contains(text));

    protected static void RunUntil(Func<bool> done, float seconds)
    {
        for (int frames = (int)(seconds * 60); frames > 0 && !done(); frames--)
            Engine.Frame();
        Assert.True(done());
    }
}
