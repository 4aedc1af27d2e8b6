/*
 * Scene parameters that carry a QuickPlay or Gym type. Get looks up existing parameters and falls
 * back to a fresh object of the scene's kind.
 */
using System;
using Jalrinor.Scenes;

public enum SceneType { QuickPlay, Gym }

public class BoxingSceneParam : SceneParam
{
    public SceneType sceneType;

    // 场景已有的参数，否则新建该场景类型的参数
    public static void Get(string scene, Action<SceneParam> callback)
    {
        SceneParam sceneParam = SceneManager.GetInstance().GetSceneParams(scene);
        if (sceneParam == null)
        {
            // A fresh object is only handed to the callback, which runs before Get returns.
            sceneParam = scene == "BoxingMainMenu" ? new BoxingMainMenuParam() : (SceneParam)new BoxingBoxerSceneParam();
        }
        callback(sceneParam);
    }
}
