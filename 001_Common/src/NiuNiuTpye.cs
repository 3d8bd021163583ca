/// <summary>
/// Niuniu special hands, as values of niuNum above 0-9 (bull N) and 10 (bull-bull), weakest
/// first.
/// </summary>
public static class NiuNiuTpye
{
    public const int LianZi = 11;
    public const int TongHua = 12;
    public const int HuLu = 13;
    public const int WuXiaoNiu = 14;
    public const int WuHuaNiu = 15;
    public const int ZhanDan = 16;
    public const int TongHuaShun = 17;
}
