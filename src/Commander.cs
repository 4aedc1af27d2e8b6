/*
 * A singleton queue that runs one BoxingCommand at a time, in the order they were added.
 */
using System.Collections.Generic;

/// <summary>
/// 依次执行命令：前一个命令结束后才执行下一个
/// </summary>
public class Commander : Jalrinor.Cs.SingletonScript<Commander>
{
    private Queue<BoxingCommand> commands = new Queue<BoxingCommand>();
    private bool executing;

    public void Execute(BoxingCommand command)
    {
        commands.Enqueue(command);
        if (!executing)
        {
            ExecuteNext();
        }
    }

    public void ExecuteNext()
    {
        // executing stays true until a call finds the queue empty. Until then, Execute only queues
        // and does not start another command.
        executing = commands.Count > 0;
        if (executing)
        {
            commands.Dequeue().Execute(this, null);
        }
    }
}
