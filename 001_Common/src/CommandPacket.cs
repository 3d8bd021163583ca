/// <summary>
/// Two immutable pairs: CommandPacket holds a command and a fanjan value, fe a command and a time,
/// each set only by its constructor.
/// </summary>
public class CommandPacket<T1, T2>
{
    public CommandPacket(T1 command, T2 fanjan)
    {
        this.command = command;
        this.fanjan = fanjan;
    }

    public T1 command { get; }

    public T2 fanjan { get; }
}

public class fe<T1, T2>
{
    public fe(T1 command, T2 time)
    {
        this.command = command;
        this.time = time;
    }

    public T1 command { get; }

    public T2 time { get; }
}
