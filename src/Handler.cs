/*
 * Runs a callback after a delay through a coroutine on this singleton, and the callback receives
 * null.
 */
using System;
using System.Collections;
using UnityEngine;

public class Handler : Jalrinor.Cs.SingletonScript<Handler>
{
    public void HandleDelay(Action<object> callback, float seconds)
    {
        StartCoroutine(Delay(callback, seconds));
    }

    private IEnumerator Delay(Action<object> callback, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        callback(null);
    }
}
