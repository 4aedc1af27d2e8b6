/*
 * Divides each comma-separated channel by 255, so "255,128,0" gives (1, 0.502, 0) with an alpha of
 * 1.
 */
using System.Linq;
using UnityEngine;

public class StringUtils
{
    // "r,g,b" 或 "r,g,b,a"，各为0到255
    public static Color ToColor(string color)
    {
        float[] values = color.Split(',').Select(value => float.Parse(value) / 255f).ToArray();
        return new Color(values[0], values[1], values[2], values.Length > 3 ? values[3] : 1f);
    }
}
