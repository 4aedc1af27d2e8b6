/*
 * A lazily created singleton keeps the latest SceneParam for each scene name, with null for a name
 * never set. It switches scenes in two steps: the loading scene now, and the target scene one
 * frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.Scenes
{
    /// <summary>
    /// 保存各场景的参数，并经加载场景载入场景
    /// </summary>
    public class SceneManager
    {
        private static SceneManager sInstance;
        private Dictionary<string, SceneParam> sceneParams = new Dictionary<string, SceneParam>();

        public static SceneManager GetInstance()
        {
            if (sInstance == null)
            {
                sInstance = new SceneManager();
            }
            return sInstance;
        }

        public void SetSceneParams(string scene, SceneParam param)
        {
            sceneParams[scene] = param;
        }

        public SceneParam GetSceneParams(string scene)
        {
            SceneParam param;
            sceneParams.TryGetValue(scene, out param);
            return param;
        }

        public void LoadLevelAsync(string loadingScene, string scene, MonoBehaviour mono)
        {
            Application.LoadLevel(loadingScene);
            // mono must outlive the load of the loading scene, or its coroutine stops and the
            // target scene never loads.
            mono.StartCoroutine(LoadLevel(scene));
        }

        private IEnumerator LoadLevel(string scene)
        {
            yield return 0;
            Application.LoadLevel(scene);
        }
    }
}
