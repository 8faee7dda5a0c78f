// Stand-in for the Unity engine's object model: named objects, GameObjects holding components, and
// the transform hierarchy. Only the members that the packs, the example and the tests call; no
// frames, rendering, audio playback or active state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    public string name { get; set; }

    /// <summary>
    /// Makes a new GameObject named "(Clone)" after the original, holding a copy of each of its
    /// components, and places it under <paramref name="parent"/>. Only GameObjects are cloned here.
    /// </summary>
    public static T Instantiate<T>(T original, Transform parent) where T : Object
    {
        GameObject source = (GameObject)(Object)original;
        GameObject clone = new GameObject(source.name + "(Clone)");
        foreach (Component component in source.components.Where(component => component is not Transform))
        {
            clone.Attach((Component)component.MemberwiseClone());
        }
        clone.transform.parent = parent;
        return (T)(Object)clone;
    }

    /// <summary>
    /// Takes a GameObject out of the hierarchy, so that later searches from its old parents don't
    /// find it.
    /// </summary>
    public static void Destroy(Object obj)
    {
        ((GameObject)obj).transform.parent = null;
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = [];

    public GameObject(string name)
    {
        this.name = name;
        transform = Attach(new Transform());
    }

    public Transform transform { get; }

    public T AddComponent<T>() where T : Component => Attach(Activator.CreateInstance<T>());

    internal T Attach<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Searches this object's own components first, then its children's, depth first.
    /// </summary>
    public T GetComponentInChildren<T>() => SelfAndChildren().OfType<T>().FirstOrDefault();

    IEnumerable<Component> SelfAndChildren() =>
        components.Concat(transform.children.SelectMany(child => child.gameObject.SelfAndChildren()));
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    /// <summary>
    /// There is no active state here, so inactive children are searched either way.
    /// </summary>
    public T GetComponentInChildren<T>(bool includeInactive) => gameObject.GetComponentInChildren<T>();
}

public class Transform : Component
{
    internal readonly List<Transform> children = [];
    Transform parentTransform;

    /// <summary>
    /// Setting the parent moves this transform from the old parent's children to the new one's.
    /// </summary>
    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            parentTransform?.children.Add(this);
        }
    }
}

public class MonoBehaviour : Component {}

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
}
