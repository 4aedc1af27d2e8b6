/*
 * Base fighter. At Start it takes its opponent from BoxingGameInfo. Each strategy becomes an
 * animation clip and, for attacks, a stamina cost. A landed hit takes health from the opponent.
 * UpdateInfo regains stamina and reports low and normal transitions through the OnBoxerEvent hook.
 * All numbers come from GlobalHelper on a 0 to 1 scale.
 */
using System;
using UnityEngine;

/// <summary>
/// 拳手控制器
/// </summary>
public class BoxerController : MonoBehaviour
{
    public BoxerController opponent;
    public BoxerUtils.Strategy lastStrategy;
    public float lastStrategyTime;
    public BoxerInfo boxerInfo = new BoxerInfo();
    protected bool _doNextStrategy;
    private bool staminaLow;
    private bool healthLow;

    public virtual bool doNextStrategy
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

    public virtual void Start()
    {
        BoxingGameInfo gameInfo = BoxingGameInfo.GetInstance();
        // A controller that is neither player in BoxingGameInfo gets player1 as its opponent.
        opponent = gameInfo.player1BoxerController == this ? gameInfo.player2BoxerController : gameInfo.player1BoxerController;
    }

    public virtual void OnDestroy()
    {
    }

    public void DoStrategy(BoxerUtils.Strategy strategy)
    {
        DoStrategy(opponent, strategy);
    }

    /// <summary>
    /// Records the strategy and its time, so the opponent's NotifyLanded can check for a block. An
    /// attack costs 0.1 stamina, clamped at 0, so a jab at full stamina leaves 0.9. The clip played
    /// is the one named after the strategy.
    /// </summary>
    public virtual void DoStrategy(BoxerController opponent, BoxerUtils.Strategy strategy)
    {
        lastStrategy = strategy;
        lastStrategyTime = Time.time;
        if (BoxerUtils.IsAttack(strategy))
        {
            boxerInfo.stamina = Math.Max(0f, boxerInfo.stamina - GlobalHelper.PunchStamina);
        }
        animation.Play(strategy.ToString());
    }

    public virtual void Clinch()
    {
        DoStrategy(BoxerUtils.Strategy.clinch);
    }

    public virtual void Dodge()
    {
        DoStrategy(BoxerUtils.Strategy.dodge);
    }

    public virtual void DodgeLeft()
    {
        DoStrategy(BoxerUtils.Strategy.dodge_left);
    }

    public virtual void DodgeRight()
    {
        DoStrategy(BoxerUtils.Strategy.dodge_right);
    }

    // 耐力不足时防守被打破
    public virtual void Block()
    {
        // For example, stamina 0.25 gives block_broken and stamina 0.3 gives block.
        DoStrategy(boxerInfo.stamina < GlobalHelper.LowMark ? BoxerUtils.Strategy.block_broken : BoxerUtils.Strategy.block);
    }

    public virtual void BlockCancel()
    {
        DoStrategy(BoxerUtils.Strategy.idle_normal);
    }

    // 动画事件：拳击中对手
    public virtual void NotifyLanded()
    {
        // Only a plain block stops damage. A broken block, a dodge or anything else takes 0.05, so
        // 20 landed hits take health from 1 to 0.
        if (!BoxerUtils.IsBlock(opponent.lastStrategy))
        {
            opponent.boxerInfo.health = Math.Max(0f, opponent.boxerInfo.health - GlobalHelper.PunchDamage);
        }
    }

    // 恢复耐力，并通知拳手自身状态的变化
    protected void UpdateInfo()
    {
        // Regains 0.05 per second, capped at 1. At 32 frames a second, stamina at 0.25 reaches 0.3
        // after one second.
        boxerInfo.stamina = Math.Min(1f, boxerInfo.stamina + GlobalHelper.StaminaReturn * Time.deltaTime);
        bool low = boxerInfo.stamina < GlobalHelper.LowMark;
        // StaminaLow and StaminaNormal fire only on a change, and leaving the low state also sends
        // ClinchUnready.
        if (low != staminaLow)
        {
            staminaLow = low;
            OnBoxerEvent(low ? BoxerInfo.BoxerEvent.StaminaLow : BoxerInfo.BoxerEvent.StaminaNormal);
            if (!low)
            {
                OnBoxerEvent(BoxerInfo.BoxerEvent.ClinchUnready);
            }
        }
        // ClinchReady is sent on every call while stamina is low, not only when it first drops.
        if (low)
        {
            OnBoxerEvent(BoxerInfo.BoxerEvent.ClinchReady);
        }
        // The flag is compared before it flips. HealthLow fires once when health drops below 0.3,
        // and HealthNormal fires once when health is back at 0.3 or more.
        if (boxerInfo.health < GlobalHelper.LowMark != healthLow)
        {
            healthLow = !healthLow;
            OnBoxerEvent(healthLow ? BoxerInfo.BoxerEvent.HealthLow : BoxerInfo.BoxerEvent.HealthNormal);
        }
    }

    public virtual void OnBoxerEvent(BoxerInfo.BoxerEvent boxerEvent)
    {
    }
}
