/*
 * Turns touch gestures into boxer strategies for the player's boxer and relays boxer state as game
 * events. Taps, swipes and drags each pick a jab, hook or uppercut. The side comes from a coin
 * flip or from where the gesture started, and downProp gives the chance of the low variant. Extra
 * fingers and long presses post PlayerBlock, and lifting a finger ends a block. Game events
 * received after Start map to clinch, dodge and block calls, dodges may set doNextStrategy when
 * the opponent attacked within the last second, and landed punches may play a sound.
 */
using UnityEngine;
using Jalrinor.Events;
using Jalrinor.Components;
using Jalrinor.Res;
using Jalrinor.Kit;

/// <summary>
/// 输入拳手控制器
/// 输入影响的拳手控制器
/// </summary>
public class InputBoxerController : BoxerController
{
    /// <summary>
    /// ready and clinched keep ClinchReady from being posted more than once: it is posted only
    /// while both are false, and the ClinchUnready boxer event clears both.
    /// </summary>
    bool ready;
    bool clinched;
    float lastClinchTime;
    /// <summary>
    /// Chance that a punch uses its _down variant: Random.value &gt; 0.2 keeps the normal punch
    /// about 80% of the time.
    /// </summary>
    float downProp = 0.2f;
    public bool canTap = true;

    private static float DEGREE_TOLERANCE = 30f; //角度容错值，30°范围内认为是横向划动不计斜划

    public enum DragDirection { Left, Right, Up, Down, UpLeft, UpRight, DownLeft, DownRight, None }

    //覆盖该属性
    public override bool doNextStrategy
    {
        get
        {
            return _doNextStrategy;
        }
        set
        {
            _doNextStrategy = value;

        }
    }

    public override void Start()
    {
        base.Start();

        // Paired with the Unregister in OnDestroy so the handler is removed when this object is
        // destroyed.
        Jalrinor.Events.EventManager.GetInstance().Register<GameEvent>(OnGameEvent);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Jalrinor.Events.EventManager.GetInstance().Unregister<GameEvent>(OnGameEvent);
    }

    private void OnGameEvent(GameEvent gameEvent)
    {
        // Only the player action types listed here are handled; any other event type is ignored.
        switch (gameEvent.eventType)
        {
            case GameEvent.GameEventType.PlayerClinch:
                Clinch();
                break;
            case GameEvent.GameEventType.PlayerDodge:
                Dodge();
                break;
            case GameEvent.GameEventType.PlayerDodgeLeft:
                DodgeLeft();
                break;
            case GameEvent.GameEventType.PlayerDodgeRight:
                DodgeRight();
                break;
            case GameEvent.GameEventType.PlayerBlock:
                Block();
                break;
            case GameEvent.GameEventType.PlayerBlockCancel:
                BlockCancel();
                break;
        }
    }

    //更新法指可能触发的内部状态
    void Update()
    {
        UpdateInfo();
    }
    //点划处理
    void OnTap(TapGesture gesture)
    {
        // Taps are ignored over UI, while time is nearly stopped (time scale at or below 0.01), or
        // when canTap is false.
        if (CameraHelper.GetInstance().HitUi(gesture.Position) || Time.timeScale <= 0.01f || !canTap)
        {
            return;
        }
        // Only taps shorter than half a second punch; the side is a coin flip, then downProp picks
        // the low variant.
        if (gesture.ElapsedTime < 0.5f)
        {
            // A hit object on the UI layer also stops the tap, besides the HitUi check above.
            if (gesture.Hit.transform == null || gesture.Hit.transform.gameObject.layer != LayerMask.NameToLayer("UI"))
            {
                if (Random.value >= 0.5f)
                {
                    DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_jab_left : BoxerUtils.Strategy.attack_jab_left_down);//左勾拳
                }
                else
                {
                    DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_jab_right : BoxerUtils.Strategy.attack_jab_right_down);//右勾拳
                }
            }
        }
    }

    //快速划处理
    void OnSwipe(SwipeGesture gesture)
    {
        // A left swipe only punches when ScreenHelper.IsLeft is false for its start point, and a
        // right swipe only when it is true; downward swipes fall through and do nothing.
        switch (gesture.Direction)
        {
            case global::FingerGestures.SwipeDirection.Left:
                if (!ScreenHelper.IsLeft(gesture.StartPosition))
                {
                    DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_uppercut_left : BoxerUtils.Strategy.attack_uppercut_left_down);//左上钩拳
                }
                break;
            case global::FingerGestures.SwipeDirection.Right:
                if (ScreenHelper.IsLeft(gesture.StartPosition))
                {
                    DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_uppercut_right : BoxerUtils.Strategy.attack_uppercut_right_down);//右上钩拳
                }
                break;
            case global::FingerGestures.SwipeDirection.Up:
            case global::FingerGestures.SwipeDirection.UpperLeftDiagonal:
            case global::FingerGestures.SwipeDirection.UpperRightDiagonal:
            case global::FingerGestures.SwipeDirection.UpperDiagonals:
                if (Random.value >= 0.5f)//随机一个方向出拳
                {
                    DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_hook_left : BoxerUtils.Strategy.attack_hook_left_down);//左钩拳
                }
                else
                {
                    DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_hook_right : BoxerUtils.Strategy.attack_hook_right_down);//右钩拳
                }
                break;
        }
    }

    /// <summary>
    /// 通过拖动的角度进行判断，解决由于按下与抬手的坐标相差不大而无法出拳的问题
    /// </summary>
    /// <param name="gesture"></param>
    void OnDrag(DragGesture gesture)
    {
        //如果在UI上触屏不响应
        if (CameraHelper.GetInstance().HitUi(gesture.Position))
        {
            return;
        }

        // Here the drag's own movement vector sets the direction; Down, the down diagonals and
        // None do nothing.
        DragDirection direction = GetDragDirection(gesture.DeltaMove);
        switch (direction)
        {
            case DragDirection.Left:
                DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_uppercut_left : BoxerUtils.Strategy.attack_uppercut_left_down);//左上钩拳
                break;
            case DragDirection.Right:
                DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_uppercut_right : BoxerUtils.Strategy.attack_uppercut_right_down);//右上钩拳
                break;
            case DragDirection.UpLeft:
            case DragDirection.Up:
            case DragDirection.UpRight:
                // The hook's side follows ScreenHelper.IsLeft for the start point rather than a
                // coin flip as in OnSwipe.
                if (ScreenHelper.IsLeft(gesture.StartPosition))
                {
                    DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_hook_left : BoxerUtils.Strategy.attack_hook_left_down);//左钩拳
                }
                else
                {
                    DoStrategy(Random.value > downProp ? BoxerUtils.Strategy.attack_hook_right : BoxerUtils.Strategy.attack_hook_right_down);//右钩拳
                }
                break;
        }
    }

    /// <summary>
    /// 获取拖动方向
    /// </summary>
    /// <param name="drag"></param>
    /// <returns></returns>
    public static DragDirection GetDragDirection(Vector2 drag)
    {
        // Stays None for drags too short to count.
        DragDirection direction = DragDirection.None;

        // A drag counts once its length exceeds the smaller of 20 and a tenth of Screen.width; on
        // a 1080-wide screen that is 20, on a 150-wide screen 15.
        if (drag.magnitude > 20f || drag.magnitude > Screen.width / 10f)
        {
            // An x of 0 is replaced by -0.0001 to avoid dividing by zero; the x <= 0 half below
            // then reads a straight drag up as about -90° (Up) and down as about 90° (Down).
            float k = drag.y / (drag.x == 0 ? -0.0001f : drag.x);
            // Angle of the slope in degrees, between -90 and 90; the sign of x below tells the
            // left and right halves apart. For example (50, 10) gives about 11.3° and (10, 50)
            // about 78.7°.
            double r = System.Math.Atan(k) * 180 / System.Math.PI;

            if (drag.x > 0)
            {
                // With x > 0, within ±30° is Right, 60° or more is Up, -60° or less is Down, and
                // the bands between are the diagonals; (50, 10) gives Right and (10, 50) gives Up.
                if (r <= DEGREE_TOLERANCE && r >= -DEGREE_TOLERANCE)
                {
                    direction = DragDirection.Right;
                }
                else if (r >= 90 - DEGREE_TOLERANCE)
                {
                    direction = DragDirection.Up;
                }
                else if (r <= DEGREE_TOLERANCE - 90)
                {
                    direction = DragDirection.Down;
                }
                else if (r > DEGREE_TOLERANCE && r < 90 - DEGREE_TOLERANCE)
                {
                    direction = DragDirection.UpRight;
                }
                else if (r < -DEGREE_TOLERANCE && r > DEGREE_TOLERANCE - 90)
                {
                    direction = DragDirection.DownRight;
                }

            }
            else
            {
                // With x <= 0 a negative angle means upward and a positive one downward; (-30,
                // -30) gives 45° and lands in DownLeft.
                if (r <= DEGREE_TOLERANCE && r >= -DEGREE_TOLERANCE)
                {
                    direction = DragDirection.Left;
                }
                else if (r <= DEGREE_TOLERANCE - 90)
                {
                    direction = DragDirection.Up;
                }
                else if (r >= 90 - DEGREE_TOLERANCE)
                {
                    direction = DragDirection.Down;
                }
                else if (r <= DEGREE_TOLERANCE - 90)
                {
                    direction = DragDirection.Up;
                }
                else if (r > DEGREE_TOLERANCE && r < 90 - DEGREE_TOLERANCE)
                {
                    direction = DragDirection.DownLeft;
                }
                else if (r < -DEGREE_TOLERANCE && r > DEGREE_TOLERANCE - 90)
                {
                    direction = DragDirection.UpLeft;
                }
            }

        }

        return direction;
    }


    //按下处理
    void OnFingerDown(FingerDownEvent e)
    {

        if (CameraHelper.GetInstance().HitUi(e.Position))
        {
            return;
        }


        // Finger index 0 is the first touch, so only a second or later finger posts PlayerBlock,
        // the event type that OnGameEvent maps to Block.
        if (e.Finger.Index >= 1)
        {
            if (e.Hit.transform == null || e.Hit.transform.gameObject.layer != LayerMask.NameToLayer("UI"))
            {
                GameEvent.Post(GameEvent.GameEventType.PlayerBlock);

            }
        }
    }
    //上提处理
    void OnFingerUp(FingerUpEvent e)
    {
        if (CameraHelper.GetInstance().HitUi(e.Position))
        {
            return;
        }
        // Lifting a finger releases an active block by returning to idle_normal; other strategies
        // are left running.
        if (BoxerUtils.IsBlock(lastStrategy))
        {
            DoStrategy(BoxerUtils.Strategy.idle_normal);
        }
    }
    //长按处理
    void OnLongPress(LongPressGesture gesture)
    {
        if (CameraHelper.GetInstance().HitUi(gesture.Position))
        {
            return;
        }
        // A long press blocks with any finger, unlike OnFingerDown, which needs a second one.
        if (gesture.Hit.transform == null || gesture.Hit.transform.gameObject.layer != LayerMask.NameToLayer("UI"))
        {
            GameEvent.Post(GameEvent.GameEventType.PlayerBlock);
        }
    }

    //处理拳手内部事件
    public override void OnBoxerEvent(BoxerInfo.BoxerEvent boxerEvent)
    {
        // Base handling runs first, then each listed boxer event is forwarded as the matching
        // player game event.
        base.OnBoxerEvent(boxerEvent);

        switch (boxerEvent)
        {
            case BoxerInfo.BoxerEvent.ClinchReady:
                if (!ready && !clinched)
                {
                    ready = true;
                    GameEvent.Post(GameEvent.GameEventType.ClinchReady);
                }
                break;
            // Clears both flags so the next ClinchReady is posted again.
            case (BoxerInfo.BoxerEvent.ClinchUnready):
                GameEvent.Post(GameEvent.GameEventType.ClinchUnready);
                ready = false;
                clinched = false;
                break;
            case (BoxerInfo.BoxerEvent.HealthLow):
                GameEvent.Post(GameEvent.GameEventType.PlayerHealthLow);
                break;
            case (BoxerInfo.BoxerEvent.HealthNormal):
                GameEvent.Post(GameEvent.GameEventType.PlayerHealthNormal);
                break;
            case (BoxerInfo.BoxerEvent.StaminaLow):
                GameEvent.Post(GameEvent.GameEventType.PlayerStaminaLow);
                break;
            case (BoxerInfo.BoxerEvent.StaminaNormal):
                GameEvent.Post(GameEvent.GameEventType.PlayerStaminaNormal);
                break;        }
    }
    //触发用户拳手进入抱摔状态
    public override void Clinch()
    {
        base.Clinch();
        // Setting clinched stops further ClinchReady posts until a ClinchUnready boxer event
        // resets it; the ClinchUnready game event posted here is not handled by OnGameEvent.
        clinched = true;
        GameEvent.Post(GameEvent.GameEventType.ClinchUnready);
    }

    //执行命令
    public override void DoStrategy(BoxerController opponent, BoxerUtils.Strategy strategy)
    {
        // After the base call, follow-up events are posted: PlayerBlockBroken for a broken block,
        // PlayerNormal for anything not a block, and TimeNormal for anything not a dodge while
        // time is running.
        base.DoStrategy(opponent, strategy);
        if (BoxerUtils.IsBlockBroken(strategy))
        {
            GameEvent.Post(GameEvent.GameEventType.PlayerBlockBroken);
        }
        if (!BoxerUtils.IsBlock(strategy))
        {
            GameEvent.Post(GameEvent.GameEventType.PlayerNormal);
        }
        if (!BoxerUtils.IsDodge(strategy) && Time.timeScale > 0)
        {
            GameEvent.Post(GameEvent.GameEventType.TimeNormal);
        }
    }

    public override void Dodge()
    {
        base.Dodge();
        // Each dodge variant runs the base dodge and then CheckBulletTime.
        CheckBulletTime();
    }
    public override void DodgeLeft()
    {
        base.DodgeLeft();
        CheckBulletTime();
    }
    public override void DodgeRight()
    {
        base.DodgeRight();
        CheckBulletTime();
    }

    public override void NotifyLanded()
    {
        base.NotifyLanded();

        // Sound chances come from GlobalHelper: with JabSound at 0.5 about half of landed jabs
        // play a sound; each _down variant shares its punch's sound and all uppercuts share one.
        switch (lastStrategy)
        {
            case BoxerUtils.Strategy.attack_jab_left:
            case BoxerUtils.Strategy.attack_jab_left_down:
                if (Random.value < GlobalHelper.JabSound)
                {
                    SoundManager.GetInstance().PlayEffect("fx_left");
                }
                break;
            case BoxerUtils.Strategy.attack_jab_right:
            case BoxerUtils.Strategy.attack_jab_right_down:
                if (Random.value < GlobalHelper.JabSound)
                {
                    SoundManager.GetInstance().PlayEffect("fx_right");
                }
                break;
            case BoxerUtils.Strategy.attack_hook_left:
            case BoxerUtils.Strategy.attack_hook_left_down:
                if (Random.value < GlobalHelper.HookSound)
                {
                    SoundManager.GetInstance().PlayEffect("fx_left_hook");
                }
                break;
            case BoxerUtils.Strategy.attack_hook_right:
            case BoxerUtils.Strategy.attack_hook_right_down:
                if (Random.value < GlobalHelper.HookSound)
                {
                    SoundManager.GetInstance().PlayEffect("fx_right_hook");
                }
                break;
            case BoxerUtils.Strategy.attack_uppercut_left:
            case BoxerUtils.Strategy.attack_uppercut_right:
            case BoxerUtils.Strategy.attack_uppercut_left_down:
            case BoxerUtils.Strategy.attack_uppercut_right_down:
                if (Random.value < GlobalHelper.UppercutSound)
                {
                    SoundManager.GetInstance().PlayEffect("fx_uppercut");
                }
                break;
            default: break;
        }
    }

    /// <summary>
    /// Sets doNextStrategy when the opponent's last strategy is an attack started under one second
    /// ago, skipping a lastStrategyTime of 0. An attack at 10.2 s and a dodge at 10.9 s give 0.7
    /// &lt; 1, so it is set.
    /// </summary>
    private void CheckBulletTime()
    {
        //no bullet time
        if (Time.time - opponent.lastStrategyTime < 1 && opponent.lastStrategyTime != 0
            && BoxerUtils.IsAttack(opponent.lastStrategy)
            )
        {
            doNextStrategy = true;
        }
    }
}
