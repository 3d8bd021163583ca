/*
 * A ranking entry and its event payload. The payload reuses FriendManager.FriendType for its type,
 * and neither class does more than store values.
 */
using UnityEngine;

namespace com.lib.program
{
    public class RankRespose : IEventParam
    {
        public RankData data { get; set; }
        public FriendManager.FriendType type { get; set; }
        public object param { get; set; }

        public RankRespose()
        {

        }
        public RankRespose(RankData _data, FriendManager.FriendType _type, object _param)
        {
            data = _data;
            type = _type;
            this.param = _param;
        }
    }

    /// <summary>
    /// Holds only the id, icon, nick and param, and is created with every member at its default.
    /// </summary>
    public class RankData
    {
        public int id { get; set; }
        public string icon { get; set; }
        public string nick { get; set; }
        public object param { get; set; }
    }
}
