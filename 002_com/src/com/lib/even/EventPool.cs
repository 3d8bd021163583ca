/*
 * Declares the delegate shapes used for event, error, network and object-parameter callbacks;
 * EventPool holds no state.
 */
namespace com.lib.even
{
    public class EventPool
    {
        public delegate void ErrorCallBack(IToolsParam param);
        public delegate void EventCall(IToolsParam param);
        public delegate void EventParamCall(object o);
        public delegate void NetCallBack(IToolsParam param);
    }
}
