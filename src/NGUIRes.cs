/*
 * Splits an icon at its last slash: "ui/menu/star" loads the prefab "Atlas/ui/menu" and takes its
 * UIAtlas, with the sprite name "star".
 */
using UnityEngine;
using Jalrinor.Res;

/// <summary>
/// 图标名为"图集/精灵"
/// </summary>
public class NGUIRes
{
    public static UIAtlas GetAtlas(string icon)
    {
        return ResManager.Load<GameObject>("Atlas/" + icon.Substring(0, icon.LastIndexOf('/'))).GetComponent<UIAtlas>();
    }

    public static string GetSpriteName(string icon)
    {
        return icon.Substring(icon.LastIndexOf('/') + 1);
    }
}
