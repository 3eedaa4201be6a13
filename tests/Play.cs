// Test helper: starts the example's scene as the program does, with a fresh or a kept save, and
// plays it (frames, keys, taps) while catching what the game prints.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public const string Content = "Canvas/MainWindow/ScrollView/Content/";
    public static StringWriter Log = new StringWriter();

    /// <summary>
    /// A new run of the program: the engine, the managers and the messages start empty; the save
    /// is wiped unless keepSave.
    /// </summary>
    public static void Start(int width = 1080, int height = 1920, bool keepSave = false)
    {
        Engine.Reset();
        if (!keepSave)
        {
            PlayerPrefs.DeleteAll();
        }
        foreach (Type type in typeof(GameMgr).Assembly.GetTypes())
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && !t.ContainsGenericParameters && t.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static) != null)
                {
                    t.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                }
            }
        }
        ((IDictionary)typeof(Send).GetField("msgMap", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        Application.isQuitting = false;
        UnityEngine.Random.InitState(7);
        Screen.SetResolution(width, height, false);
        Log = new StringWriter();
        Console.SetOut(Log);
        SceneBuilder.Build();
        Engine.Step(1 / 60f);
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            Engine.Step(1 / 60f);
        }
    }

    /// <summary>
    /// Runs until the condition holds, at most the given seconds; true when it held.
    /// </summary>
    public static bool WaitFor(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !condition(); i++)
        {
            Engine.Step(1 / 60f);
        }
        return condition();
    }

    public static void Key(KeyCode key)
    {
        Input.Press(key);
        Engine.Step(1 / 60f);
    }

    /// <summary>
    /// Taps the button at the path, as a player can: only while it is shown and enabled.
    /// </summary>
    public static void Click(string path)
    {
        Button button = GameObject.Find(path).GetComponent<Button>();
        Assert.True(button.enabled && button.gameObject.activeInHierarchy, path + " is not clickable");
        button.onClick.Invoke();
    }

    public static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    public static bool Shown(string path)
    {
        GameObject go = GameObject.Find(path);
        return go != null && go.activeInHierarchy;
    }

    public static int Gold
    {
        get { return Singleton<CurrencyMgr>.Instance.Gold; }
        set { Singleton<CurrencyMgr>.Instance.Gold = value; }
    }

    public static int Level
    {
        get { return Singleton<LevelMgr>.Instance.curLevel; }
    }

    public static GameObject Stone
    {
        get
        {
            var list = SingletonMonoBehavior<SpawnEnemyProxy>.Instance.stoneList;
            return list.Count > 0 ? list[0] : null;
        }
    }

    public static int Count(string what)
    {
        return Log.ToString().Split(what).Length - 1;
    }

    public static T Private<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }
}
