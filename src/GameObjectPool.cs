/*
 * Lazily created registry of scene objects by name. Program registers objects here, and
 * BoxingUIEpic and the state printout look them up.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's objects kept by their names.
/// </summary>
public class GameObjectPool
{
    private static GameObjectPool sInstance;
    private Dictionary<string, GameObject> pool = new Dictionary<string, GameObject>();

    public static GameObjectPool GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new GameObjectPool();
        }
        return sInstance;
    }

    public void Add(GameObject go)
    {
        // Keyed by the name at the time of adding, so a second object with that name replaces the
        // first.
        pool[go.name] = go;
    }

    public GameObject Find(string name)
    {
        GameObject go;
        pool.TryGetValue(name, out go);
        // Returns null when nothing is registered under the name.
        return go;
    }

    public T FindComponent<T>(string name) where T : Component
    {
        GameObject go = Find(name);
        return go == null ? null : go.GetComponent<T>();
    }
}
