using UnityEngine;

namespace com.lib.param
{
    /// <summary>
    /// Payload of RegisterType.EffectPlay: the object to animate and whether it is shown or hidden.
    /// </summary>
    public class EffectParam : IToolsParam
    {
        public EffectParam(int _status, GameObject _obj, EffectType _type)
        {
            status = _status;
            obj = _obj;
            type = _type;
        }

        public int status { get; set; }

        public GameObject obj { get; set; }

        public EffectType type { get; set; }
    }
}
