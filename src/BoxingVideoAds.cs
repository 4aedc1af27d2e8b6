/*
 * Manages rewarded-video ads for each reward type, deciding whether a type can still be shown and
 * paying the reward when a video finishes. Changes in readiness and each reward are broadcast as
 * this object through the EventManager. The bucks and coins types share the normal type's counter.
 * Reward(string) picks a Remaining through GetReward, credits coins, bucks or energy, and then
 * raises that type's count.
 */
using System.Collections.Generic;
using System;
using Jalrinor.Events;
using Jalrinor.Excel.Json;
using UnityEngine;

public class BoxingVideoAds : AbsVideoAds<BoxingVideoAds>, IEvent
{
    /// <summary>
    /// UNLIMIT (-1) marks an uncapped type. IsKeyAvailable checks for it explicitly because -1 is
    /// never greater than a count.
    /// </summary>
    public const int UNLIMIT = -1;
    public const string TYPE_NORMAL = "normal";
    public const string TYPE_ENERGY = "energy";
    public const string TYPE_BUCKS = "bucks";
    public const string TYPE_COINS = "coins";

    public const string ID_ENERGY = "Energy";
    public const string ID_COINS = "Coins";
    public const string ID_BUCKS = "Bucks";

    static Dictionary<string, int> dictCount1 = new Dictionary<string, int>()
    {
        { TYPE_NORMAL, 0 },
        { TYPE_ENERGY, 0 },
    };

    static Dictionary<string, int> dictMaxCount = new Dictionary<string, int>()
    {
        { TYPE_NORMAL, UNLIMIT },
        { TYPE_ENERGY, 1 },
        { TYPE_BUCKS, 3 },
        { TYPE_COINS, UNLIMIT },
    };

    private static Dictionary<string, int> dictMaxCount2 = new Dictionary<string, int>()
    {
        { ID_ENERGY, 1 },
        { ID_COINS, UNLIMIT },
        { ID_BUCKS, 20 },
    };

    private static Dictionary<string, int> dictCount2 = new Dictionary<string, int>()
    {
        { ID_ENERGY, 0 },
        { ID_COINS, 0 },
        { ID_BUCKS, 0 },
    };

    private static Dictionary<string, int> dictCount3 = new Dictionary<string, int>()
    {
        { ID_BUCKS, 20 },
    };

    public BoxingVideoAds() { }

    /// <summary>
    /// After the base class updates readiness, this instance is posted as an IEvent so subscribers
    /// can read the new state.
    /// </summary>
    public override void VideoReady()
    {
        base.VideoReady();

        EventManager.GetInstance().Post(this);
    }

    public override void VideoUnready()
    {
        base.VideoUnready();

        EventManager.GetInstance().Post(this);
    }

    /// <summary>
    /// Returns true when the count is below the cap or the cap is UNLIMIT. Example: bucks has a cap
    /// of 3, so with the shared normal count at 2 it is available, and at 3 it is not. An unknown
    /// key gets a cap of 0.
    /// </summary>
    public bool IsKeyAvailable(string key)
    {
        if (GetMaxCount(key) > GetCurrentCount(key) || GetMaxCount(key) == UNLIMIT)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// When a key is capped, currentId is still set to it, so a later parameterless Reward() will
    /// use this id. The Android activity is then asked to run ToastVideo, and any exception from
    /// that Java call is logged and swallowed.
    /// </summary>
    public override void ShowVideo(string id)
    {
        if (IsKeyAvailable(id))
        {
            base.ShowVideo(id);
        }
        else
        {
            try
            {
                currentId = id;

                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("ToastVideo");
            }
            catch (Exception e)
            {
                Dev.Log.D(e);
            }
        }
    }

    /// <summary>
    /// Bucks and coins read the normal counter, so all three share one tally. After two normal
    /// rewards the bucks count reads 2, and one more reaches its cap.
    /// </summary>
    public override int GetCurrentCount(string key)
    {
        switch (key)
        {
            case TYPE_BUCKS:
            case TYPE_COINS:
                return base.GetCurrentCount(TYPE_NORMAL);

            default:
                return base.GetCurrentCount(key);
        }
    }

    /// <summary>
    /// Uses the same key mapping as GetCurrentCount, so writing bucks or coins changes the normal
    /// counter.
    /// </summary>
    public override void SetCurrentCount(string key, int count)
    {
        switch (key)
        {
            case TYPE_BUCKS:
            case TYPE_COINS:
                base.SetCurrentCount(TYPE_NORMAL, count);
                break;

            default:
                base.SetCurrentCount(key, count);
                break;
        }
    }

    /// <summary>
    /// Fixed caps: normal and coins are unlimited, energy is 1, bucks is 3, and any other key is 0.
    /// </summary>
    public override int GetMaxCount(string key)
    {
        switch (key)
        {
            case TYPE_NORMAL:
                return UNLIMIT;

            case TYPE_ENERGY:
                return 1;

            case TYPE_BUCKS:
                return 3;

            case TYPE_COINS:
                return UNLIMIT;

            default:
                return 0;
        }
    }

    /// <summary>
    /// Zeroes the normal and energy counters. Because of the key mapping, this also resets the
    /// bucks and coins counts.
    /// </summary>
    public override void Reset()
    {
        SetCurrentCount(TYPE_NORMAL, 0);
        SetCurrentCount(TYPE_ENERGY, 0);
    }

    /// <summary>
    /// Pays out only when an id is stored and then clears it, so each stored id is rewarded once.
    /// </summary>
    public void Reward()
    {
        if (!string.IsNullOrEmpty(currentId))
        {
            Reward(currentId);
            currentId = null;
        }
    }

    /// <summary>
    /// The key must be one of the four TYPE_ constants, because GetReward returns null for any
    /// other key.
    /// </summary>
    public override void Reward(string key)
    {
        Jalrinor.Excel.Json.Remaining remaining = GetReward(key);

        // Runs for every reward type, before any increment. With energyMax 5 and energyCurrent 4,
        // 4 + 1 >= 5 holds and the Energy UI is retired.
        if (BoxingPref.GetInstance().energyCurrent + 1 >= BoxingPref.GetInstance().energyMax)
        {
            BoxingUIEpic.GetInstance().Retire(BoxingUIEpic.CharacterName.Energy);
        }
        BoxingUIEpic.GetInstance().Assist(BoxingUIEpic.CharacterName.VideoReward, remaining);
        switch (remaining.UID)
        {
            case ID_COINS:
                BoxingSqlite.GetInstance().IncreaseCoins(remaining.Count);
                break;

            case ID_BUCKS:
                BoxingSqlite.GetInstance().IncreaseBucks(remaining.Count);
                break;

            case ID_ENERGY:
                BoxingPref.GetInstance().energyCurrent++;
                break;
        }

        // Goes through the mapped counters, so a bucks or coins reward advances the normal tally.
        SetCurrentCount(key, GetCurrentCount(key) + 1);

        EventManager.GetInstance().Post(this);
    }

    /// <summary>
    /// For normal, counts 0, 1 and 2 give 1 buck, and from count 3 onward it gives 40 coins. Energy
    /// gives 1 energy, bucks 1 buck and coins 40 coins. Any other key returns null.
    /// </summary>
    public Remaining GetReward(string key)
    {
        Remaining reward = null;
        switch (key)
        {
            case TYPE_NORMAL:
                if (GetCurrentCount(TYPE_NORMAL) < 3)
                {
                    reward = new Remaining();
                    reward.UID = ID_BUCKS;
                    reward.Count = 1;
                }
                else
                {
                    reward = new Remaining();
                    reward.UID = ID_COINS;
                    reward.Count = 40;
                }
                break;
            case TYPE_ENERGY:
                reward = new Remaining();
                reward.UID = ID_ENERGY;
                reward.Count = 1;
                break;

            case TYPE_BUCKS:
                reward = new Remaining();
                reward.UID = ID_BUCKS;
                reward.Count = 1;
                break;

            case TYPE_COINS:
                reward = new Remaining();
                reward.UID = ID_COINS;
                reward.Count = 40;
                break;
        }

        return reward;
    }
}
