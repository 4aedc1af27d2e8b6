/*
 * Moves on to the boxer scene in gym mode. It sets the scene type on the fetched parameters,
 * stores them, fades to black, and when the fade reaches End loads BoxingBoxer asynchronously
 * through BoxingLoading.
 */
using Jalrinor.Scenes;

public class GymNext : BoxingCommand
{
    public override void Execute(Commander commander, object obj)
    {
        BoxingSceneParam.Get("BoxingBoxer", (SceneParam sceneParam) =>
        {
            (sceneParam as BoxingBoxerSceneParam).sceneType = SceneType.Gym;
            SceneManager.GetInstance().SetSceneParams("BoxingBoxer", sceneParam);

            BoxingUIEpic.RunUICommand("black", "blackIn", (UICommandState state) =>
            {
                switch (state)
                {
                    case UICommandState.End:
                        {
                            SceneManager.GetInstance().LoadLevelAsync("BoxingLoading", "BoxingBoxer", commander);
                        }
                        break;
                }
            });
            OnExecuteEnd(commander, obj);
        });
    }
}
