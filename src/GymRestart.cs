/*
 * Posts GameContinue, deactivates the pooled "pausedpanel" and its children, then ends the
 * command.
 */
using UnityEngine;

public class GymRestart : BoxingCommand
{
    public override void Execute(Commander commander, object obj)
    {
        GameEvent.Post(GameEvent.GameEventType.GameContinue);
        goPool.Find("pausedpanel").SetActiveRecursively(false);
        OnExecuteEnd(commander, obj);
    }
}
