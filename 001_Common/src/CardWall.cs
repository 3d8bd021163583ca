using LitJson;

/// <summary>
/// A player's part of the mahjong wall ("cardWall" entry: seat "index" and tiles left "size").
/// </summary>
public class CardWall
{
    public int size;

    public CardWall(JsonData jsonData)
    {
        size = jsonData.TryGet<int>("size", 0);
    }
}
