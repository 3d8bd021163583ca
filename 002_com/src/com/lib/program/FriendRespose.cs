/*
 * A friend record and the event payload that pairs it with a FriendManager.FriendType and an extra
 * parameter. Neither class does anything beyond storing values.
 */
using UnityEngine;

namespace com.lib.program
{
    public class FriendRespose : IEventParam
    {
        public FriendData data { get; set; }
        public FriendManager.FriendType type { get; set; }
        public object param { get; set; }

        public FriendRespose()
        {

        }
        public FriendRespose(FriendData _data, FriendManager.FriendType _type, object _param)
        {
            data = _data;
            type = _type;
            this.param = _param;
        }
    }
    /// <summary>
    /// Created with every member at its default; param and param1 are free-form extras.
    /// </summary>
    public class FriendData
    {
        public object friendId { get; set; }
        public string name { get; set; }
        public int vip { get; set; }
        public string image { get; set; }
        public object param { get; set; }
        public object param1 { get; set; }

        public FriendData()
        {
        }
    }
}
