using LitJson;

namespace Common
{
    /// <summary>
    /// One entry of a player's storage ("UserStorage.itemList"): an item (gift) id and how many.
    /// </summary>
    public class UserStorage
    {
        public int itemId;
        public int num;

        public void Load(JsonData jsonData)
        {
            itemId = jsonData.TryGet<int>("itemId", 0);
            num = jsonData.TryGet<int>("num", 0);
        }
    }
}
