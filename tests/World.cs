using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one world per process: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does and keeps Unity's console lines.
static class World
{
    internal static readonly List<string> Lines = new List<string>();

    static World()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "GameTests-" + Guid.NewGuid() + ".txt"));
        Engine.Log = Lines.Add;
    }

    // A saved time, as the game stores it, some seconds ago.
    internal static string Ago(double seconds) => DateTime.Now.AddSeconds(-seconds).ToBinary().ToString();

    // Fresh PlayerPrefs holding only these entries, then build index 0.
    internal static void Title(params (string key, object value)[] prefs)
    {
        Engine.Reset();
        Lines.Clear();
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, (string)value);
        }
        // One ad plugin per process: drop what earlier tests' ad objects left on it.
        foreach (string e in new[] { "OnAdRewarded", "OnAdClosed", "OnAdFailedToLoad" })
            typeof(RewardBasedVideoAd).GetField(e, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(RewardBasedVideoAd.Instance, null);
        RewardBasedVideoAd.Instance.failNextLoad = null;
        UnityEngine.Random.InitState(7);
        Play.Start();
        Play.Wait(0.1f);
    }

    // Leaves the game as Android does, then starts it again from what PlayerPrefs saved.
    internal static GameManager Relaunch()
    {
        Engine.Quit();
        Engine.Reset();
        PlayerPrefs.Load();
        Play.Start();
        Play.Send("Canvas/StartButton", "_GameSTART", null);
        Play.Wait(0.6f);
        return GameManager.Instance;
    }

    // The title's Start button, then the game scene after the fade.
    internal static GameManager Game(params (string key, object value)[] prefs)
    {
        Title(prefs);
        Play.Send("Canvas/StartButton", "_GameSTART", null);
        Play.Wait(0.6f);
        return GameManager.Instance;
    }

    // A game past the tutorial with the starting rod in the tool cell.
    internal static GameManager Playing(params (string key, object value)[] prefs) =>
        Game(new (string, object)[] { ("TUTO_SWITCH", 1), ("FISHER_TOOL", 14) }.Concat(prefs).ToArray());

    // Bait from the bait panel into the food cell, then the panel closed, as a player feeds.
    internal static void Feed(int food)
    {
        Play.Send("Canvas/Button/List_Button", "ButtonPush", "1");
        Play.Drag("Canvas/Food/Content/" + (food == 2 ? "Node02B" : "Node0" + food), "Canvas/FoodTool/FOOD_USED/Sheet/Cell");
        Play.Send("Canvas/Button/List_Button", "ButtonPush", "1");
    }

    internal static GameObject Find(string path) => Play.Find(path);
    internal static T Get<T>(string path) => Play.Find(path).GetComponent<T>();
    internal static string Item(string cellPath) => Find(cellPath).transform.GetChild(0).name;
    internal static string Cell(int n) => "Canvas/Inventory/ITEM_GET/Sheet/Cell" + n.ToString("00");
    internal static string Speech => Get<Text>("Canvas/SystemSpeech/Text").text;
    internal static float Stamina => Get<Image>("Canvas/FisherHP/Gage").fillAmount;

    // Spawns a fish of this spawner's kind on the next frame and returns it.
    internal static GameObject Spawn(string spawner)
    {
        Transform fishes = Find("Place/Coast/InstansFish").transform;
        var before = fishes.Cast<Transform>().ToList();
        MonoBehaviour appear = Find("Place/Coast/FishsAppear/" + spawner).GetComponents<MonoBehaviour>()[0];
        var time = appear.GetType().GetField("appearTime");
        time.SetValue(appear, 0f);
        Play.Wait(Play.Frame);
        time.SetValue(appear, 1000f);
        var prefab = (GameObject)(appear.GetType().GetField("obj") ?? appear.GetType().GetField("shark")).GetValue(appear);
        return fishes.Cast<Transform>().Except(before).First(t => t.tag == prefab.tag).gameObject;
    }

    // Catches a yellow puffer, which pays eleven coins where it was; returns that spot.
    internal static Vector3 Coins()
    {
        GameObject yellow = Spawn("Yellow");
        Vector3 at = yellow.transform.position;
        Tap(yellow);
        Play.Wait(0.2f);
        return at;
    }

    // Taps the middle of an object.
    internal static void Tap(GameObject go) => Play.Tap(go.transform.position.x, go.transform.position.y);

    internal static void NoExceptions() => Assert.DoesNotContain(Lines, l => l.StartsWith("Exception:"));
}
