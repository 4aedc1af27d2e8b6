/*
 * Checks the achievement popup and the gym menu buttons. A known key fills the "achievement"
 * panel's icon and title, plays a sound, logs an analytics event and hides again later, while an
 * unknown key only logs an error. Gym home and next store scene parameters at once but load levels
 * only after the fade. So "level" lines appear in the later 1.2-second wait, not in the command's
 * own output.
 */
using Jalrinor.Boxing.Achievements;
using Jalrinor.Events;
using Jalrinor.Scenes;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// The panel is looked up through the pool on every access.
    /// </summary>
    private GameObject panel => GameObjectPool.GetInstance().Find("achievement");

    [Fact]
    public void AchievementShowsItsPanelForThreeSeconds()
    {
        string output = Run("achievement knockout");
        Assert.True(panel.active);
        UISprite icon = panel.transform.Find("icon").GetComponent<UISprite>();
        Assert.NotNull(icon.atlas);
        Assert.Equal("knockout", icon.spriteName);
        Assert.Equal("Knockout", panel.transform.Find("title").GetComponent<UILabel>().text);
        Assert.Contains("sound fx_achivement_pop", output);
        Assert.Contains("logEvent(Achievement_Complete, day=1,name=Knockout)", output);
        // 4.5 s is longer than the three-second display, so the panel must be hidden by then.
        Run("wait 4.5");
        Assert.False(panel.active);
    }

    [Fact]
    public void UnknownAchievementIsLoggedAndNotShown()
    {
        Assert.Equal("error: achievement error:none\n", Run("achievement none"));
        Assert.False(panel.active);
    }

    [Fact]
    public void GymHomeLoadsTheMainMenuInQuickPlayAfterTheFade()
    {
        // timeScale starts at 0 so the test can prove that gym home restores it to 1.
        Time.timeScale = 0;
        Assert.DoesNotContain("level", Run("gym home"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(SceneType.QuickPlay, ((BoxingSceneParam)SceneManager.GetInstance().GetSceneParams("BoxingMainMenu")).sceneType);
        Assert.Contains("level BoxingLoading\nlevel BoxingMainMenu", Run("wait 1.2"));
    }

    [Fact]
    public void GymNextLoadsTheBoxerSceneForTheGymAfterTheFade()
    {
        Assert.DoesNotContain("level", Run("gym next"));
        Assert.Equal(SceneType.Gym, ((BoxingSceneParam)SceneManager.GetInstance().GetSceneParams("BoxingBoxer")).sceneType);
        Assert.Contains("level BoxingLoading\nlevel BoxingBoxer", Run("wait 1.2"));
    }

    [Fact]
    public void GymRestartContinuesAndHidesThePausedPanel()
    {
        GameObjectPool.GetInstance().Find("pausedpanel").SetActiveRecursively(true);
        // Restart posts GameContinue and hides the paused panel.
        Assert.Contains("event GameContinue", Run("gym restart"));
        Assert.False(GameObjectPool.GetInstance().Find("pausedpanel").active);
    }
}
