/*
 * Only on high-level systems, Awake creates both flame prefabs and parents each under its own
 * transform. Each prefab's UIAnchor is tied to the UI camera with its parent as the container, and
 * both objects are added to GameObjectPool. On other systems nothing is created.
 */
using UnityEngine;
using Jalrinor.Res;

public class FlameLoader : MonoBehaviour
{
    public Transform flame01Parent;
    public Transform flame02Parent;
    public Camera uiCamera;

    private void Awake()
    {
        if (SysInfoManager.SysLevelHigh)
        {
            GameObject flame01 = ResManager.Instantiate<GameObject>("Prefabs/Scene/flame01");
            flame01.name = "flame01";
            // Assigning transform.parent keeps the world transform, so localPosition and
            // localScale are overwritten afterwards to place the flame at a fixed offset at unit
            // scale.
            flame01.transform.parent = flame01Parent;
            flame01.transform.localPosition = new Vector3(0.0F, 0.0F, -10);
            flame01.transform.localScale = Vector3.one;
            UIAnchor anchor01 = flame01.GetComponent<UIAnchor>();
            anchor01.uiCamera = uiCamera;
            anchor01.container = flame01Parent.gameObject;
            GameObjectPool.GetInstance().Add(flame01);

            GameObject flame02 = ResManager.Instantiate<GameObject>("Prefabs/Scene/flame02");
            flame02.name = "flame02";
            flame02.transform.parent = flame02Parent;
            flame02.transform.localPosition = new Vector3(0.0F, 0.0F, -10);
            flame02.transform.localScale = Vector3.one;
            UIAnchor anchor02 = flame02.GetComponent<UIAnchor>();
            anchor02.uiCamera = uiCamera;
            anchor02.container = flame02Parent.gameObject;
            GameObjectPool.GetInstance().Add(flame02);
        }
    }
}
