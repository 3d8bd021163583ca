/*
 * A sign-in entry for one day and the event payload that pairs it with a SignManager.SignType and
 * an extra parameter.
 */
using UnityEngine;

namespace com.lib.program
{
    public class SignRespose : IEventParam
    {
        public SignData data { get; set; }
        public SignManager.SignType type { get; set; }
        public object param { get; set; }

        public SignRespose()
        {

        }
        public SignRespose(SignData _data, SignManager.SignType _type, object _param)
        {
            data = _data;
            type = _type;
            this.param = _param;
        }
    }
    /// <summary>
    /// Records a day number and whether that day has been signed.
    /// </summary>
    public class SignData
    {
        public int day { get; set; }
        public bool sign { get; set; }
    }
}
