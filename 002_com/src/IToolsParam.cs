/// <summary>
/// Marks a payload of the com.lib.even callbacks (EventPool) and of EventUtil.SendEvent.
/// </summary>
public interface IToolsParam
{
}
