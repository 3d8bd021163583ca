/*
 * Plain data holder pairing a room id with its players, room settings, an integer status and a
 * date string.
 */
using System.Collections.Generic;
using Common;

public class DaiKaiCunCu {
	public int fangjianId = 0;
	public System.Collections.Generic.List<Player> playerList = new System.Collections.Generic.List<Player>();
	public HSRoomSetting fangjianxinxi = new HSRoomSetting();
	public int zhuangtai = 0;
	public string riQitime = string.Empty;
	
	
}
