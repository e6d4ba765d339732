using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds objects the way a scene holds them: inactive, inspector fields set, then activated so
/// Awake and Start run as in Unity. Every test starts from Reset.
/// </summary>
static class Scene
{
    /// <summary>A fresh engine and an empty save folder.</summary>
    public static void Reset()
    {
        EngineHost.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    }

    /// <summary>An inactive object, optionally tagged and parented.</summary>
    public static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
            go.SetActive(true);
        }
        return go;
    }

    /// <summary>An active child holding component T.</summary>
    public static T Child<T>(Transform parent, string name) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>The persistent menu objects: GameController (its defaults set before it wakes), LocalizationManager, AdsManager, SceneFader, MenuAudioManager, GooglePlayLnA.</summary>
    public static GameController Game(Action<PlayerSaveScript> save = null)
    {
        GameObject go = Obj("GameController");
        GameController gc = go.AddComponent<GameController>();
        var defaults = ScriptableObject.CreateInstance<GamePlayDefaultObject>();
        defaults.swipeDrawTime = 1f;
        defaults.swipeWaitTime = 2f;
        defaults.spinWatchVideoWaitTime = 60000f;
        gc.gamePlayDefaultObject = defaults;
        go.AddComponent<LocalizationManager>();
        go.AddComponent<AdsManager>();
        go.AddComponent<SceneFader>();
        go.AddComponent<GooglePlayLnA>();
        GameObject menuAudio = Obj("MenuAudio");
        menuAudio.AddComponent<MenuAudioManager>().sounds = new AudioSource[0];
        menuAudio.SetActive(true);
        GameAudioManager gameAudio = go.AddComponent<GameAudioManager>();
        gameAudio.sounds = new AudioSource[0];
        go.SetActive(true);
        save?.Invoke(gc.playerDets);
        return gc;
    }

    /// <summary>An active root object holding component T (for objects whose inspector fields can wait).</summary>
    public static T Live<T>(string name, string tag = "Untagged") where T : Component
    {
        GameObject go = Obj(name, null, tag);
        T c = go.AddComponent<T>();
        go.SetActive(true);
        return c;
    }

    /// <summary>A 2D contact from a new collider tagged tag: a trigger, or with collision a Collision2D.</summary>
    public static void Contact(Component target, string tag, bool collision = false)
    {
        Collider2D other = Live<BoxCollider2D>(tag, tag);
        target.SendMessage(collision ? "OnCollisionEnter2D" : "OnTriggerEnter2D", collision ? (object)new Collision2D(other) : other);
    }

    /// <summary>A sound for GameAudioManager.PlaySound, found by its clip's name.</summary>
    public static AudioSource Sound(string clip)
    {
        GameAudioManager audio = GameAudioManager.instance;
        AudioSource s = audio.gameObject.AddComponent<AudioSource>();
        s.clip = new AudioClip { name = clip };
        audio.sounds = audio.sounds.Append(s).ToArray();
        return s;
    }

    /// <summary>Asserts two positions agree within tolerance (Vector3.Equals is exact).</summary>
    public static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
    {
        Xunit.Assert.True(Vector3.Distance(expected, actual) <= tolerance, "expected " + expected + ", got " + actual);
    }

    /// <summary>Sets a field the inspector would set, private ones included.</summary>
    public static void Set(object target, string field, object value)
    {
        FieldOf(target, field).SetValue(target, value);
    }

    public static T Get<T>(object target, string field)
    {
        return (T)FieldOf(target, field).GetValue(target);
    }

    static FieldInfo FieldOf(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null)
            {
                return f;
            }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }
}
