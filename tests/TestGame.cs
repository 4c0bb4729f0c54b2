// A game for one test: a fresh save folder (optionally seeded with saved keys), the Start scene,
// then the Game scene as the example host loads it; at the end the game quits and the folder goes.
// The game's static caches outlive a scene in one process, so they are cleared as a new process
// would have them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class TestGame : IDisposable
{
    public readonly string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    // The engine's log (its standard error), and the exceptions the game's code threw (the engine
    // logs them and goes on).
    readonly StringWriter err = new StringWriter();
    readonly TextWriter console = Console.Error;
    public List<string> log { get { return new List<string>(err.ToString().Split(Environment.NewLine)); } }
    public List<string> exceptions { get { return log.FindAll(l => Regex.IsMatch(l, @"^[\w.]*Exception: ")); } }

    public TestGame(bool tutorialDone = true, Action seed = null)
    {
        ResetStatics();
        Set(typeof(GooglePlayGames.PlayGamesPlatform), "instance", null);
        Console.SetError(err);
        Application.persistentDataPath = dir;
        Directory.CreateDirectory(dir);
        PlayerPrefs.Reload();
        // A played save: the tutorial done and the first trophy (a new save's money wins it) shown,
        // so that no dialog covers the game view.
        if (tutorialDone) { PlayerPrefs.SetInt("Tutorial", 1); PlayerPrefs.SetInt("Trophy0", 1); }
        seed?.Invoke();
        PlayerPrefs.Save();
        Host.Start(dir);
        Host.Frames(3);
    }

    public static T Get<T>() where T : UnityEngine.Object
    {
        T[] all = UnityEngine.Object.FindObjectsOfType<T>();
        return all.Length > 0 ? all[0] : null;
    }

    // Quits as the engine does (saving) and starts the same save again.
    public void Restart()
    {
        Host.Quit();
        ResetStatics();
        Host.Start(dir);
        Host.Frames(3);
    }

    public void Dispose()
    {
        Host.Quit();
        Console.SetError(console);
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }

    static void Set(Type type, string field, object value)
    {
        FieldInfo f = type.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        object current = f.GetValue(null);
        if (value == null && current is IDictionary d && !f.IsInitOnly) d.Clear();
        else f.SetValue(null, value);
    }

    static void ResetStatics()
    {
        Set(typeof(ItemsAttrs), "itemsHash", null);
        Set(typeof(ItemsAttrs), "itemCount", null);
        Set(typeof(ItemsAttrs), "dataMode", -1);
        typeof(FishsAttrs).GetField("fishsHash", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Set(typeof(ShipsAttrs), "shipsHash", null);
        Set(typeof(SocialController), "instance", null);
        Set(typeof(ShopController), "instance", null);
        SecurePrefs.instance = new SecurePrefs();
        ShipScreenManager.isEdit = false;
        FishValues.collected = 0;
        Social.Active = null;
        Time.timeScale = 1;
    }
}
