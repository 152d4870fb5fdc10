using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The plainest layouts the scripts look up.</summary>
static class Scene
{
    /// <summary>An active object with these components.</summary>
    public static GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>An inactive object, for a script whose Awake or OnEnable needs its fields set first.</summary>
    public static GameObject Hidden(string name, params Type[] components)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject go = Make(name, components);
        go.transform.parent = parent.transform;
        return go;
    }
}
