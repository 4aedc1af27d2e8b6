/*
 * Checks how the boxer's look is assembled and shown. RenderBoxer loads face, body, tattoo and
 * hair assets from a "render" command, and the locked material is tested. Flame loading by device
 * level, camera follow and clips, and per-frame trail sampling are also covered. Each render
 * command is followed by "wait 1" so loading can finish before the assertions.
 */
using UnityEngine;
using Xunit;

public class LookTests : SceneTest
{
    private RenderBoxer render => Program.render;

    /// <summary>
    /// Walks the Bip001 bone chain under the skinned mesh's parent down to a child of the head
    /// bone. Transform.Find returns null when that part is absent.
    /// </summary>
    private Transform Head(string part)
    {
        return render.targetSmr.transform.parent.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/" + part);
    }

    [Fact]
    public void SetDressesTheBoxer()
    {
        // HairColor is given in 0–255 channels and must arrive as Color(1,0,0), since 255/255
        // gives 1.
        Run("render FacePath=Prefabs/Boxer/face01 FaceTexture=Textures/face01 BodyTexture=Textures/body01 TattoBackTexture=Textures/Tatto01 TattoFrontTexture=Textures/Tatto02 HairPath=Prefabs/Boxer/hair01 HairColor=255,0,0", "wait 1");
        Assert.Equal(512, render.rt.width);
        Assert.Same(render.rt, render.targetSmr.material.mainTexture);
        Assert.Equal("face01", Head("face").GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal("body01", render.body.material.mainTexture.name);
        Assert.Equal("boxer_gloves(Clone)", render.gloves.material.name);
        // Both tattoo textures are supplied, yet the back tattoo object stays inactive and the
        // chest shows Tatto02.
        Assert.False(render.tattooBack.gameObject.active);
        Assert.Equal("Tatto02", render.tattooChest.material.mainTexture.name);
        Assert.Equal(new Color(1, 0, 0), Head("hair").GetComponent<Renderer>().material.color);
        Assert.Contains(Head("face").GetComponent<Flasher>(), RandomLight.GetInstance().flashers);
        Assert.Null(GameObject.Find("blackout"));
    }

    [Fact]
    public void LockedBoxerOnlyWithSetLocked()
    {
        Run("render FacePath=Prefabs/Boxer/face01 Locked=true", "wait 1");
        Assert.Equal("boxer_locked(Clone)", render.trunk.material.name);
        // With setLocked false, Locked=true must be ignored and the regular trunks material used.
        // The flag is restored before the assert.
        render.setLocked = false;
        Run("render FacePath=Prefabs/Boxer/face01 Locked=true", "wait 1");
        render.setLocked = true;
        Assert.Equal("boxer_trunks(Clone)", render.trunk.material.name);
    }

    [Fact]
    public void MissingFaceIsLoggedAndTheRestLoads()
    {
        // Clearing the body texture first makes the later assert prove the body loaded even though
        // the face path failed.
        render.body.material.mainTexture = null;
        Assert.Contains("error: Prefabs/Boxer/none:", Run("render FacePath=Prefabs/Boxer/none BodyTexture=Textures/body01", "wait 1"));
        Assert.Equal("body01", render.body.material.mainTexture.name);
    }

    [Fact]
    public void FlamesOnlyOnHighLevelDevices()
    {
        GameObject flame = GameObjectPool.GetInstance().Find("flame01");
        Assert.Equal("flame01Parent", flame.transform.parent.gameObject.name);
        Assert.Equal("uiCamera", flame.GetComponent<UIAnchor>().uiCamera.gameObject.name);
        Assert.NotNull(GameObjectPool.GetInstance().Find("flame02"));
        // A FlameLoader created on a low-level device must not replace the existing flame01
        // object.
        SysInfoManager.SysLevelHigh = false;
        new GameObject("lowFlames").AddComponent<FlameLoader>();
        SysInfoManager.SysLevelHigh = true;
        Assert.Same(flame, GameObjectPool.GetInstance().Find("flame01"));
    }

    [Fact]
    public void CameraFollowsTheMidpointAndPlaysItsClips()
    {
        player1.transform.position = new Vector3(2, 0, 0);
        Run("wait 0.1");
        // The player is moved back without a step, so the asserted target position still reflects
        // the frame run at x=2.
        player1.transform.position = new Vector3(0, 0, 0);
        Assert.Equal("(3.0, 0.0, 1.0)", Program.cameraAnimtion.target.transform.position.ToString());
        Assert.Equal("animation camera shake\n", Capture(() => Program.cameraAnimtion.StartCameraAnim("shake")));
        Program.cameraAnimtion.StopCameraAnim();
        Assert.False(Program.cameraAnimtion.animation.isPlaying);
    }

    [Fact]
    public void TrailSampledEachFrameAndClearedWhenItsTimeIsZero()
    {
        // With a trail time of zero, every section is cleared.
        Program.trail.time = 0;
        Run("wait 0.1");
        Assert.Equal(0, Program.trail.sectionCount);
        Program.trail.time = 0.5f;
        Engine.Step(Program.Frame);
        // The ranges allow for frame timing: one frame yields about 11 sections and 0.1 s about
        // 44. At timeScale 0 no new sections are added.
        Assert.InRange(Program.trail.sectionCount, 10, 12);
        Engine.Step(0.1f);
        Assert.InRange(Program.trail.sectionCount, 42, 46);
        Time.timeScale = 0;
        Engine.Step(Program.Frame);
        Assert.InRange(Program.trail.sectionCount, 42, 46);
    }
}
