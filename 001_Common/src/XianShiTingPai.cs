/*
 * Shows which tiles would complete a hand if the chosen tile were discarded, using the entries in
 * MessageManager.Instance.XianShiTingPasiList. Init clears the previous display and builds the
 * tiles for each entry whose tile matches xuanzeCard by type and index. It then sizes the
 * background from the number of tiles and shifts the panel by the horizontal band that weizhi.x
 * falls in. InitClose hides the background and the grid.
 */
using UnityEngine;
using Common;

public class XianShiTingPai : MonoBehaviour
{

	public GameObject prefab;           //可胡列表实例物体
	public GameObject uilabel;          //可胡牌的特殊标志预设物体
	public Transform  gridtran;         //可胡的显示牌的grid
	public UISprite   bgsprite;         //可显示列表的背景板对象
	private GameObject anyTileLabel;    //上次显示的听任意牌标志


	//添加卡牌
	public void Init(Card xuanzeCard, Vector2 weizhi)
	{
		//根据可胡牌列表数量设置初始化位置
		int entryGroups = MessageManager.Instance.XianShiTingPasiList.Count / 4;
		// entryGroups is list count / 4 with integer division, so up to seven entries keep the given
		// position; eight or more raise the panel by 0.2 per full group of four.
		if (entryGroups <= 1)
		{
			transform.position = weizhi;
            Debug.Log("====111==" +weizhi.x);
			
		}
		if (entryGroups > 1)
		{
			transform.position = new Vector2(weizhi.x, weizhi.y + 0.2f * entryGroups);
		}
		// The original x of weizhi is kept so the later band checks use the requested position,
		// not the one adjusted for list size.
		float daixianweizhi = weizhi.x;
		Debug.Log("================XianShiTingPai===========");
		gridtran.gameObject.SetActive(true);
		// A panel depth of 100 keeps the grid drawn above ordinary UI.
		gridtran.GetComponent<UIPanel>().depth = 100;
		//清楚原来的牌
		if (anyTileLabel != null)
		{
			Destroy(anyTileLabel);
			anyTileLabel = null;
		}
		// Removes every tile and count label left by the previous call, together with the any-tile
		// label above.
		for (int i = gridtran.childCount - 1; i >= 0; i--)
		{
			Destroy(gridtran.GetChild(i).gameObject);
		}
		int count = 0;
		Debug.Log("================XianShiTingPai==========="+ MessageManager.Instance.XianShiTingPasiList.Count);
        for (int i = 0; i < MessageManager.Instance.XianShiTingPasiList.Count; i++)             //待可胡的牌比较
        {


            //待可胡的牌的数值
            Card _pai = MessageManager.Instance.XianShiTingPasiList[i].TingPaiCard;
            Debug.Log("================XianShiTingPai===========" + _pai.type + "==" + xuanzeCard.index);
            //判断相对应待可胡牌的可胡对象值
            if (xuanzeCard.type == _pai.type && xuanzeCard.index == _pai.index)
            {
                //新建可胡牌对象
                TingPaiXianShi xinjianTingPai = MessageManager.Instance.XianShiTingPasiList[i];
                // With 20 or more winning tiles, a single "any tile" label is placed on the
                // background instead of individual tiles. It counts as one entry for sizing.
                if (xinjianTingPai.tingpaiList.Count >= 20)
                {
                    
                    //如果list大于20直接显示听任意牌，设置对象及赋值初始化赋值
                    GameObject tingpaicardlabel = Instantiate(uilabel);
                    anyTileLabel = tingpaicardlabel;
                    tingpaicardlabel.transform.SetParent(bgsprite.transform);
                    tingpaicardlabel.SetActive(true);
                    tingpaicardlabel.transform.localPosition = Vector2.zero;
                    tingpaicardlabel.transform.localScale = Vector2.one * 1.3f;
                    tingpaicardlabel.GetComponent<UILabel>().depth = 1003;
                    tingpaicardlabel.GetComponent<UILabel>().text = "听任意牌";
                    // count is incremented once per tile, while the grid gets two children per
                    // tile: the tile itself and a label showing how many remain.
                    count++;
                }
                else
                {
                    //遍历系增加牌
                    for (int index = 0; index < xinjianTingPai.tingpaiList.Count; index++)
                    {
                        GameObject tingpaiItem = Instantiate(prefab);
                        tingpaiItem.transform.SetParent(gridtran);
                        tingpaiItem.SetActive(true);
                        tingpaiItem.transform.localPosition = Vector2.zero;
                        tingpaiItem.transform.localScale = Vector2.one * 1.0f;
                        tingpaiItem.GetComponent<CardItem>().InitItem(xinjianTingPai.tingpaiList[index], 0, -1, "NoBack");
                        //牌的数量显示增加对象
                        GameObject tingpaicardnum = Instantiate(uilabel);
                        tingpaicardnum.transform.SetParent(gridtran);
                        tingpaicardnum.SetActive(true);
                        tingpaicardnum.transform.localPosition = Vector2.zero;
                        tingpaicardnum.transform.localScale = Vector2.one;
                        tingpaicardnum.GetComponent<UILabel>().text = xinjianTingPai.tingpaiList[index].LastNum + "张";
                        count++;
                    }
                }
            }
        }
		Debug.Log("0+++++++++yongyouduoshao+++++++++++" + count);
		//显示提示需要有可胡牌
		if (count != 0)
		{
			bgsprite.gameObject.SetActive(true);

			//判断可胡牌的长度决定长度
            if (count <= 4)
            {
                // One row of tiles: 3 tiles give a width of 3·225 + 20 = 695 and a fixed height of
                // 260.
                bgsprite.width = count * 225 + 20;
                bgsprite.height = 260;
                Debug.Log("====111==" + weizhi.x);
            }
            else
            {
                //长度最长四张牌
                int rowCount = 0;
                //除去可以相横向的少行数
                if (count % 4 == 0)
                {
                    // rowCount is the number of rows rounded up, e.g. 9 tiles give 3 rows and a height
                    // of 3 * 220 + 20 = 680, with the width fixed at four tiles.
                    rowCount = count / 4;
                }
                else
                {
                    rowCount = (count / 4) + 1;
                }
                Debug.Log("++++++a的值：++++++++++" + rowCount);
                bgsprite.width = 920;
                bgsprite.height = rowCount * 220 + 20;
                Debug.Log("====111x==" + weizhi.x);
                Debug.Log("====111y==" + weizhi.y);

            }

            // For x between 0.41 and 1.7, the panel moves 1.2 to the left of weizhi. Beyond one
            // group of four it also rises by 0.1 per group, because subtracting -0.1 adds height.
            if (daixianweizhi <= 1.7 && daixianweizhi >= 0.41)                  //右边的位置
            {
                int tileGroups = count / 4;
                if (tileGroups <= 1)
                {
                    transform.position = weizhi - new Vector2(1.2f, 0);
                }
                else
                {
                    transform.position = weizhi - new Vector2(1.2f, -0.1f * tileGroups);
                }
            }
            // For x between -1.7 and -0.7, the panel moves 0.8 to the right of weizhi.
            if (daixianweizhi <= -0.7 && daixianweizhi >= -1.7)                 //左边的位置
            {
                int tileGroups = count / 4;
                if (tileGroups <= 1)
                {
                    transform.position = weizhi + new Vector2(0.8f, 0);
                }
                else
                {
                    transform.position = weizhi + new Vector2(0.8f, 0.1f * tileGroups);
                }
            }
            // This band also includes -0.7 and is checked last, so x = -0.7 ends up here. An x
            // outside all three bands keeps the position set at the top of Init.
            if (daixianweizhi <= 0.4 && daixianweizhi >= -0.7)                  //中等位置的提示
            {
                int tileGroups = count / 4;
                Debug.Log("-----------------b的值-----------" + tileGroups);
                if (tileGroups <= 1)
                {
                    transform.position = weizhi;
                    Debug.Log("====222==" + transform.position.x);
                }
                else
                {
                    // For more than one group of four, the centred case only raises weizhi.
                    transform.position = weizhi + new Vector2(0, 0.1f * tileGroups);
                }

            }
			// Enabling the UIGrid lets it lay out the newly created tiles and labels.
			gridtran.GetComponent<UIGrid>().enabled = true;
		}
		else
		{
			// With no matching tiles, both the background and the grid are hidden.
			bgsprite.gameObject.SetActive(false);
			gridtran.gameObject.SetActive(false);
		}
	}

	//关闭可胡牌展示区
	public void InitClose()
	{
		bgsprite.gameObject.SetActive(false);
		gridtran.gameObject.SetActive(false);
	}


}
