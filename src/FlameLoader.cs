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
            GameObject getFlame01 = ResManager.Instantiate<GameObject>("Prefabs/Scene/flame01");
            getFlame01.name = "flame01";
            getFlame01.transform.parent = flame01Parent;
            getFlame01.transform.localPosition = new Vector3(0.0F, 0.0F, -10);
            getFlame01.transform.localScale = Vector3.one;
            UIAnchor anchor = getFlame01.GetComponent<UIAnchor>();
            anchor.uiCamera = uiCamera;
            anchor.container = flame01Parent.gameObject;
            GameObjectPool.GetInstance().Add(getFlame01);

            GameObject getFlame02 = ResManager.Instantiate<GameObject>("Prefabs/Scene/flame02");
            getFlame02.name = "flame02";
            getFlame02.transform.parent = flame02Parent;
            getFlame02.transform.localPosition = new Vector3(0.0F, 0.0F, -10);
            getFlame02.transform.localScale = Vector3.one;
            UIAnchor anchor1 = getFlame02.GetComponent<UIAnchor>();
            anchor1.uiCamera = uiCamera;
            anchor1.container = flame02Parent.gameObject;
            GameObjectPool.GetInstance().Add(getFlame02);
        }
    }
}
