/*
 * A command that sets timeScale to 0 to pause or 1 to resume, shows or hides the "pausedpanel"
 * object, then calls OnExecuteEnd to finish.
 */
using UnityEngine;

public class PlayingPause : BoxingCommand
{
    private bool pause;
    private bool showPanel;

    public PlayingPause(bool pause, bool showPanel)
    {
        this.pause = pause;
        this.showPanel = showPanel;
    }

    public override void Execute(Commander commander, object obj)
    {
        Time.timeScale = pause ? 0f : 1f;
        goPool.Find("pausedpanel").SetActiveRecursively(showPanel);
        OnExecuteEnd(commander, obj);
    }
}
