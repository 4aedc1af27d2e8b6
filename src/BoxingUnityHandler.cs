/*
 * Connects the UnityHandler component on the same GameObject to the boxing game. Start calls Clear
 * and then subscribes every callback, and OnDestroy removes the same set of delegates. Video-ad
 * callbacks go to the BoxingVideoAds singleton. Purchase ids become coin or buck credits, and
 * platform messages lead to pause, resume, full-screen-close or quit handling.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel.Json;
using Jalrinor.Stores;

public class BoxingUnityHandler : SingletonScript<BoxingUnityHandler>
{
    private void Start()
    {
        UnityHandler handler = gameObject.GetComponent<UnityHandler>();
        handler.Clear();

        handler.onHandle += Handle;
        handler.onPurchaseSuccess += PurchaseSuccess;

        handler.onVideoCompleted += VideoCompleted;
        handler.onVideoStarted += VideoStarted;
        handler.onVideoShow += VideoShow;
        handler.onVideoHide += VideoHide;
        handler.onVideoFetchCompleted += VideoFetchCompleted;
        handler.onVideoFetchFailed += VideoFetchFailed;
    }

    /// <summary>
    /// Removes exactly the delegates added in Start, so the handler keeps no references to this
    /// destroyed script. It expects the UnityHandler component to still be on the GameObject.
    /// </summary>
    private void OnDestroy()
    {
        UnityHandler handler = gameObject.GetComponent<UnityHandler>();

        handler.onHandle -= Handle;
        handler.onPurchaseSuccess -= PurchaseSuccess;

        handler.onVideoCompleted -= VideoCompleted;
        handler.onVideoStarted -= VideoStarted;
        handler.onVideoShow -= VideoShow;
        handler.onVideoHide -= VideoHide;
        handler.onVideoFetchCompleted -= VideoFetchCompleted;
        handler.onVideoFetchFailed -= VideoFetchFailed;
    }

    /// <summary>
    /// The id argument is ignored. Which reward is paid depends on the currentId that
    /// BoxingVideoAds has stored.
    /// </summary>
    public void VideoCompleted(string id)
    {
        BoxingVideoAds.GetInstance().Reward();
    }

    public void VideoStarted(string id)
    {

    }

    public void VideoShow(string id)
    {

    }

    public void VideoHide(string id)
    {

    }

    /// <summary>
    /// Fetch results switch ad readiness on or off, and each change is broadcast by BoxingVideoAds
    /// through the EventManager.
    /// </summary>
    public void VideoFetchCompleted(string id)
    {
        BoxingVideoAds.GetInstance().VideoReady();
    }

    public void VideoFetchFailed(string id)
    {
        BoxingVideoAds.GetInstance().VideoUnready();
    }

    /// <summary>
    /// Any message other than the four listed cases is ignored.
    /// </summary>
    public void Handle(UnityHandler.Message message)
    {
        switch (message)
        {
            case UnityHandler.Message.QUIT:
                // OnApplicationQuit is also a Unity message name, so Unity calls it when the
                // application quits as well as through this QUIT route.
                OnApplicationQuit();
                break;
            case UnityHandler.Message.PAUSE:
                Pause();
                break;
            case UnityHandler.Message.RESUME:
                Resume();
                break;
            case UnityHandler.Message.FULLSCREEN_CLOSED:
                FullScreenClosed();
                break;
        }
    }

    /// <summary>
    /// Ids 0 to 5 index the Coins rows in SelectAll order. Higher ids index the Bucks rows offset
    /// by six, so id 7 gives Bucks row 1. Each branch credits the row's Count, plays a sound, posts
    /// PurchaseFinished and logs the price. Only a UnityException is swallowed, and when one is
    /// thrown the remaining steps of that branch are skipped.
    /// </summary>
    public void PurchaseSuccess(int id)
    {
        try
        {
            if (id <= 5)
            {
                Coins coins = BoxingSqlite.GetInstance().SelectAll<Coins>()[id];
                BoxingSqlite.GetInstance().IncreaseCoins(coins.Count);
                SoundManager.GetInstance().PlayEffect("fx_coins");
                StoreEvent.Post(StoreEventType.PurchaseFinished);

                FlurryLoggerUtils.GetInstance().Purchased("Coins", coins.Count, coins.PriceDollars.ToString());
            }
            else
            {
                Bucks bucks = BoxingSqlite.GetInstance().SelectAll<Bucks>()[id - 6];
                BoxingSqlite.GetInstance().IncreaseBucks(bucks.Count);
                SoundManager.GetInstance().PlayEffect("fx_bucks");
                StoreEvent.Post(StoreEventType.PurchaseFinished);

                FlurryLoggerUtils.GetInstance().Purchased("Bucks", bucks.Count, bucks.PriceDollars.ToString());
            }
        }
        catch (UnityException)
        {

        }
    }

    /// <summary>
    /// Does nothing except post an EnergyEvent tagged "update" through the global EventManager.
    /// </summary>
    private void Resume()
    {
        BoxingUIHandler.EnergyEvent energyEvent = new BoxingUIHandler.EnergyEvent("update");
        Jalrinor.Events.EventManager.GetInstance().Post(energyEvent);
    }

    /// <summary>
    /// In BoxingPlaying, a pause needs four things: the "_TimerGame" timer exists and is running,
    /// timeScale is not already zero, and tutorialPlaying is true. It then posts GamePause and runs
    /// PlayingPause. The null check comes before isRunning so the second lookup cannot dereference
    /// a missing timer. In BoxingGym, the GymPause UI is shown only while the exercise on "_UI" is
    /// enabled.
    /// </summary>
    private void Pause()
    {
        bool playingValid = Application.loadedLevelName.Equals("BoxingPlaying");
        bool gymValid = Application.loadedLevelName.Equals("BoxingGym");
        if (playingValid && GameObjectPool.GetInstance().FindComponent<Timer>("_TimerGame") != null && GameObjectPool.GetInstance().FindComponent<Timer>("_TimerGame").isRunning
            && Time.timeScale != 0.0F && BoxingPref.GetInstance().tutorialPlaying)
        {
            GameEvent.Post(GameEvent.GameEventType.GamePause);
            Commander.GetInstance().Execute(new PlayingPause(true, true));
        }
        else if (gymValid && GameObjectPool.GetInstance().FindComponent<ExerciseAdapter>("_UI").gymExercise.Enable)
        {
            BoxingUIEpic.GetInstance().Usurp(BoxingUIEpic.CharacterName.GymPause);
            BoxingUIEpic.GetInstance().Usurp(BoxingUIEpic.CharacterName.GymPause);
        }
    }

    private void FullScreenClosed()
    {
        BoxingUIEpic.GetInstance().Retire(BoxingUIEpic.CharacterName.QuitGame);
    }

    /// <summary>
    /// Closes the SQLite connection on quit.
    /// </summary>
    private void OnApplicationQuit()
    {
        Dev.Log.D("OnApplicationQuit");
        BoxingSqlite.GetInstance().CloseConnection();
    }
}
