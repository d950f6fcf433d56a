// Stand-in for Unity's engine (UnityEngine, 4.x API): only the members the scripts and the host use; no physics, no rendering.
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2{
    public float x, y;
    public Vector2 (float x, float y){
        this.x = x;
        this.y = y;
    }
    public override string ToString () => $"({x}, {y})";
}

public struct Vector3{
    public float x, y, z;
    public Vector3 (float x, float y, float z){
        this.x = x;
        this.y = y;
        this.z = z;
    }
}

/// <summary>
/// Only six key codes exist here; Unity's KeyCode has many more.
/// </summary>
public enum KeyCode{ R, Escape, W, S, UpArrow, DownArrow }

public class Object{
    public bool destroyed;
    public static void Destroy (Object obj){
        obj.destroyed = true;
    }
}

public class GameObject : Object{
    public string name;
    public string tag = "Untagged";
    public Transform transform = new Transform();
    public List<Component> components = new List<Component>();
    public GameObject (string name){
        this.name = name;
    }
    public T AddComponent<T> () where T : Component, new(){
        var component = new T{ gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T> () where T : Component => (T)components.Find(c => c is T);
    public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
}

public class Component : Object{
    public GameObject gameObject;
    public string tag => gameObject.tag;
    public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
}

public class MonoBehaviour : Component{}

public class Transform{
    public Vector3 position;
}

public class Rigidbody2D : Component{
    public Vector2 velocity;
}

public class Collider2D : Component{}

public class BoxCollider2D : Collider2D{
    public Vector2 size, center;
}

public class Collision2D{
    public Collider2D collider;
}

public class Camera : Component{
    public float orthographicSize = 5;
    public Vector3 ScreenToWorldPoint (Vector3 position){
        var halfWidth = orthographicSize * Screen.width / Screen.height;
        // This mapping ignores the camera's own position and treats the camera as centred at the
        // origin, unlike Unity.
        return new Vector3((position.x * 2 / Screen.width - 1) * halfWidth, (position.y * 2 / Screen.height - 1) * orthographicSize, position.z);
    }
}

public static class Screen{
    /// <summary>
    /// These are fixed at 1024 by 768 here; Unity reports the actual window size.
    /// </summary>
    public static int width = 1024, height = 768;
}

public static class Input{
    public static HashSet<KeyCode> held = new HashSet<KeyCode>();
    public static bool GetKey (KeyCode key) => held.Contains(key);
}

public static class Application{
    public static string levelToLoad;
    public static bool quitting;
    public static void LoadLevel (string name){
        // This only records the name; Unity loads the level itself.
        levelToLoad = name;
    }
    public static void Quit (){
        quitting = true;
    }
}

public static class Debug{
    public static void Log (object message){
        System.Console.WriteLine(message);
    }
}
