// The start: builds the fight scene BoxingPlaying in code, as Unity would load it, then reads host
// events from stdin, one a line, and delivers each as Unity and the device would (see README.md).
// After every line the engine runs one frame.
using System;
using System.Linq;
using Jalrinor.Boxing.Achievements;
using Jalrinor.Events;
using UnityEngine;

/// <summary>
/// Holds the scene's key objects in static fields so Run and State can reach them after Build.
/// player1 also serves as the built-once flag.
/// </summary>
public static class Program
{
    /// <summary>
    /// Length of one engine frame in seconds: 1/32 = 0.03125. Every Engine.Step here advances by
    /// it, and wait converts seconds to frames with it.
    /// </summary>
    public const float Frame = 1 / 32f;
    /// <summary>
    /// Field names on RenderBoxer, read and written by reflection. The first, targetSmr, is a
    /// SkinnedMeshRenderer and the rest are MeshRenderers. Each must name a public field, or
    /// GetField returns null and the call throws.
    /// </summary>
    public static readonly string[] Parts = { "targetSmr", "body", "gloves", "handWrap", "shoes", "trunk", "tattooBack", "tattooChest", "tattooHand" };
    /// <summary>
    /// Panels that State reports. Build creates the first five as pooled, inactive objects. State
    /// lists a name only if the pool holds it and the object is active.
    /// </summary>
    public static readonly string[] Panels = { "pausedpanel", "GymPause", "QuitGame", "Energy", "VideoReward", "black", "achievement", "flame01", "flame02" };
    public static InputBoxerController player1;
    public static RenderBoxer render;
    public static WeaponTrail trail;
    public static CameraAnimtion cameraAnimtion;

    public static void Main()
    {
        Build();
        string line;
        // Each line is split on runs of spaces, so "tap  10 20" reads as tap 10 20. A blank line
        // leaves no words, so reading args[0] throws and the line is reported like any other bad
        // line.
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine("can't read '" + line + "': " + e.Message);
            }
            // Reached after a failure too, because the catch does not skip it.
            Engine.Step(Frame);
        }
    }

    /// <summary>
    /// Creates a named object under an optional parent. Pooled objects are registered in
    /// GameObjectPool under their name, so a later pooled object with the same name replaces the
    /// earlier one.
    /// </summary>
    private static GameObject New(string name, GameObject parent = null, bool pooled = false)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent == null ? null : parent.transform;
        if (pooled)
        {
            GameObjectPool.GetInstance().Add(go);
        }
        return go;
    }

    /// <summary>
    /// Creates a UI-layer object at x, y with uniform scale and adds widget T. For example,
    /// Widget&lt;UISprite&gt;("pause", 1000, 1840, 120) sits at (1000, 1840, 0) with scale (120,
    /// 120, 1).
    /// </summary>
    private static GameObject Widget<T>(string name, float x, float y, float size, GameObject parent = null) where T : UIWidget, new()
    {
        GameObject go = New(name, parent);
        go.layer = LayerMask.NameToLayer("UI");
        go.transform.position = new Vector3(x, y, 0);
        go.transform.localScale = new Vector3(size, size, 1);
        go.AddComponent<T>();
        return go;
    }

    public static void Build()
    {
        // player1 is set below, so a second call returns without adding duplicate objects.
        if (player1 != null)
        {
            return;
        }
        Application.loadedLevelName = "BoxingPlaying";
        // Prints every GameEvent posted, including subclasses, because EventManager also calls the
        // handlers for a posted event's base types.
        EventManager.GetInstance().Register<GameEvent>(e => Console.WriteLine("event " + e.eventType));

        GameObject p1 = New("player1");
        player1 = p1.AddComponent<InputBoxerController>();
        p1.AddComponent<Animation>();
        trail = p1.AddComponent<WeaponTrail>();
        p1.AddComponent<WeaponTrailController>().AddTrail(trail);
        GameObject p2 = New("player2");
        p2.transform.position = new Vector3(4, 0, 2);
        p2.AddComponent<Animation>();
        BoxingGameInfo gameInfo = New("_Game").AddComponent<BoxingGameInfo>();
        // Both controllers are on BoxingGameInfo before the first frame, so each
        // BoxerController.Start finds the other as its opponent.
        gameInfo.player1BoxerController = player1;
        gameInfo.player2BoxerController = p2.AddComponent<BoxerController>();

        GameObject camera = New("camera");
        camera.AddComponent<Animation>();
        cameraAnimtion = camera.AddComponent<CameraAnimtion>();
        cameraAnimtion.followCenter = true;
        cameraAnimtion.target = New("target");
        cameraAnimtion.player1 = p1;
        cameraAnimtion.player2 = p2;

        GameObject device = New("UnityHandler");
        device.AddComponent<UnityHandler>();
        device.AddComponent<BoxingUnityHandler>();

        Widget<UISprite>("pause", 1000, 1840, 120);
        // GymPause, QuitGame, Energy and VideoReward match BoxingUIEpic.CharacterName, so Assist
        // and Retire switch these pooled objects by name.
        foreach (string panel in Panels.Take(5))
        {
            New(panel, null, true).SetActiveRecursively(false);
        }
        // black stays active, unlike the panels above.
        New("black", null, true).layer = LayerMask.NameToLayer("UI");
        GameObject achievementPanel = New("achievement");
        BoxingUIAchievement achievement = New("achievementUI").AddComponent<BoxingUIAchievement>();
        achievement.achievementPanel = achievementPanel;
        achievement.icon = Widget<UISprite>("icon", 400, 100, 100, achievementPanel).GetComponent<UISprite>();
        achievement.title = Widget<UILabel>("title", 600, 100, 100, achievementPanel).GetComponent<UILabel>();
        New("_TimerGame", null, true).AddComponent<Timer>().isRunning = true;
        New("_UI", null, true).AddComponent<ExerciseAdapter>();

        GameObject model = New("model");
        GameObject bone = model;
        // Builds the chain model/Bip001/.../Bip001 Head, one level deeper per name. State finds
        // the head by this path from targetSmr's parent, which is model.
        foreach (string name in "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head".Split('/'))
        {
            bone = New(name, bone);
        }
        GameObject renderRig = New("render");
        render = renderRig.AddComponent<RenderBoxer>();
        // The same key, player1, is listed on BlackOut below. BlackOut deactivates only once
        // Subscribe is called with it.
        render.key = "player1";
        render.setLocked = true;
        render.renderCamera = renderRig.AddComponent<Camera>();
        render.targetSmr = New("targetSmr", model).AddComponent<SkinnedMeshRenderer>();
        // Skips targetSmr, which got a SkinnedMeshRenderer above. Every other part gets a
        // MeshRenderer, stored in the RenderBoxer field with the same name.
        foreach (string part in Parts.Skip(1))
        {
            typeof(RenderBoxer).GetField(part).SetValue(render, New(part, model).AddComponent<MeshRenderer>());
        }
        New("blackout").AddComponent<BlackOut>().keys.Add("player1");
        New("lights").AddComponent<RandomLight>();

        GameObject flames = New("flames");
        // FlameLoader is added while flames is inactive, and its references are filled in before
        // activation. Its start-up code, which Unity defers until the object is active, therefore
        // sees them set.
        flames.active = false;
        FlameLoader flameLoader = flames.AddComponent<FlameLoader>();
        flameLoader.flame01Parent = New("flame01Parent").transform;
        flameLoader.flame02Parent = New("flame02Parent").transform;
        flameLoader.uiCamera = New("uiCamera").AddComponent<Camera>();
        flames.active = true;
        // One frame lets the new components start before the first input line is read.
        Engine.Step(Frame);
    }

    private static Vector2 Point(string[] args, int index)
    {
        // Reads numbers from args[index] and args[index + 1]. Too few words or a non-number
        // throws, which Main reports.
        return new Vector2(float.Parse(args[index]), float.Parse(args[index + 1]));
    }

    public static void Run(string[] args)
    {
        GameObject p1 = player1.gameObject;
        switch (args[0])
        {
            case "tap":
                // tap x y [seconds]: elapsed time is 0.1 when the fourth word is missing.
                p1.SendMessage("OnTap", new TapGesture { Position = Point(args, 1), ElapsedTime = args.Length > 3 ? float.Parse(args[3]) : 0.1f });
                break;
            case "swipe":
                // swipe Direction x y: the direction word must match a
                // FingerGestures.SwipeDirection member exactly, including case.
                p1.SendMessage("OnSwipe", new SwipeGesture { Direction = Enum.Parse<FingerGestures.SwipeDirection>(args[1]), StartPosition = Point(args, 2) });
                break;
            case "drag":
                Vector2 move = Point(args, 1);
                Vector2 start = Point(args, 3);
                // drag dx dy sx sy: the end position is start plus move, so drag 10 0 100 200 ends
                // at (110, 200).
                p1.SendMessage("OnDrag", new DragGesture { DeltaMove = move, StartPosition = start, Position = new Vector2(start.x + move.x, start.y + move.y) });
                break;
            case "down":
                // down index x y.
                p1.SendMessage("OnFingerDown", new FingerDownEvent { Finger = { Index = int.Parse(args[1]) }, Position = Point(args, 2) });
                break;
            case "up":
                p1.SendMessage("OnFingerUp", new FingerUpEvent { Position = Point(args, 1) });
                break;
            case "longpress":
                p1.SendMessage("OnLongPress", new LongPressGesture { Position = Point(args, 1) });
                break;
            case "land":
                p1.SendMessage("NotifyLanded");
                break;
            case "device":
                // The PurchaseSuccess message is refused with an error instead of reaching the
                // handler.
                if (args[1] == "PurchaseSuccess")
                {
                    throw new ArgumentException("the store answers unpaid");
                }
                // Other device messages go to the UnityHandler object by method name, with the
                // third word or an empty string as the argument.
                GameObject.Find("UnityHandler").SendMessage(args[1], args.Length > 2 ? args[2] : "");
                break;
            case "event":
                if (args.Length > 2)
                {
                    GameEvent.Post(Enum.Parse<GameEvent.GameEventType>(args[1]), float.Parse(args[2]), player1);
                }
                else
                {
                    GameEvent.Post(Enum.Parse<GameEvent.GameEventType>(args[1]));
                }
                break;
            case "video":
                BoxingVideoAds.GetInstance().ShowVideo(args[1]);
                break;
            case "gym":
                // gym home|next|restart queues the matching command on Commander. It runs at once
                // only if no command is already running.
                Commander.GetInstance().Execute(args[1] == "home" ? (BoxingCommand)new GymHome() : args[1] == "next" ? new GymNext() : args[1] == "restart" ? new GymRestart() : throw new ArgumentException("no such gym command"));
                break;
            case "achievement":
                EventManager.GetInstance().Post(new BoxingAchievementEvent(args[1]));
                break;
            case "render":
                BoxerInfo boxerInfo = new BoxerInfo();
                // render Name=value ...: Locked is parsed as a bool into boxer.Locked, and any
                // other name sets the BoxerInfo field of that name by reflection. For example:
                // render FaceTexture=skin Locked=true. A word without '=' or an unknown field name
                // throws.
                foreach (string[] field in args.Skip(1).Select(arg => arg.Split('=')))
                {
                    if (field[0] == "Locked")
                    {
                        boxerInfo.boxer.Locked = bool.Parse(field[1]);
                    }
                    else
                    {
                        typeof(BoxerInfo).GetField(field[0]).SetValue(boxerInfo, field[1]);
                    }
                }
                render.Set(boxerInfo);
                break;
            case "wait":
                // wait seconds: rounds to frames and steps one fewer, because Main steps once more
                // after this line. wait 1 is 32 frames, 31 here plus Main's one. wait 0 still gets
                // Main's single frame.
                for (int frames = (int)Math.Round(float.Parse(args[1]) / Frame); frames > 1; frames--)
                {
                    Engine.Step(Frame);
                }
                break;
            case "state":
                State();
                break;
            default:
                throw new ArgumentException("no such command");
        }
    }

    private static void State()
    {
        BoxingVideoAds ads = BoxingVideoAds.GetInstance();
        Console.WriteLine("player1 " + player1.lastStrategy + " health " + player1.boxerInfo.health + " stamina " + player1.boxerInfo.stamina);
        Console.WriteLine("coins " + BoxingSqlite.GetInstance().GetCoins() + " bucks " + BoxingSqlite.GetInstance().GetBucks() + " energy " + BoxingPref.GetInstance().energyCurrent + "/" + BoxingPref.GetInstance().energyMax);
        Console.WriteLine("videos normal " + ads.GetCurrentCount("normal") + " energy " + ads.GetCurrentCount("energy") + " ready " + ads.isReady);
        Console.WriteLine("ui [" + string.Join(", ", BoxingUIEpic.GetInstance().characters) + "] panels [" + string.Join(", ", Panels.Where(name => GameObjectPool.GetInstance().Find(name) != null && GameObjectPool.GetInstance().Find(name).active)) + "]");
        Console.WriteLine("level " + Application.loadedLevelName + " camera " + cameraAnimtion.target.transform.position + " trail " + trail.sectionCount);
        // Looks up the bone chain that Build made under model, the parent of targetSmr.
        Transform head = render.targetSmr.transform.parent.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");
        // Only face parts that exist as children of the head are printed.
        foreach (string part in new[] { "face", "hair", "mouthache", "beard" }.Where(name => head.Find(name) != null))
        {
            Console.WriteLine(part + " " + head.Find(part).GetComponent<Renderer>().material.name);
        }
        foreach (string part in Parts)
        {
            Renderer renderer = (Renderer)typeof(RenderBoxer).GetField(part).GetValue(render);
            // Each part prints its material name, then its texture name or - when there is none,
            // then hidden when its object is inactive.
            Console.WriteLine(part + " " + renderer.material.name + " " + (renderer.material.mainTexture == null ? "-" : renderer.material.mainTexture.name) + (renderer.gameObject.active ? "" : " hidden"));
        }
    }
}
