/*
 * A blackout object that hides itself and its children once Subscribe has been called for every
 * listed key.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 黑幕：等所列的键都到齐后撤去
/// </summary>
public class BlackOut : MonoBehaviour
{
    private static BlackOut sInstance;
    public List<string> keys = new List<string>();

    public static BlackOut GetInstance()
    {
        return sInstance;
    }

    void Awake()
    {
        sInstance = this;
    }

    public void Subscribe(string key)
    {
        // Remove takes only one occurrence, so a key listed twice needs two calls. With an empty
        // list, any call deactivates the object.
        keys.Remove(key);
        if (keys.Count == 0)
        {
            gameObject.SetActiveRecursively(false);
        }
    }
}
