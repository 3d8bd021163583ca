/// <summary>
/// Player actions. The names go over the wire (mahjong 777/4873, playback "t", Zha Jin Hua 1569
/// and 5665). The first nine values are also the meld kinds the table draws: 0 pong, 1 exposed
/// kong, 2 concealed kong, 3 chow, 4-7 the special sets, 8 flowers. The K members are the claim
/// buttons, which MessageManager turns into the concrete action it sends.
/// </summary>
public enum DoSkillType
{
    Peng = 0,
    Gang = 1,
    AnGang = 2,
    Chi = 3,
    JianPai = 4,
    YaoPai = 5,
    Jiu_WPai = 6,
    Feng_WPai = 7,
    HuaPai = 8,
    None,
    Guo,
    GuoK,
    PengK,
    GangK,
    AnGangK,
    FangGang,
    GuoLuGang,
    Hu,
    HuK,
    ZiMo,
    GangTouKaiHua,
    QiangGang,
    Ting,
    Dan,
    DuiBao,
    MoBao,
    PreLiuJu,
    LiuJu,
    KanPai,
    GenZhu,
    JiaZhu,
    BiPai,
    RengPai,
}
