/*
 * Shows a three-player GPS panel. Init fills the player slots from
 * User.Local.LocalUserSHRoom.playerList, renames each slot to its player's userId, and then writes
 * distances for slot pairs 0-1, 0-2 and 1-2 into the first three labels under uabeltran.
 * fanhuimishu finds the players again by those slot names and measures with the double-precision
 * GetDistance. Start wires the back button to hide the panel.
 */
using UnityEngine;
using Common;
public class GpsDistanceBoard : MonoBehaviour
{
    private  const double EARTH_RADIUS = 6378137; // 地球半径，单位 米  
    /// <summary>  
    /// 计算两点位置的距离，返回两点的距离，单位 米  
    /// </summary>  
    public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
    {
        // Haversine formula in double precision: a and b are the latitude and longitude
        // differences in radians, scaled by EARTH_RADIUS to metres.
        double radLat1 = Rad(lat1);
        double radLng1 = Rad(lng1);
        double radLat2 = Rad(lat2);
        double radLng2 = Rad(lng2);
        double a = radLat1 - radLat2;
        double b = radLng1 - radLng2;
        double result = 2 * System.Math.Asin(System.Math.Sqrt(System.Math.Pow(System.Math.Sin(a / 2), 2) +
         System.Math.Cos(radLat1) * System.Math.Cos(radLat2) * System.Math.Pow(System.Math.Sin(b / 2), 2))) * EARTH_RADIUS;
        return result;
    }

    private static double Rad(double d)
    {
        return d * System.Math.PI / 180.0;
    }

   public GameObject back;
	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(back).onClick = (p) => {
            gameObject.SetActive(false);
        };
	
	}

    public Transform playertran;

    public Transform uabeltran;

    public void Init()
    {
        for (int i = 0; i < playertran.childCount; i++)
        {
            playertran.GetChild(i).Find("name").GetComponent<UILabel>().text = "等待玩家";
        }


        // Slot i takes player i, so playertran needs at least as many children as there are
        // players.
        for (int i = 0; i < User.Local.LocalUserSHRoom.playerList.Count; i++)
        {
            playertran.GetChild(i).name = User.Local.LocalUserSHRoom.playerList[i].userId;
            playertran.GetChild(i).Find("SpriteIcon").GetComponent<LoadWebImage>().seturl(User.Local.LocalUserSHRoom.playerList[i].img);
            playertran.GetChild(i).Find("name").GetComponent<UILabel>().text = User.Local.LocalUserSHRoom.playerList[i].nickName;

        }

        // Unlike the four-player panel, this runs for any player count. A pair that includes an
        // unfilled slot gets an empty string, because that slot's name matches no userId.
        uabeltran.GetChild(0).GetComponent<UILabel>().text = fanhuimishu(playertran.GetChild(0).name, playertran.GetChild(1).name);


        uabeltran.GetChild(1).GetComponent<UILabel>().text = fanhuimishu(playertran.GetChild(0).name, playertran.GetChild(2).name);
        uabeltran.GetChild(2).GetComponent<UILabel>().text = fanhuimishu(playertran.GetChild(1).name, playertran.GetChild(2).name);
    }


    private string fanhuimishu(string id1,string id2)
    {
        if(istrue(id1)&&istrue(id2))
        {
            
            // If either latitude is exactly 0.0, the result is the single message GPS未开 without
            // naming the player; longitude is not checked.
            if(returnplayer(id1).weidu==0.0||returnplayer(id2).weidu==0.0)
            {
                return "GPS未开";
            }
            else
            {
                double mishu= GetDistance(returnplayer(id1).weidu, returnplayer(id1).jingdu, returnplayer(id2).weidu, returnplayer(id2).jingdu);
                return SNumTools.getInt(mishu) + "米";
            }
           
        }
         
        return string.Empty;
            
    }


    /// <summary>
    /// Returns the first player whose userId matches, else null; fanhuimishu calls it only after
    /// istrue has confirmed both ids.
    /// </summary>
    private Common.Player returnplayer(string str)
    {
        for (int i = 0; i < User.Local.LocalUserSHRoom.playerList.Count; i++)
        {
            if (str == User.Local.LocalUserSHRoom.playerList[i].userId)
            {
                return User.Local.LocalUserSHRoom.playerList[i];
            }
        }
       
        return null;
    }

    private bool istrue(string str)
    {
        for (int i = 0; i < User.Local.LocalUserSHRoom.playerList.Count; i++)
        {
            if (str == User.Local.LocalUserSHRoom.playerList[i].userId)
            {
                return true;
            }
        }
        return false;
    }

}
