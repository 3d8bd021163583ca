/// <summary>
/// Room length; HSRoomSetting.roomMode holds the name as text. Round2 and Round4 are 4 and 8
/// games, JuN is N games.
/// </summary>
public enum RoomMode
{
    Round2,
    Round4,
    Ju10,
    Ju20,
    Ju30,
    Ju50,
}
