/*
 * Leaves for the main menu in quick-play mode. Once the scene parameters arrive, it sets timeScale
 * back to 1, stores the parameters, fades to black, and when the fade ends loads BoxingMainMenu
 * through the loading scene.
 */
using Jalrinor.Scenes;

public class GymHome : BoxingCommand
{
    public override void Execute(Commander commander, object obj)
    {
        BoxingSceneParam.Get("BoxingMainMenu", (SceneParam sceneParam) =>
        {
            UnityEngine.Time.timeScale = 1.0F;
            (sceneParam as BoxingMainMenuParam).sceneType = SceneType.QuickPlay;
            SceneManager.GetInstance().SetSceneParams("BoxingMainMenu", sceneParam);

            BoxingUIEpic.RunUICommand("black", "blackIn", (UICommandState state) =>
            {
                switch (state)
                {
                    case UICommandState.End:
                        {
                            SceneManager.GetInstance().LoadLevelAsync("BoxingLoading", "BoxingMainMenu", commander);
                        }
                        break;
                }
            });
            // Runs right after the fade starts, not when it ends.
            OnExecuteEnd(commander, obj);
        });
    }
}
