// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the game
// scripts in src/Assets and the start in example/ call. No renderer, physics or audio.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public static void Destroy(Object obj)
    {
        // Removes at once, where Unity destroys after the current frame's updates; a component
        // given here removes nothing.
        GameObject.scene.Remove(obj as GameObject);
    }

    public static void DestroyObject(Object obj)
    {
        Destroy(obj);
    }

    public static void DontDestroyOnLoad(Object target)
    {
        ((GameObject)target).kept = true;
    }
}

public class GameObject : Object
{
    // the objects of the loaded scene, and those that DontDestroyOnLoad kept
    public static readonly List<GameObject> scene = new List<GameObject>();
    readonly List<Component> components = new List<Component>();
    public string name;
    public string tag = "Untagged";
    public bool kept;
    public bool activeSelf { get; private set; } = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T GetComponent<T>()
    {
        return (T)(object)components.Find(c => c is T);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name)
    {
        return scene.Find(o => o.name == name && o.activeSelf);
    }

    // calls the method of that name, private ones too, on every script of this object that has it
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToArray())
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A method found nowhere is passed over silently; Unity by default logs an error when
            // no script receives the message.
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position;

    public void Translate(float x, float y, float z)
    {
        position.x += x;
        position.y += y;
        position.z += z;
    }
}

public struct Vector3
{
    public float x, y, z;
}

public struct Vector2
{
    public float x, y;
    public static Vector2 up => new Vector2 { y = 1 };

    public static Vector2 operator *(Vector2 a, float d)
    {
        return new Vector2 { x = a.x * d, y = a.y * d };
    }
}

public static class Time
{
    // set by the start for each frame
    public static float deltaTime;
}

public enum KeyCode
{
    Space
}

public static class Input
{
    // the key that went down in this frame, set by the start
    public static KeyCode? keyDown;

    public static bool GetKeyDown(KeyCode key)
    {
        return keyDown == key;
    }
}

public enum ForceMode2D
{
    Impulse
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;

    // an impulse on a body of mass 1
    public void AddForce(Vector2 force, ForceMode2D mode)
    {
        velocity.x += force.x;
        velocity.y += force.y;
    }
}

public class Collision2D
{
    public Transform transform;
}

public class Collider2D : Component
{
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public AudioClip clip;
    public bool loop;
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
    }
}

public static class Application
{
    public static event Action quitting;
    // the player's writable data folder; here the working directory
    public static string persistentDataPath = ".";

    public static void Quit()
    {
        quitting?.Invoke();
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}
