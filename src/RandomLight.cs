/*
 * Each frame, with probability chance, one registered Flasher is picked at random and flashed;
 * GetInstance returns the last instance to run Awake.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 随机闪光：不时随机让一个闪光体闪一下
/// </summary>
public class RandomLight : MonoBehaviour
{
    private static RandomLight sInstance;
    public float chance = 0.05f;
    public List<Flasher> flashers = new List<Flasher>();

    public static RandomLight GetInstance()
    {
        return sInstance;
    }

    void Awake()
    {
        sInstance = this;
    }

    public void Register(Flasher flasher)
    {
        flashers.Add(flasher);
    }

    void Update()
    {
        if (flashers.Count > 0 && Random.value < chance)
        {
            // The modulo guards against Random.value being exactly 1: with 3 flashers, index 3
            // wraps to 0.
            flashers[(int)(Random.value * flashers.Count) % flashers.Count].Flash();
        }
    }
}
