/*
 * Checks how the game reacts to platform messages: rewarded-video fetch, show and completion,
 * device pause, resume, full-screen close and quit, and purchase callbacks. The fields hold
 * singletons that outlive each test instance, so the constructor calls ads.Reset before every
 * test. Currency totals are read first and compared as deltas. Messages arrive as "device" command
 * lines or through SendMessage on UnityHandler. Java bridge and analytics calls show up as text in
 * the captured output.
 */
using Jalrinor.Events;
using Jalrinor.Stores;
using UnityEngine;
using Xunit;

public class DeviceTests : SceneTest
{
    /// <summary>
    /// These are shared singletons, not per-test objects.
    /// </summary>
    private BoxingVideoAds ads = BoxingVideoAds.GetInstance();
    private BoxingSqlite sqlite = BoxingSqlite.GetInstance();
    private BoxingUIEpic epic = BoxingUIEpic.GetInstance();

    public DeviceTests()
    {
        // xUnit builds a new DeviceTests for each test, so this reset runs once per test.
        ads.Reset();
    }

    [Fact]
    public void RewardedVideosCreditBucksAndEnergy()
    {
        // A failed fetch leaves isReady false, and a completed fetch sets it.
        Run("device VideoFetchFailed x");
        Assert.False(ads.isReady);
        Run("device VideoFetchCompleted x");
        Assert.True(ads.isReady);
        int bucks = sqlite.GetBucks();
        Assert.Contains("java com.unity3d.player.UnityPlayer.currentActivity.ShowVideo(normal)", Run("video normal"));
        Run("device VideoCompleted x");
        Assert.Equal(bucks + 1, sqlite.GetBucks());
        Assert.Equal(1, ads.GetCurrentCount("normal"));
        Assert.Contains(BoxingUIEpic.CharacterName.VideoReward, epic.characters);

        // With energy at 4, a completed energy video must raise it to 5 and remove the Energy
        // character that Usurp added.
        BoxingPref.GetInstance().energyCurrent = 4;
        epic.Usurp(BoxingUIEpic.CharacterName.Energy);
        Run("video energy", "device VideoCompleted x");
        Assert.Equal(5, BoxingPref.GetInstance().energyCurrent);
        Assert.DoesNotContain(BoxingUIEpic.CharacterName.Energy, epic.characters);
    }

    [Fact]
    public void VideoLimitsAndNormalRewards()
    {
        // After one energy video, a second energy request and a gold request both answer with the
        // ToastVideo refusal.
        Run("video energy", "device VideoCompleted x");
        Assert.Contains("ToastVideo", Run("video energy"));
        Assert.Contains("ToastVideo", Run("video gold"));
        int coins = sqlite.GetCoins();
        int bucks = sqlite.GetBucks();
        // Three normal videos credit one buck each (bucks+3). After that a bucks request is
        // refused, and a fourth normal video pays 40 coins instead.
        Run("video normal", "device VideoCompleted x", "video normal", "device VideoCompleted x", "video normal", "device VideoCompleted x");
        Assert.Equal(bucks + 3, sqlite.GetBucks());
        Assert.Contains("ToastVideo", Run("video bucks"));
        Run("video normal", "device VideoCompleted x");
        Assert.Equal(coins + 40, sqlite.GetCoins());
    }

    [Fact]
    public void DeviceMessagesPauseResumeAndCloseFullScreenAd()
    {
        // With the game timer stopped, PAUSE must print nothing. With it running, PAUSE posts
        // GamePause, sets timeScale to 0 and shows pausedpanel.
        GameObjectPool.GetInstance().FindComponent<Timer>("_TimerGame").isRunning = false;
        Assert.Equal("", Run("device Handle PAUSE"));
        GameObjectPool.GetInstance().FindComponent<Timer>("_TimerGame").isRunning = true;
        Assert.Contains("event GamePause", Run("device Handle PAUSE"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObjectPool.GetInstance().Find("pausedpanel").active);

        // In the gym scene with its exercise enabled, PAUSE must also bring up the GymPause
        // character.
        Application.loadedLevelName = "BoxingGym";
        GameObjectPool.GetInstance().FindComponent<ExerciseAdapter>("_UI").gymExercise.Enable = true;
        Run("device Handle PAUSE");
        Assert.Contains(BoxingUIEpic.CharacterName.GymPause, epic.characters);

        string energy = null;
        // The listener captures the EnergyEvent message, which RESUME must set to "update".
        EventManager.GetInstance().Register<BoxingUIHandler.EnergyEvent>(e => energy = e.message);
        Run("device Handle RESUME");
        Assert.Equal("update", energy);

        epic.Usurp(BoxingUIEpic.CharacterName.QuitGame);
        Run("device Handle FULLSCREEN_CLOSED");
        Assert.DoesNotContain(BoxingUIEpic.CharacterName.QuitGame, epic.characters);
        Assert.Contains("OnApplicationQuit", Run("device Handle QUIT"));
    }

    [Fact]
    public void PurchasesCreditCoinPacksUpToFiveAndBucksPacksFromSix()
    {
        int purchases = 0;
        EventManager.GetInstance().Register<StoreEvent>(e => purchases++);
        int coins = sqlite.GetCoins();
        int bucks = sqlite.GetBucks();
        // The purchase callbacks go through Unity's SendMessage on the handler object. Pack "5"
        // credits 100000 coins and pack "6" credits 10 bucks, and each posts one StoreEvent.
        GameObject device = GameObject.Find("UnityHandler");
        string output = Capture(() =>
        {
            device.SendMessage("PurchaseSuccess", "5");
            device.SendMessage("PurchaseSuccess", "6");
        });
        Assert.Equal(coins + 100000, sqlite.GetCoins());
        Assert.Equal(bucks + 10, sqlite.GetBucks());
        Assert.Equal(2, purchases);
        Assert.Contains("sound fx_coins", output);
        Assert.Contains("sound fx_bucks\njava com.flurry.android.FlurryAgent.logEvent(Purchased, type=Bucks,count=10,price=0.99)", output);
    }
}
