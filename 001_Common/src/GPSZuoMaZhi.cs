/// <summary>
/// The Zhuo Mazi table's GPS panel: the three-seat distance board.
/// </summary>
public class GPSZuoMaZhi : GpsDistanceBoard
{
}
