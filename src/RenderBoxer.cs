/*
 * Renders one boxer model through its own camera into a 512×512 RenderTexture that becomes the
 * main texture of targetSmr's material. Start creates that texture and gives several renderers
 * their own material copies. Set restarts the SetC coroutine, which dresses the model over many
 * frames: it hides unused tattoos, attaches a face under the head bone, picks high, low or locked
 * materials, and loads each texture one frame apart. It then adds hair, moustache and beard in the
 * hair color, deactivates the children while keeping this object active, and subscribes key with
 * BlackOut.
 */
using UnityEngine;
using Jalrinor.Components;
using Jalrinor.Res;

/// <summary>
/// 拳手渲染器
/// </summary>
public class RenderBoxer : MonoBehaviour
{
    private int width = 512;
    private int height = 512;

    public string key;
    public Camera renderCamera;
    public SkinnedMeshRenderer targetSmr;
    public RenderTexture rt;
    public Renderer body;
    public Renderer gloves;
    public Renderer handWrap;
    public Renderer shoes;
    public Renderer trunk;
    public Renderer tattooBack;
    public Renderer tattooChest;
    public Renderer tattooHand;
    /// <summary>
    /// When false, SetC ignores the boxer's Locked flag and always uses the normal materials.
    /// </summary>
    public bool setLocked = false;
    /// <summary>
    /// Quality level read once in Start; SetC asks SysInfoManager again through IsHigh rather than
    /// reading this field.
    /// </summary>
    public bool high;

	void Start()
	{
        high = SysInfoManager.SysLevelHigh;
		// The camera draws into this texture and the skinned mesh shows it, so the pixel rect
		// covers its full 512×512 size.
		rt = new RenderTexture(width, height, 8, RenderTextureFormat.ARGB32);
        renderCamera.targetTexture = rt;
        renderCamera.pixelRect = new Rect(0, 0, width, height);
        targetSmr.material.mainTexture = renderCamera.targetTexture;

        // Instantiate gives these renderers their own material copies, so later texture and color
        // changes affect this boxer's copies only.
        body.material = Instantiate(body.material) as Material;
        shoes.material = Instantiate(shoes.material) as Material;
        gloves.material = Instantiate(gloves.material) as Material;

        trunk.material = Instantiate(trunk.material) as Material;

        tattooBack.material = Instantiate(tattooBack.material) as Material;
        tattooChest.material = Instantiate(tattooChest.material) as Material;
        tattooHand.material = Instantiate(tattooHand.material) as Material;
	}

	private bool IsHigh()
	{
		return SysInfoManager.SysLevelHigh;
	}

	public void Set(BoxerInfo boxerInfo)
	{
		//避免重复添加
		StopCoroutine("SetC");
		// StopCoroutine by name only stops coroutines started by name, which is why both calls use
		// the string form; a second Set halts an unfinished run before starting over.
		StartCoroutine("SetC", boxerInfo);
	}

	private System.Collections.IEnumerator SetC(BoxerInfo boxerInfo)
	{
		gameObject.SetActiveRecursively(true);

        // A tattoo path containing both "01" and "Tatto" hides that part; InitTexture applies the
        // same rule when it reaches it later.
        if (boxerInfo.TattoBackTexture.Contains("01") && boxerInfo.TattoBackTexture.Contains("Tatto"))
        {
            tattooBack.gameObject.SetActiveRecursively(false);
        }
        if (boxerInfo.TattoFrontTexture.Contains("01") && boxerInfo.TattoFrontTexture.Contains("Tatto"))
        {
            tattooChest.gameObject.SetActiveRecursively(false);
        }
        if (boxerInfo.TattoShoulderTexture.Contains("01") && boxerInfo.TattoShoulderTexture.Contains("Tatto"))
        {
            tattooHand.gameObject.SetActiveRecursively(false);
        }

		// Each yield return 0 waits one frame, spreading the loads across frames.
		yield return 0;
		try
		{
			// If this returns null, the face calls below throw; the catch logs FacePath and the
			// texture steps after it still run.
			GameObject face = InitPrefab(targetSmr.transform.parent.gameObject, boxerInfo.FacePath, "face");
            // With setLocked, a locked boxer gets boxer_locked on every part; otherwise each part
            // gets its high or low material as IsHigh decides.
            if (setLocked)
            {
                SetLocked(boxerInfo.boxer.Locked, targetSmr, IsHigh() ? "Materials/boxer_body_high" : "Materials/boxer_body_low");
                SetLocked(boxerInfo.boxer.Locked, handWrap, IsHigh() ? "Materials/boxer_body_high" : "Materials/boxer_body_low");
                SetLocked(boxerInfo.boxer.Locked, face.GetComponent<Renderer>(), IsHigh() ? "Materials/boxer_face_high" : "Materials/boxer_face_low");
                SetLocked(boxerInfo.boxer.Locked, gloves.GetComponent<Renderer>(), IsHigh() ? "Materials/boxer_gloves" : "Materials/boxer_gloves_low");
                SetLocked(boxerInfo.boxer.Locked, shoes.GetComponent<Renderer>(), IsHigh() ? "Materials/boxer_shoes" : "Materials/boxer_shoes_low");
                SetLocked(boxerInfo.boxer.Locked, trunk.GetComponent<Renderer>(), IsHigh() ? "Materials/boxer_trunks" : "Materials/boxer_trunks_low");
            }
            else
            {
                SetLocked(false, targetSmr, IsHigh() ? "Materials/boxer_body_high" : "Materials/boxer_body_low");
                SetLocked(false, handWrap, IsHigh() ? "Materials/boxer_body_high" : "Materials/boxer_body_low");
                SetLocked(false, face.GetComponent<Renderer>(), IsHigh() ? "Materials/boxer_face_high" : "Materials/boxer_face_low");
                SetLocked(false, gloves.GetComponent<Renderer>(), IsHigh() ? "Materials/boxer_gloves" : "Materials/boxer_gloves_low");
                SetLocked(false, shoes.GetComponent<Renderer>(), IsHigh() ? "Materials/boxer_shoes" : "Materials/boxer_shoes_low");
                SetLocked(false, trunk.GetComponent<Renderer>(), IsHigh() ? "Materials/boxer_trunks" : "Materials/boxer_trunks_low");
            }
            // SetLocked may swap targetSmr's material for a new one, so the render texture is
            // assigned again.
            targetSmr.material.mainTexture = renderCamera.targetTexture;

            InitTexture(face.GetComponent<Renderer>(), boxerInfo.FaceTexture);

			RandomLight randomLight = RandomLight.GetInstance();
			if(randomLight != null){
				randomLight.Register(ComponentHelper.Get<Flasher>(targetSmr.gameObject));
				randomLight.Register(ComponentHelper.Get<Flasher>(face));
			}
		}
		catch (System.Exception e)
		{
			Dev.Log.E(boxerInfo.FacePath + ":\n" + e);
		}
		
		//刷新材质贴图
		yield return 0;
		InitTexture(body, boxerInfo.BodyTexture);
		yield return 0;
		InitTexture(trunk, boxerInfo.TrunkTexture);
		yield return 0;
		InitTexture(shoes, boxerInfo.ShoesTexture);
		yield return 0;
		InitTexture(gloves, boxerInfo.GlovesTexture);

        yield return 0;
        InitTexture(tattooBack, boxerInfo.TattoBackTexture);
        yield return 0;
        InitTexture(tattooChest, boxerInfo.TattoFrontTexture);
        yield return 0;
        InitTexture(tattooHand, boxerInfo.TattoShoulderTexture);

        //替换物件
        yield return 0;
        InitHair(boxerInfo, boxerInfo.HairPath, "hair");

        yield return 0;

        yield return 0;
        InitHair(boxerInfo, boxerInfo.MoustachePath, "mouthache");

        yield return 0;
        InitHair(boxerInfo, boxerInfo.BeardPath, "beard");


        yield return 0;
        // The hand wraps reuse the body texture.
        InitTexture(handWrap, boxerInfo.BodyTexture);

        //启用GameObject结构
        yield return 0;
        // Deactivates the whole hierarchy, then turns only this object back on, leaving its
        // children inactive.
        gameObject.SetActiveRecursively(false);
		gameObject.active = true;

        if (BlackOut.GetInstance() != null) BlackOut.GetInstance().Subscribe(key);

        
	}


    /// <summary>
    /// Both branches go through SetMaterial, so a renderer already using the wanted material keeps
    /// it.
    /// </summary>
    public void SetLocked(bool locked, Renderer renderer,string origMaterial)
    {
        if (locked)
        {
            SetMaterial(renderer, "Materials/boxer_locked");
        }
        else
        {
            SetMaterial(renderer, origMaterial);
        }
    }

    private void SetMaterial(Renderer renderer, string materialName)
    {
        string[] materialNameSplit = materialName.Split('/');
        string materialNameLast = materialNameSplit[materialNameSplit.Length - 1];
        
        // Instantiated materials carry a "(Clone)" suffix, so the name before it is matched with
        // the last path segment. For example, "Materials/boxer_locked" checks "boxer_locked", and
        // "boxer_gloves_low(Clone)" doesn't match "boxer_gloves". A matching material is kept
        // instead of instantiating a new one on every call.
        if (renderer.material.name.Split('(')[0].Trim() != materialNameLast)
        {
            renderer.material = ResManager.Instantiate<Material>(materialName);
        }
    }

	public void InitTexture(Renderer mr, string texturePath)
	{
		try
		{
            // Same tattoo rule as in SetC: such paths hide the renderer, any other path loads a
            // Texture2D and shows it; exceptions are caught and not reported.
            if (texturePath.Contains("01") && texturePath.Contains("Tatto"))
            {
                mr.gameObject.SetActiveRecursively(false);
            }
            else
            {
                mr.material.mainTexture = ResManager.Load<Texture2D>(texturePath);
                mr.gameObject.SetActiveRecursively(true);
            }
		}
		catch (System.Exception e)
		{
			e.ToString();
		}
	}

	public GameObject InitPrefab(GameObject target, string prefabPath, string newName)
	{
		try
		{
			//更新prefab脸
			Transform head = target.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
			// Destroying an existing child of the same name makes repeated calls replace the part
			// instead of stacking copies.
			Transform newPart = head.Find(newName);
			if (newPart != null)
			{
				Destroy(newPart.gameObject);
			}
			// A missing head bone or prefab throws here or below, and the catch then returns null.
			GameObject newPartPrefab = Resources.Load(prefabPath) as GameObject;
			GameObject newPartInstance = Instantiate(newPartPrefab) as GameObject;
			newPartInstance.name = newName;
			newPartInstance.transform.parent = head;
			// The new part sits at the head bone's origin with no rotation and takes the model's
			// layer.
			newPartInstance.transform.localPosition = new Vector3(0, 0, 0);
			newPartInstance.transform.localEulerAngles = new Vector3(0, 0, 0);
			newPartInstance.layer = target.layer;
			
			//特别地，以下添加render camera的支持
			MeshRenderer renderer = newPartInstance.GetComponent<MeshRenderer>();
			// The part's material is copied like those in Start, so its texture and color belong
			// to this boxer alone.
			renderer.material = Instantiate(renderer.material) as Material;
			return newPartInstance;
		}
		catch (System.Exception e)
		{
			e.ToString();
		}
		return null;
	}

	public GameObject InitHair(BoxerInfo boxerInfo, string prefabPath, string newName)
	{
		try
		{
            //加载发型
            GameObject hair = InitPrefab(targetSmr.transform.parent.gameObject, prefabPath, newName);

            //添加hair颜色渲染
            if (hair != null && !string.IsNullOrEmpty(boxerInfo.HairColor) && boxerInfo.HairColor.Contains(","))
            {
                // Color is applied only for a non-empty HairColor containing a comma, parsed by
                // StringUtils.ToColor; moustache and beard get the same hair color through
                // InitHair.
                SetTextureColor(hair.GetComponent<Renderer>(), boxerInfo.HairColor);
            }

            return hair;
		}
		catch (System.Exception e)
		{
            e.ToString();
		}
		return null;
	}

    /// <summary>
    /// Recolors a part already attached under the head bone, found by its name.
    /// </summary>
    public void SetTextureColor(GameObject target, string name, string color)
    {
        Transform head = target.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
        Transform newPart = head.Find(name);

        SetTextureColor(newPart.gameObject.GetComponent<Renderer>(), color);


    }

    public void SetTextureColor(Renderer renderer, string color)
    {
        // Sets the material's _Color property from the parsed string.
        renderer.material.SetColor("_Color", StringUtils.ToColor(color));
    }
}
