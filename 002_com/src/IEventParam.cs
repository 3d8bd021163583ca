/// <summary>
/// Marks a payload sent through com.lib.program.EventTools; receivers cast it back with as.
/// </summary>
public interface IEventParam
{
}
