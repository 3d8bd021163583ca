/*
 * Draws one playing card for a card-table UI: InitCard picks the face or back sprites,
 * StartTweenPositionAni deals it from a fixed start point to a seat slot, and clicking toggles a
 * raised selection. A card counts as face-down when its PuckCard is null or has type -1; such
 * cards ignore clicks. OnFinished records where the deal tween ended, and DoClickPuck raises and
 * lowers the card around that point. Selection state and point values go to the shared NNGameMain
 * instance, which caps the number of raised cards at three across all card items.
 */
using UnityEngine;
using Common;
using BRIDEMEX;


//  扑克牌item类
//	作用
//      1.设置牌的花色和数字
//  	2.移动
public class PuckCardItem : MonoBehaviour {

	public UISprite Bg;					        //背景
	public UISprite YansedSprite;              //颜色的花色
	public UISprite YansexSprite1;             //后面的花色，最大的那一张花色偏大
	public UISprite NumSprite;                  //点数
	public UISprite SpriteWang;                 //王的背景
    public UISprite SpriteWangZi;               //王的文字
	public PuckCard puckCard;			        //扑克牌类  这个值为null代表是牌背  从左上角计算的编号;
    public TweenPosition tweenPosition;         //Ui自带的动画位置
    public Vector3 TarVec;                      //一张牌的位置
	/// <summary>
	/// Written by OnFinished when the deal tween ends. A click raises the card to TargetVector +
	/// TransformUp and a second click returns it here.
	/// </summary>
	public Vector3 TargetVector;		    //点击牌上冲的第一次位置
	bool IsSelect;				            //当前牌是否选择了
	public int CardSelectID;		        //牌的uID
	/// <summary>
	/// Local position each card is placed at before the deal tween starts.
	/// </summary>
	public Vector3 FromPosition1= new Vector3(213, 48, 0);			//发牌的起始位置
	public float AniTimes1=1f;							//持续时间
	//看牌位置的集合     0自己1左下2左上3右上4右下 5底牌

	Vector3[] TarGetPositionZJH={new Vector3(-215,-390,0),new Vector3(-666,47,0),new Vector3(-232,288,0),new Vector3(191,285,0), new Vector3(500,47,0),new Vector3(-315,-300,0)};

	/// <summary>
	/// Seat positions for room type 3, indexed the same way as TarGetPositionZJH.
	/// </summary>
	Vector3[] TarGetPositionNN2={new Vector3(-380,-406,0),new Vector3(-666,47,0),new Vector3(-282,309,0),new Vector3(92,309,0), new Vector3(385,47,0),new Vector3(-315,-300,0)};
	//牌与牌之间的连级
	Vector3 DisXZJH=new Vector3(65,0,0);
	//我的连级
	Vector3 DisMyXZJH=new Vector3(215,0,0);
	/// <summary>
	/// Card spacing used in room type 3. The local player's own cards use the wider DisMyXNN
	/// instead.
	/// </summary>
	Vector3 DisXNN=new Vector3(65,0,0);
	Vector3 DisMyXNN=new Vector3(200,0,0);
	public  Vector3 TransformUp = new Vector3(0,40,0);		//上浮的距离
	/// <summary>
	/// Written only by SetCardType; nothing in this class reads it.
	/// </summary>
	public int CardType = -1;

	void Start()
	{
        // Registers the click handler on this card's own GameObject, so every click on the card
        // goes through DoClickPuck.
        UIEventListener.Get(this.gameObject).onClick = delegate (GameObject a)
        {
            DoClickPuck();
        };
	}

	//点击牌
	private void DoClickPuck()
	{
		// Face-down cards (null, or type -1) do nothing when clicked.
		if (puckCard!=null&&puckCard.type!=-1)
		{
            Debuger.Log("this.CardSelectID" + this.CardSelectID);
			if (IsSelect)									//如果已经选择了  那么牌返回到原来的位置
			{
                transform.localPosition = TargetVector;
                IsSelect = false;
                // NNGameMain receives the card id, the card's point value and a flag, where 0
                // means deselected and 1 means selected.
                NNGameMain.instance.SetSeletNiuNiuNum(this.CardSelectID, GetCardNNNum(), 0);
                NNGameMain.instance.SelectCardNum -= 1;
			}
			else										//如果没有选择  那么就牌到直线引导线往上位置 
			{
				// The count is shared by every card item, so a fourth card cannot be raised until
				// one of the three is lowered.
				if (NNGameMain.instance.SelectCardNum >=3) return;		//选择的数量是否小于三个
                transform.localPosition = TargetVector + TransformUp;
                IsSelect = true;
                
                NNGameMain.instance.SetSeletNiuNiuNum(this.CardSelectID, GetCardNNNum(), 1);
				NNGameMain.instance.SelectCardNum += 1;		//增加当前选中的牌数量
			}
		}
	}

	/// <summary>
	/// Positions the card and sets up its deal tween. For room type 1, seat 0 and card 2, the
	/// target is (-215,-390,0) + 2·(215,0,0) = (215,-390,0); seat 1 and card 2 gives (-666,47,0) +
	/// 2·(65,0,0) = (-536,47,0). Any other room type leaves both the position and TarVec as they
	/// were, so the tween runs from the current spot to the previous target.
	/// </summary>
	public void StartTweenPositionAni(int TableIndex,int CardIndex)					//tableIndex 是桌上玩家的序列  card1 是玩家的牌序列
	{
		if (User.Local.LocalUserSHRoom.roomType == 1)
		{
			this.transform.localPosition = FromPosition1;				//设置到开始的位置
		
			//获取到终点的位置
			//自己的连级比较远一点，别人的近点
			if (TableIndex==0)
			{
				TarVec = TarGetPositionZJH[TableIndex]+ CardIndex * DisMyXZJH;
			}	
			else
			{
				TarVec = TarGetPositionZJH[TableIndex]+ CardIndex * DisXZJH;
			}
		}
		else
		if (User.Local.LocalUserSHRoom.roomType == 3)
		{
			this.transform.localPosition = FromPosition1;				//设置到开始的位置
			
			//获取到终点的位置
			//自己的连级比较远一点，别人的近点
			if (TableIndex==0)
			{
				TarVec = TarGetPositionNN2[TableIndex]+ CardIndex * DisMyXNN;
			}	
			else
			{
				TarVec = TarGetPositionNN2[TableIndex]+ CardIndex * DisXNN;
			}
		}
		


		this.tweenPosition.enabled = true;					//设置牌自身的动画
		this.tweenPosition.duration = AniTimes1;
		this.tweenPosition.from = this.transform.localPosition;
        Debug.Log("====================================================" + TarVec);
        this.tweenPosition.to = TarVec;
		this.tweenPosition.style = UITweener.Style.Once;
		this.tweenPosition.gameObject.SetActive(true);
		// Restarts the tween from its from value. The onFinished callback then stores the landing
		// point in TargetVector for click handling.
		this.tweenPosition.ResetToBeginning();						//设置到后面的起始位置
		//添加ui动画播放完成后的动画回调
		EventDelegate.Add(tweenPosition.onFinished, OnFinished);
	}
	
	//赋值扑克牌信息
	public void InitCard(PuckCard puckCard,int Depth=5)
	{
		// Joker sprites are hidden before anything else, so a reused item that last showed a joker
		// loses them unless this card is a joker too.
		SetWangShow(false);
		IsSelect = false;										//获取到物体并且寻找王对象
		if (this.Bg == null)
		{
			// Child sprites not assigned in the inspector are looked up once by child name and
			// then cached in the fields.
			this.Bg=TinyFrameWork.GameUtility.FindDeepChild<UISprite>(gameObject, "bgSprite");
		}	
		if (this.YansedSprite == null)
		{
			this.YansedSprite=TinyFrameWork.GameUtility.FindDeepChild<UISprite>(gameObject, "YansedSprite");
		}
		if (this.YansexSprite1 == null)
		{
			this.YansexSprite1=TinyFrameWork.GameUtility.FindDeepChild<UISprite>(gameObject, "YansexSprite");
		}
		if (this.NumSprite == null)
		{
			this.NumSprite=TinyFrameWork.GameUtility.FindDeepChild<UISprite>(gameObject, "NumSprite");
		}
		
		
		if (puckCard != null && puckCard.type != -1)			//扑克牌不为0不为-1 类型  注意 这个-1是牌背 -2是空
		{
			//打开显示
			this.YansedSprite.gameObject.SetActive(true);
			this.YansexSprite1.gameObject.SetActive(true);
			this.NumSprite.gameObject.SetActive(true);
			this.puckCard = puckCard;
			// The background sits at Depth+2 and every symbol at Depth+3, so the symbols always
			// draw over the card face. Callers space Depth by 2 so later cards overlay earlier
			// ones.
			Bg.depth = Depth+2;									//设置深度
			Bg.spriteName = "牌面";
			
			if (SpriteWang != null)								//设置王牌的背景深度
			{
				SpriteWang.depth = Depth+3;
			}
			if (SpriteWangZi != null)                           //设置王牌的背景文字
            {
                SpriteWangZi.depth = Depth + 3;
            } 
			this.YansedSprite.depth = Depth+3;
			this.YansexSprite1.depth = Depth+3;
			this.NumSprite.depth = Depth+3;
			//给牌添加相对应的资源
			if (puckCard.type == Common.CardType.HEI)						//添加黑桃牌
			{
				this.YansedSprite.spriteName = "黑桃大";
				this.YansexSprite1.spriteName = "黑桃大";
				// Colour 0 selects the black digit sprites, used for spades and clubs; colour 1
				// selects the red "-H" set, used for hearts and diamonds.
				InitCardNum(0,puckCard.index);
			}
			else if (puckCard.type == Common.CardType.HONG)				//添加红桃牌
			{
				this.YansedSprite.spriteName = "红桃大";
				this.YansexSprite1.spriteName = "红桃大";
				InitCardNum(1,puckCard.index);
			}
			else if (puckCard.type == Common.CardType.MEIHUA)				//梅花牌
			{
				this.YansedSprite.spriteName = "梅花大";
				this.YansexSprite1.spriteName = "梅花大";
				InitCardNum(0,puckCard.index);
			}
			else if (puckCard.type == Common.CardType.FANG)				//方片牌
			{
				this.YansedSprite.spriteName = "方片大";
				this.YansexSprite1.spriteName = "方片大";
				InitCardNum(1,puckCard.index);
			}
			else if (puckCard.type == Common.CardType.WANG)				//王牌
			{
				// Jokers show only the joker background and text, so the suit and number sprites
				// are switched off.
				this.YansedSprite.gameObject.SetActive(false);
				this.YansexSprite1.gameObject.SetActive(false);
				this.NumSprite.gameObject.SetActive(false);
				SetWangShow(true);
				
				// Index 0 is drawn as the small joker and any other index as the big joker.
				if (puckCard.index == 0)
				{
					SpriteWang.spriteName = "小王";
                    SpriteWangZi.spriteName = "14";
				}
				else
				{
					SpriteWang.spriteName = "大王";
                    SpriteWangZi.spriteName = "15";
				}
			}
		}
		else										//没有牌值都是牌背
		{
			// Shows a card back. The puckCard field is not changed here, so it keeps whatever card
			// was set before.
			this.YansedSprite.gameObject.SetActive(false);
			this.YansexSprite1.gameObject.SetActive(false);
			this.NumSprite.gameObject.SetActive(false);
			Bg.depth = Depth+2;
			Bg.spriteName = "牌背";
		}
		
	}
	
 
	//设置王的显示
	public void SetWangShow(bool isShow)
	{
		if (SpriteWang != null)												//打开关闭背景
		{
			SpriteWang.gameObject.SetActive(isShow);
		}
		if (SpriteWangZi != null)
        {
            SpriteWangZi.gameObject.SetActive(isShow);
        }
	}
	
	//设置牌的类型
	public void SetCardType(int CardSelectID, int CardType = -1)
	{
		// Stores the id that DoClickPuck later passes to NNGameMain when this card is selected or
		// deselected.
		this.CardType = CardType;
		this.CardSelectID = CardSelectID;
		
        Debuger.Log("setCardType+CardSelectID"+CardSelectID);
	}
	
	
	//设置牌值类型  颜色
	public void InitCardNum(int Color, int Num)
	{
		// Maps the rank constant to a digit sprite name. NUMA and NUMA_1 both use "1", and NUM2
		// and NUM2_1 both use "2". A rank that matches none of these leaves NumSprite's previous
		// name in place.
		if (Color == 0)
		{
			if (Num == Common.CardType.NUM2)
			{
				this.NumSprite.spriteName = "2";
				
			}
			else if (Num == Common.CardType.NUM3)
			{
				this.NumSprite.spriteName = "3";
				
			}
			else if (Num == Common.CardType.NUM4)
			{
				this.NumSprite.spriteName = "4";
				
			}
			else if (Num == Common.CardType.NUM5)
			{
				this.NumSprite.spriteName = "5";
				
			}
			else if (Num == Common.CardType.NUM6)
			{
				this.NumSprite.spriteName = "6";
				
			}
			else if (Num == Common.CardType.NUM7)
			{
				this.NumSprite.spriteName = "7";
				
			}
			else if (Num == Common.CardType.NUM8)
			{
				this.NumSprite.spriteName = "8";
				
			}
			else if (Num == Common.CardType.NUM9)
			{
				this.NumSprite.spriteName = "9";
				
			}
			else if (Num == Common.CardType.NUM10)
			{
				this.NumSprite.spriteName = "10";
				
			}
			else if (Num == Common.CardType.NUMJ)
			{
				this.NumSprite.spriteName = "11";
				
			}
			else if (Num == Common.CardType.NUMQ)
			{
				this.NumSprite.spriteName = "12";
				
			}
			else if (Num == Common.CardType.NUMK)
			{
				this.NumSprite.spriteName = "13";
				
			}
			else if (Num == Common.CardType.NUMA)
			{
				this.NumSprite.spriteName = "1";
				
			}
            else if (Num == Common.CardType.NUMA_1)
            {
                this.NumSprite.spriteName = "1";

            }
            else if (Num == Common.CardType.NUM2_1)
            {
                this.NumSprite.spriteName = "2";

            }
		}
		else
		{
			if (Num == Common.CardType.NUM2)
			{
				this.NumSprite.spriteName = "2-H";
				
			}
			else if (Num == Common.CardType.NUM3)
			{
				this.NumSprite.spriteName = "3-H";
				
			}
			else if (Num == Common.CardType.NUM4)
			{
				this.NumSprite.spriteName = "4-H";
				
			}
			else if (Num == Common.CardType.NUM5)
			{
				this.NumSprite.spriteName = "5-H";
				
			}
			else if (Num == Common.CardType.NUM6)
			{
				this.NumSprite.spriteName = "6-H";
				
			}
			else if (Num == Common.CardType.NUM7)
			{
				this.NumSprite.spriteName = "7-H";
				
			}
			else if (Num == Common.CardType.NUM8)
			{
				this.NumSprite.spriteName = "8-H";
				
			}
			else if (Num == Common.CardType.NUM9)
			{
				this.NumSprite.spriteName = "9-H";
				
			}
			else if (Num == Common.CardType.NUM10)
			{
				this.NumSprite.spriteName = "10-H";
				
			}
			else if (Num == Common.CardType.NUMJ)
			{
				this.NumSprite.spriteName = "11-H";
				
			}
			else if (Num == Common.CardType.NUMQ)
			{
				this.NumSprite.spriteName = "12-H";
				
			}
			else if (Num == Common.CardType.NUMK)
			{
				this.NumSprite.spriteName = "13-H";
				
			}
			else if (Num == Common.CardType.NUMA)
			{
				this.NumSprite.spriteName = "1-H";
				
			}
            else if (Num == Common.CardType.NUMA_1)
            {
                this.NumSprite.spriteName = "1-H";

            }
            else if (Num == Common.CardType.NUM2_1)
            {
                this.NumSprite.spriteName = "2-H";

            }
			
		}
	}
	
	//发牌动画管用
	//动画完成的回调
	public void OnFinished()
	{
		// Saves the landed position as the resting point for selection and turns the tween off, so
		// clicks move the card without the tween pulling it back.
		this.TargetVector = this.transform.localPosition;
		this.tweenPosition.enabled = false;		//关闭自身的ui动画
	}
	
	/// <summary>
	/// Point value used for selection. Ranks 2 to 10 count their face value; J, Q, K and NUMA count
	/// 10; NUMA_1 counts 1 and NUM2_1 counts 2.
	/// </summary>
	public int GetCardNNNum(PuckCard puckCard=null)
    {
        int returnNum = 0;
        // Reads this item's own card; the puckCard parameter is never used.
        int Num= this.puckCard.index;
        if (Num == Common.CardType.NUM2)
        {
            returnNum = 2;

        }
        else if (Num == Common.CardType.NUM3)
        {
            returnNum = 3;
        }
        else if (Num == Common.CardType.NUM4)
        {
            returnNum = 4;
        }
        else if (Num == Common.CardType.NUM5)
        {
            returnNum = 5;
        }
        else if (Num == Common.CardType.NUM6)
        {
            returnNum = 6;
        }
        else if (Num == Common.CardType.NUM7)
        {
            returnNum = 7;
        }
        else if (Num == Common.CardType.NUM8)
        {
            returnNum = 8;
        }
        else if (Num == Common.CardType.NUM9)
        {
            returnNum = 9;
        }
        else if (Num == Common.CardType.NUM10)
        {
            returnNum = 10;
        }
        else if (Num == Common.CardType.NUMJ)
        {
            returnNum = 10;
        }
        else if (Num == Common.CardType.NUMQ)
        {
            returnNum = 10;
        }
        else if (Num == Common.CardType.NUMK)
        {
            returnNum = 10;

        }
        else if (Num == Common.CardType.NUMA)
        {
            returnNum = 10;
        }
        else if (Num == Common.CardType.NUMA_1)
        {
            returnNum = 1;

        }
        else if (Num == Common.CardType.NUM2_1)
        {
            returnNum = 2;

        }

        // Any rank outside the list, such as a joker index, returns 0.
        return returnNum;
    }
	

}
