/*
 * Plays the Resources clip "Sounds/" + name once, through the AudioSource that ComponentHelper.Get
 * returns for this object.
 */
using UnityEngine;
using Jalrinor.Components;
using Jalrinor.Res;

public class SoundManager : Jalrinor.Cs.SingletonScript<SoundManager>
{
    public void PlayEffect(string name)
    {
        ComponentHelper.Get<AudioSource>(gameObject).PlayOneShot(ResManager.Load<AudioClip>("Sounds/" + name));
    }
}
