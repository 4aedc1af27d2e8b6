/// <summary>
/// A Commander step whose default OnExecuteEnd starts the next queued command.
/// </summary>
public abstract class BoxingCommand
{
    protected GameObjectPool goPool = GameObjectPool.GetInstance();

    public abstract void Execute(Commander commander, object obj);

    public virtual void OnExecuteEnd(Commander commander, object obj)
    {
        commander.ExecuteNext();
    }
}
