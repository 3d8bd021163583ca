using LitJson;

namespace Common
{
    /// <summary>
    /// A tile dealt to the Tui Gang Gang table ("tableBing").
    /// </summary>
    public class Bing
    {
        public int type;
        public int index;

        public Bing(JsonData jsonData)
        {
            type = jsonData.TryGet<int>("type", -1);
            index = jsonData.TryGet<int>("index", 0);
        }
    }
}
