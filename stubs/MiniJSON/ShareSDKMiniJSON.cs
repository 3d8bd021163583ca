// Stands in for ShareSDK's bundled MiniJSON class (cn.sharesdk.unity3d.MiniJSON): jsonEncode of a
// Hashtable, the same writer as the MiniJSON namespace's Json.Serialize.
namespace cn.sharesdk.unity3d
{
    public class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            return global::MiniJSON.Json.Serialize(json);
        }
    }
}
