/*
 * Keeps an ordered list of shown UI characters with their data, and switches the pooled object
 * with each character's name on or off. It also plays an animation clip on a pooled object. Begin
 * and End are reported to a callback from a coroutine on this singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Components;

public enum UICommandState { Begin, End }

/// <summary>
/// 界面角色的管理：记录依次展示的角色及其数据，并显示或隐藏池中同名的物体
/// </summary>
public class BoxingUIEpic : Jalrinor.Cs.SingletonScript<BoxingUIEpic>
{
    public enum CharacterName { GymPause, QuitGame, Energy, VideoReward }

    /// <summary>
    /// Display order, oldest first; Assist moves a character to the end.
    /// </summary>
    public List<CharacterName> characters = new List<CharacterName>();
    public Dictionary<CharacterName, object> datas = new Dictionary<CharacterName, object>();

    // 置于最上层展示
    public void Usurp(CharacterName character)
    {
        Assist(character, null);
    }

    // 带数据展示于其他角色旁
    public void Assist(CharacterName character, object data)
    {
        // Removing first means a repeat call moves the character to the end instead of listing it
        // twice, and it replaces the character's data.
        characters.Remove(character);
        characters.Add(character);
        datas[character] = data;
        SetActive(character, true);
    }

    public void Retire(CharacterName character)
    {
        characters.Remove(character);
        datas.Remove(character);
        SetActive(character, false);
    }

    private void SetActive(CharacterName character, bool active)
    {
        // A character with no pooled object of that name only changes the list.
        GameObject go = GameObjectPool.GetInstance().Find(character.ToString());
        if (go != null)
        {
            go.SetActiveRecursively(active);
        }
    }

    public static void RunUICommand(string name, string clip, Action<UICommandState> callback)
    {
        RunUICommand(GameObjectPool.GetInstance().Find(name), clip, callback);
    }

    public static void RunUICommand(GameObject go, string clip, Action<UICommandState> callback)
    {
        // The Animation is found or added on the object. An unknown name gives a null object, and
        // ComponentHelper.Get throws on it.
        GetInstance().StartCoroutine(RunUICommand(ComponentHelper.Get<Animation>(go), clip, callback));
    }

    private static IEnumerator RunUICommand(Animation animation, string clip, Action<UICommandState> callback)
    {
        animation.Play(clip);
        // Begin is reported right after Play, and End on the first frame the animation is no
        // longer playing.
        callback(UICommandState.Begin);
        while (animation.isPlaying)
        {
            yield return 0;
        }
        callback(UICommandState.End);
    }
}
