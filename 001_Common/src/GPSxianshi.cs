/*
 * Shows a player GPS panel. Init fills the player slots from
 * User.Local.LocalUserSHRoom.playerList, and when exactly four players are present it writes a
 * distance or GPS-off message for each of the six player pairs into the labels under uabeltran.
 * Each slot Transform is renamed to its player's userId, and the pair labels later find players
 * again by those names through istrue and returnplayer, so slot order and list order must match.
 * fanhuimishu chooses the text, GetColor picks the colour from the text's last character, and
 * getDistance turns two latitude/longitude pairs into metres. Start only wires the back button to
 * hide the panel.
 */
using UnityEngine;
using Common;
public class GPSxianshi : MonoBehaviour
{
    /// <summary>
    /// Radius in metres shared by both distance formulas; every distance scales linearly with it.
    /// </summary>
    private const double EARTH_RADIUS = 6378137; // 地球半径，单位 米  

    public GameObject back;
    // Use this for initialization
    void Start()
    {
        // Clicking back only deactivates the panel; nothing here refreshes the data when it is
        // shown again, which is left to Init.
        UIEventListener.Get(back).onClick = (p) => {
            gameObject.SetActive(false);
        };

    }

    public Transform playertran;

    public Transform uabeltran;

    public void Init()
    {
        Debug.Log("-------------------GPS初始化————————————————");
        // Resets every slot first, so slots beyond the current player count show the waiting text
        // instead of stale names.
        for (int i = 0; i < playertran.childCount; i++)
        {
            Debug.Log("-------------------玩家name————————————————");
            playertran.GetChild(i).Find("name").GetComponent<UILabel>().text = "等待玩家";
        }
        Debug.Log("User.Local.LocalUserSHRoom.playerList.Count:" + User.Local.LocalUserSHRoom.playerList.Count);

        // Slot i receives player i, so playertran needs at least as many children as the list has
        // players, otherwise GetChild throws.
        for (int i = 0; i < User.Local.LocalUserSHRoom.playerList.Count; i++)
        {
            // Renaming the slot to the userId is how the pair lookups below find this player
            // again.
            playertran.GetChild(i).name = User.Local.LocalUserSHRoom.playerList[i].userId;
            playertran.GetChild(i).Find("SpriteIcon").GetComponent<LoadWebImage>().seturl(User.Local.LocalUserSHRoom.playerList[i].img);
            playertran.GetChild(i).Find("name").GetComponent<UILabel>().text = User.Local.LocalUserSHRoom.playerList[i].nickName;

        }

        // Pair labels are refreshed only with exactly four players; with any other count the
        // labels keep whatever they last showed. The six labels cover slot pairs 0-1, 2-3, 0-2,
        // 1-3, 1-2 and 0-3 in that order.
        if (User.Local.LocalUserSHRoom.playerList.Count == 4)
        {
            string strIntro = fanhuimishu(playertran.GetChild(0).name, playertran.GetChild(1).name);
            if (GetColor(strIntro))
            {             
                uabeltran.GetChild(0).GetComponent<UILabel>().color = new Color(255,0,0);
            }
            else
            {
                uabeltran.GetChild(0).GetComponent<UILabel>().color = new Color(255, 255, 255);
            }
            uabeltran.GetChild(0).GetComponent<UILabel>().text = strIntro;

            string strIntro2 = fanhuimishu(playertran.GetChild(2).name, playertran.GetChild(3).name);
            if (GetColor(strIntro2))
            {
                uabeltran.GetChild(1).GetComponent<UILabel>().color = new Color(255, 0, 0);
            }
            else
            {
                uabeltran.GetChild(1).GetComponent<UILabel>().color = new Color(255, 255, 255);
            }
            uabeltran.GetChild(1).GetComponent<UILabel>().text = strIntro2;

            string strIntro3 = fanhuimishu(playertran.GetChild(0).name, playertran.GetChild(2).name);
            if (GetColor(strIntro3))
            {
                uabeltran.GetChild(2).GetComponent<UILabel>().color = new Color(255, 0, 0);
            }
            else
            {
                uabeltran.GetChild(2).GetComponent<UILabel>().color = new Color(255, 255, 255);
            }
            uabeltran.GetChild(2).GetComponent<UILabel>().text = strIntro3;


            string strIntro4 = fanhuimishu(playertran.GetChild(1).name, playertran.GetChild(3).name);
            if(GetColor(strIntro4))
            {
                uabeltran.GetChild(3).GetComponent<UILabel>().color = new Color(255, 0, 0);
            }
            else
            {
                uabeltran.GetChild(3).GetComponent<UILabel>().color = new Color(255, 255, 255);
            }

            uabeltran.GetChild(3).GetComponent<UILabel>().text = strIntro4;

            string strIntro5 = fanhuimishu(playertran.GetChild(1).name, playertran.GetChild(2).name);
            if(GetColor(strIntro5))
            {
                uabeltran.GetChild(4).GetComponent<UILabel>().color = new Color(255, 0, 0);
            }
            else
            {
                uabeltran.GetChild(4).GetComponent<UILabel>().color = new Color(255, 255, 255);
            }
           
            uabeltran.GetChild(4).GetComponent<UILabel>().text = strIntro5;

            string strIntro6 = fanhuimishu(playertran.GetChild(0).name, playertran.GetChild(3).name);
            if (GetColor(strIntro6))
            {
                uabeltran.GetChild(5).GetComponent<UILabel>().color = new Color(255, 0, 0);
            }
            else
            {
                uabeltran.GetChild(5).GetComponent<UILabel>().color = new Color(255, 255, 255);
            }
            uabeltran.GetChild(5).GetComponent<UILabel>().text = strIntro6;
        }
    }
    /// <summary>
    /// 判断文字是否结尾 开 或者 近 来判断是否显示红色
    /// </summary>
    public bool GetColor(string strIntro)
    {
        bool TRUE = false;
       // Of the texts fanhuimishu builds, the GPS-off messages end in 开 and take the first colour,
       // while distance texts end in 米 and take the second.
       if(strIntro.EndsWith("开")||strIntro.EndsWith("近"))
       {
            TRUE = true;
       }
       else
       {
            TRUE = false;
       }
        return TRUE;
        
    }
    
    /// <summary>
    /// 获取距离信息
    /// </summary>
    private string fanhuimishu(string id1, string id2)
    {
        // Returns an empty string when either name is not a current player's userId, for example a
        // slot still carrying its prefab name.
        if (istrue(id1) && istrue(id2))
        {
             
            // A latitude of exactly 0.0 is read as GPS not enabled, and longitude is not checked.
            // Once this outer test passes, exactly one inner branch matches, so this path never
            // reaches the trailing empty return.
            if (returnplayer(id1).weidu == 0.0 || returnplayer(id2).weidu == 0.0)
            {
                if (returnplayer(id1).weidu == 0.0 && returnplayer(id2).weidu != 0.0)
                {
                    return returnplayer(id1).nickName + "GPS未开";

                }
                else if (returnplayer(id2).weidu == 0.0 && returnplayer(id1).weidu != 0.0)
                {
                    return returnplayer(id2).nickName + "GPS未开";
                }
                else if (returnplayer(id1).weidu == 0.0 && returnplayer(id2).weidu == 0.0)
                {
                    return "两人GPS都未开";
                }

            }
            else
            {
               // Measures with the float-based getDistance, not GetDistance; each returnplayer
               // call rescans the player list.
               double mishu = getDistance(returnplayer(id1).weidu, returnplayer(id1).jingdu, returnplayer(id2).weidu, returnplayer(id2).jingdu);
                return SNumTools.getInt(mishu) + "米";
            }
           
        }
         
        return string.Empty;
            
    }


    /// <summary>
    /// Linear search returning the first player whose userId matches, or null; fanhuimishu calls it
    /// only after istrue has confirmed both ids.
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

    /// <summary>
    /// Haversine great-circle distance in double precision. Example: latitudes 0 and 1 at the same
    /// longitude give a = 0.0174533 rad and sin(a/2)^2 = 7.615e-5, so 2·asin(0.0087265) =
    /// 0.0174533, which times 6378137 is about 111319 m.
    /// </summary>
    public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
    {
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

    /// <summary>
    /// 根据经纬度计算两个的距离
    /// </summary>
   public static double getDistance(double lat1, double lng1, double lat2, double lng2)
    {
        Debug.Log("lat1：" + lat1 + " ,lng1" + lng1 + " ,lat2" + lat2);

        double a, b;
        double R = EARTH_RADIUS;
        // Same haversine as GetDistance, but the trigonometry runs through Mathf in float, so
        // results carry float rounding. The latitudes are converted in place, while only the
        // longitude difference is converted.
        lat1 = (lat1 * Mathf.PI) / 180.0f;
        lat2 = (lat2 * Mathf.PI) / 180.0f;
        a = lat1-lat2;
        b = (lng1 - lng2) * Mathf.PI / 180.0f;
        double d;
        double sa2, sb2;
        sa2 = Mathf.Sin((float)(a / 2.0));
        sb2 = Mathf.Sin((float)(b / 2.0));
        d = 2 * R * Mathf.Asin(Mathf.Sqrt((float)(sa2 * sa2 + Mathf.Cos((float)lat1) * Mathf.Cos((float)lat2) * sb2 * sb2)));
        return d;
    }

    /// <summary>
    /// Degrees to radians; for example, 180 gives π.
    /// </summary>
    private static double Rad(double d)
    {
        return d * System.Math.PI / 180.0;
    }
}
