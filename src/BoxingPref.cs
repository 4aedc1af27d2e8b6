/*
 * Lazily created wrapper over PlayerPrefs for the tutorial flag, the energy values and the install
 * day.
 */
using System;
using UnityEngine;

/// <summary>
/// 保存在PlayerPrefs中的设置
/// </summary>
public class BoxingPref
{
    private static BoxingPref sInstance;

    public static BoxingPref GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new BoxingPref();
        }
        return sInstance;
    }

    public bool tutorialPlaying
    {
        // Stored as 1 or 0. With nothing stored, the tutorial counts as playing.
        get { return PlayerPrefs.GetInt("tutorialPlaying", 1) == 1; }
        set { PlayerPrefs.SetInt("tutorialPlaying", value ? 1 : 0); }
    }

    public int energyCurrent
    {
        // Unset energy reads 4 out of a maximum of 5, and the maximum has no setter.
        get { return PlayerPrefs.GetInt("energyCurrent", 4); }
        set { PlayerPrefs.SetInt("energyCurrent", value); }
    }

    public int energyMax
    {
        get { return PlayerPrefs.GetInt("energyMax", 5); }
    }

    // 自首次运行以来的第几天，首日为1
    public static int InstalledDay()
    {
        // Counts whole days since DateTime's zero date. The first call stores today, so a day
        // stored two days earlier gives 3.
        int today = (int)(DateTime.Today.Ticks / TimeSpan.TicksPerDay);
        int firstDay = PlayerPrefs.GetInt("installedDay", today);
        PlayerPrefs.SetInt("installedDay", firstDay);
        return today - firstDay + 1;
    }
}
