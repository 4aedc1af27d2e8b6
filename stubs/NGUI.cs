// Stand-in for NGUI (not NGUI): the widgets, atlas, anchor and UI raycast that the game calls.
// A widget covers its position ± localScale/2 in screen pixels.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UIAtlas : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
    public GameObject container;
}

public class UICamera : MonoBehaviour
{
    public static bool Raycast(Vector3 inPos, ref RaycastHit hit)
    {
        int ui = LayerMask.NameToLayer("UI");
        GameObject found = Engine.scene.LastOrDefault(go => go.layer == ui && go.activeInHierarchy && go.GetComponent<UIWidget>() != null
            && System.Math.Abs(inPos.x - go.transform.position.x) <= go.transform.localScale.x / 2
            && System.Math.Abs(inPos.y - go.transform.position.y) <= go.transform.localScale.y / 2);
        hit.transform = found == null ? null : found.transform;
        return found != null;
    }
}
