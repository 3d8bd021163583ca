/*
 * Classifies a set of played cards into a PokerGroupType, compares two classified plays, and
 * searches a player's cards for what can beat the previous play. That search comes either as one
 * suggested play (MyselfCardsRecommendCards) or as a pool of every usable card
 * (MyselfCardsGreaterLastCards). PopEnable picks a case from the card count, then runs shape tests
 * such as IsSame, IsStraight, IsLinkPair and IsThreeLinkPokers in a fixed order; several of them
 * reorder the array in place, so a later test sees the order an earlier one left. The two search
 * methods classify an array copy of the previous play with PopEnable, switch on the type, and call
 * Find... helpers, many of which sort the passed list in place or hand back that same list.
 * Partial results are joined with Merge, which appends to its first list and returns it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Common;


/// <summary>
/// Holds no state: every method is static and the constructor is empty, so all data flows through
/// parameters. Many methods sort, reorder or return the very list or array they receive, so callers
/// must expect their collections to change order.
/// </summary>
public class CardRules
{
    public CardRules()
    {

    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="cards">卡片集合</param>
    /// <param name="isSmall">大小排序</param>
    public static void SortCards(List<PuckCard> cards, bool isSmall = false)
    {
        // A null list returns without sorting, and an empty or one-card list passes through Sort
        // unchanged. Otherwise the list is sorted in place, so the caller's order changes.
        if (cards == null)
        {
            return;
        }
        if (isSmall)
        {
            // Ascending weight; among equal weights the higher type comes first. The weight
            // comparison is doubled so that, with CompareTo returning -1, 0 or 1, it always
            // outweighs the type term: a.weight 5 against b.weight 9 gives -2 minus at most 1,
            // still negative, so a sorts first.
            cards.Sort((PuckCard a, PuckCard b) =>
            {
                return a.weight.CompareTo(b.weight) * 2 - a.type.CompareTo(b.type);
            });
        }
        else
        {
            // Descending weight; among equal weights the lower type comes first. For example,
            // equal weights with a.type 1 and b.type 2 give 0 + (-1), so a sorts first. The
            // straight and triple-run finders scan this order from the end toward index 0, meeting
            // heavier cards as they go.
            cards.Sort((PuckCard a, PuckCard b) =>
            {
                return -a.weight.CompareTo(b.weight) * 2 + a.type.CompareTo(b.type);
            });
        }
    }
    /// <summary>
    /// 是否可以出牌 玩家选择的牌，key 牌组类型
    /// </summary>
    public static bool PopEnable(PuckCard[] leadPokers, out PokerGroupType type)
    {
        // The card count selects a case, and inside it the shape tests run in a fixed order until
        // one passes. IsStraight, IsSame with 4 and IsThreeLinkPokers rearrange leadPokers in
        // place, so the caller's array comes back reordered, and tests later in the same case work
        // on that order. Counts 0, 13, 17, 19 and above 20 are refused. The search methods in this
        // class read fixed positions of that reordered copy.
        Debug.Log("验证所出牌组是否符合游戏规则 " +leadPokers.Length);

        // Starts as none; accepting cases, and IsThreeLinkPokers or IsFourLinkPokers through their
        // out parameter, replace it.
        type = PokerGroupType.none;

        bool bl = false;

        switch (leadPokers.Length)
        {

            // 若为0张牌则不符合（无要出的牌）
            case 0:

                bl = false;

                break;


            //1张牌情况：只有1种情况 即是单牌
            case 1:
                // A single card is accepted whatever its type or index.
                bl = true;
                type = PokerGroupType.单张;
                break;


            //2张牌情况：则有2种可能 = 对牌 / 火箭（双王）
            case 2:

                // IsSame compares index, while the 双王 test below compares weight. The two cards
                // therefore pass only as an equal-index pair, or as weights 16 and 17 in either
                // order.
                if (IsSame(leadPokers, 2))
                {
                    bl = true;

                    type = PokerGroupType.对子;
                }
                else if (leadPokers[0].weight == 17 && leadPokers[1].weight == 16)
                {
                    type = PokerGroupType.双王;
                    bl = true;
                }
                else if (leadPokers[0].weight == 16 && leadPokers[1].weight == 17)
                {
                    type = PokerGroupType.双王;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //3张牌情况：只有1种可能 = 三张相同
            case 3:
                // Three cards pass only when all share an index; for three cards, the front and
                // back checks in IsSame cover the same neighbours.
                if (IsSame(leadPokers, 3))
                {
                    type = PokerGroupType.三张相同;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //4张牌情况：此情况有多种牌型 = 炸弹（四张相同） / 二连对 / 三带1
            case 4:
                // No test at this count sorts the cards, so equal cards must already sit together.
                // IsSame with 4 comes first, then IsLinkPairTwo, then IsThreeLinkPokers, which
                // accepts one triple plus any fourth card. Example: 9,5,5,5 is moved by
                // SameThreeSort to 5,5,5,9 and named 三带一.
                if (IsSame(leadPokers, 4))
                {
                    type = PokerGroupType.炸弹;
                    bl = true;
                }
                else if (IsLinkPairTwo(leadPokers))
                {
                    type = PokerGroupType.二连对;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    type = PokerGroupType.三带一;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //5张牌情况：此情况有多种牌型 = 三带2 / 顺子
            case 5:
                // IsStraight runs first and, unless a card has type 4 or index 15, leaves
                // leadPokers in descending index order; IsThreeLinkPokers then moves the triple to
                // the front. Example: 4,6,4,6,4 sorts to 6,6,4,4,4, becomes 4,4,4,6,6, has one
                // triple and a matching last pair, and is accepted as 三带二.
                if (IsStraight(leadPokers))
                {
                    Debug.Log("验证所出牌组是否符合游戏规则 " + leadPokers.Length);
                    type = PokerGroupType.五张顺子;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    type = PokerGroupType.三带二;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //6张牌情况：此情况有多种牌型 = 顺子 / 连对 / 四带二 / 飞机
            case 6:
                // Six cards try a straight, three pairs, a run of four with two more, and then two
                // linked triples. IsLinkPair depends on the descending order IsStraight left
                // behind. Example: 9,9,9,8,8,8 fails the first three tests; IsThreeLinkPokers
                // returns true with none, which this case replaces with 二连飞机.
                if (IsStraight(leadPokers))
                {
                    type = PokerGroupType.六张顺子;
                    bl = true;
                }
                else if (IsLinkPair(leadPokers))
                {
                    type = PokerGroupType.三连对;
                    bl = true;
                }
                else if (IsSame(leadPokers, 4))
                {
                    // IsSame with 4 passes when, after SameFourSort has pulled a run of four to
                    // the front, the first or the last four cards share an index; the remaining
                    // two cards are not compared.
                    type = PokerGroupType.四带二;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    type = PokerGroupType.二连飞机;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;



            //7张牌情况：只有 顺子 牌型
            case 7:
                // Seven cards are accepted only as a straight, so any card with type 4 or index 15
                // refuses the play.
                if (IsStraight(leadPokers))
                {
                    type = PokerGroupType.七张顺子;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //8张牌情况：此情况有多种牌型 = 顺子 / 连对 / 四带二对 / 二连飞机带翅膀
            case 8:
                // Eight cards try a straight, four pairs, a run of four with two pairs, and then
                // two linked triples with two other cards. Example: 9,9,9,8,8,8,4,3 fails the
                // first three tests. IsThreeLinkPokers returns true with none, because two triples
                // in eight cards is not in its list, and this case names the play 飞机带翅膀.
                if (IsStraight(leadPokers))
                {
                    type = PokerGroupType.八张顺子;
                    bl = true;
                }
                else if (IsLinkPair(leadPokers))
                {
                    type = PokerGroupType.四连对;
                    bl = true;
                }
                else if (IsFourLinkPokers(leadPokers, out type))
                {
                    type = PokerGroupType.四带二对;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    type = PokerGroupType.飞机带翅膀;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;



            //9张牌情况：此情况有多种牌型 = 顺子 / 三连飞机
            case 9:
                if (IsStraight(leadPokers))
                {
                    type = PokerGroupType.九张顺子;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    // IsThreeLinkPokers can return true, reporting none, for nine cards that hold
                    // only two linked triples. Requiring 三连飞机 here accepts only three linked
                    // triples.
                    bl = type == PokerGroupType.三连飞机;
                    type = PokerGroupType.三连飞机;
                }
                else
                {
                    bl = false;
                }
                break;


            //10张牌情况：此情况有多种牌型 = 顺子 / 连对 / 二连飞机带二对
            case 10:
                // Ten cards try a straight, then five pairs on the descending order IsStraight
                // left, then two linked triples. For those triples, IsThreeLinkPokers checks the
                // remaining four cards as pairs at positions 6-7 and 8-9.
                if (IsStraight(leadPokers))
                {
                    type = PokerGroupType.十张顺子;
                    bl = true;
                }
                else if (IsLinkPair(leadPokers))
                {
                    type = PokerGroupType.五连对;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    type = PokerGroupType.飞机带翅膀对;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //11张牌情况：只有 顺子 牌型
            case 11:
                if (IsStraight(leadPokers))
                {
                    type = PokerGroupType.十一张顺子;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //12张牌情况：此情况有多种牌型 = 顺子 / 连对 / 飞机
            case 12:
                if (IsStraight(leadPokers))
                {
                    type = PokerGroupType.十二张顺子;
                    bl = true;
                }
                else if (IsLinkPair(leadPokers))
                {
                    type = PokerGroupType.六连对;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    // The type IsThreeLinkPokers reported is kept: four linked triples give 四连飞机,
                    // and three linked triples with three other cards give 三连飞机带翅膀.
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //13张牌情况：不支持
            case 13:
                // Thirteen cards match no accepted shape; 17 and 19 are refused the same way
                // below.
                bl = false;
                break;


            //14张牌情况：只有 连对 牌型
            case 14:

                // IsLinkPair is the only test at this count, so nothing has sorted the array, and
                // the pairs must already be in descending index order as passed in.
                if (IsLinkPair(leadPokers))
                {
                    type = PokerGroupType.七连对;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            case 15:
                // Only linked-triple shapes are tried at fifteen, and the type comes straight from
                // the helper. Five triples give 五连飞机; three triples followed by three matching
                // pairs give 三连飞机带翅膀对.
                if (IsThreeLinkPokers(leadPokers, out type))
                {
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            case 16:
                // No straight test runs here, so IsLinkPair sees the caller's order and needs the
                // pairs already in descending index order. Linked triples are tried second and are
                // named 四连飞机带翅膀.
                if (IsLinkPair(leadPokers))
                {
                    type = PokerGroupType.八连对;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    type = PokerGroupType.四连飞机带翅膀;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //17张牌情况：不支持
            case 17:
                bl = false;
                break;


            case 18:
                // Eighteen cards: nine pairs in the caller's order, else linked triples named
                // 六连飞机.
                if (IsLinkPair(leadPokers))
                {
                    type = PokerGroupType.九连对;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    type = PokerGroupType.六连飞机;
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            //19张牌情况：不支持
            case 19:
                bl = false;
                break;


            //20张牌情况：此情况有多种牌型 = 连对 / 飞机
            case 20:
                // Twenty cards keep the helper's type: five triples give 五连飞机带翅膀, and four triples
                // followed by pairs give 四连飞机带翅膀对.
                if (IsLinkPair(leadPokers))
                {
                    type = PokerGroupType.十连对;
                    bl = true;
                }
                else if (IsThreeLinkPokers(leadPokers, out type))
                {
                    bl = true;
                }
                else
                {
                    bl = false;
                }
                break;


            // Any count above twenty is refused with type none.
            default:

                bl = false;

                break;
        }
        return bl;
    }

    /// <summary>
    /// 判断是否为四条相同带两对
    /// </summary>
    /// <returns><c>true</c>, if four link pokers was ised, <c>false</c> otherwise.</returns>
    /// <param name="PG">Card</param>
    /// <param name="type">输出牌型枚举</param>
    public static bool IsFourLinkPokers(PuckCard[] PG, out PokerGroupType type)
    {
       
        // Reads positions 4 to 7, so it needs at least eight cards; PopEnable calls it only for
        // eight. IsSame(PG, 4) first lets SameFourSort move a run of four to the front of the
        // caller's array, so the two pairs then sit at 4-5 and 6-7. Example: 9,9,6,6,6,6,3,3
        // becomes 6,6,6,6,9,9,3,3 and passes.
        type = PokerGroupType.none;
        //排序后是否有相同对,是否相同
        if (IsSame(PG, 4))
        {
            if (PG[4].index == PG[5].index && PG[6].index == PG[7].index)
            {
                type = PokerGroupType.四带二对;

                return true;
            }
            else
            {

                type = PokerGroupType.none;
                return false;
            }
        }
        else
        {
            type = PokerGroupType.none;
            
            return false;
        }
    }
	
    /// <summary>
    /// 有无多相同牌
    /// </summary>
    ///<returns>true/false</returns>
    ///<param name="PG">牌组</param>
	///<param name="amount">相同张数</param>
    public static bool IsSame(PuckCard[] PG,int amount)
    {
        
        // Returns true when the first amount cards, or the last amount cards, all share one index.
        // Only neighbours are compared, so a run in the middle counts only after SameFourSort has
        // moved it (amount 4). PG must hold at least amount cards. With amount 1, neither loop
        // runs and the result is false.
        bool bl=false;
        bool bl10 = false;
		//如果数量等于4
		if (amount == 4) {
			// SameFourSort works on the caller's array and returns it, so the new order is visible
			// to the caller as well.
			PG = SameFourSort (PG);
            Debuger.LogError("炸弹排完序列："+ ChuPai(PG.ToList()));
		}


        // Front check, stopping at the first mismatch. Example with amount 3: 7,7,7,2 compares
        // positions 0-1 and 1-2, both equal, so bl is true.
        for (int i = 0; i < amount-1; i++)
        {
            if (PG[i].index == PG[i + 1].index)
            {
                bl = true;
            }
            else
            {
                bl = false;
                break;
            }
        }

        // Back check over the last amount cards, walking left. Example with amount 3: 2,7,7,7
        // compares 3 with 2 and 2 with 1, both equal, so bl10 is true even though the front check
        // failed.
        for (int i = PG.Length-1; i > PG.Length-amount; i--)
        {

            if (PG[i].index == PG[i - 1].index)
            {
                bl10 = true;
            }
            else
            {
                bl10 = false;
                break;
            }
        }

        if (bl||bl10)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// 顺子
    /// </summary>
    public static bool IsStraight(PuckCard[] PG)
    {
        // A card with type 4 or index 15 refuses the straight before any sorting, so PG keeps its
        // order in that case.
        bool bl = false;
		for (int i = 0; i < PG.Length; i++) {
			if (PG [i].type == 4)
				return bl;
			if (PG [i].index == 15)
				return bl;
		}
        //先排序一下
        for (int i = 0; i < PG.Length - 1; i++)
        {
            // Together with the outer loop, this exchange sort moves the highest remaining index
            // into slot i, leaving PG in descending index order in place. Where the straight test
            // comes first in PopEnable, the later IsLinkPair and IsThreeLinkPokers calls rely on
            // this order.
            for (int j = i + 1; j < PG.Length; j++)
            {
                if (PG[i].index < PG[j].index)
                {
                    PuckCard card = PG[i];
                    PG[i] = PG[j];
                    PG[j] = card;
                }
            }
        }
        // Every neighbour pair must drop by exactly one. Example: 7,5,6,3,4 sorts to 7,6,5,4,3 and
        // passes, while 7,6,6,5,4 stops at the repeated 6. A single card never enters the loop and
        // returns false.
        for (int i = 0; i < PG.Length - 1; i++)
        {
            if (PG[i].index - 1 == PG[i+1].index)   //3 2 1 
            {
                bl = true;
            }
            else
            {
                bl = false;
                break;

            }
        }
        return bl;
    }


    /// <summary>
    /// 判断是否为连对
    /// </summary>
    /// <returns><c>true</c>, if link pair was ised, <c>false</c> otherwise.</returns>
    /// <param name="PG">Card</param>
    public static bool IsLinkPair(PuckCard[] PG)
    {
        // Same refusal as IsStraight for type 4 or index 15. No sorting happens here, so the cards
        // must already be in descending index order.
        bool bl = false;
        for (int i = 0; i < PG.Length; i++)
        {
            if (PG[i].type == 4)
                return bl;
            if (PG[i].index==15)
                return bl;
        }
        // Each step checks a pair at i and i+1, a pair at i+2 and i+3, and that the second pair is
        // one index lower. Example: 8,8,7,7,6,6 passes at i = 0 and i = 2. The last step reads
        // PG[i+3] with i up to Length-4, so an even length is expected; PopEnable passes only even
        // counts.
        for (int i = 0; i < PG.Length - 2; i+=2)
        {
            if (PG[i].index == PG[i + 1].index && PG[i].index-1 == PG[i + 2].index && PG[i+2].index == PG[i + 3].index)      //33 44
            {
                bl = true;
            }
            else
            {
                bl = false;
                break;

            }
        }
        return bl;
    }
    //判断二连对
public static bool IsLinkPairTwo(PuckCard[] PG)
{
        // PopEnable uses this for four cards only, after the same type 4 and index 15 refusal. The
        // loop then runs once at i = 0: positions 0 and 1 must match and position 2 must be one
        // index lower, in the order the caller passed.
        bool bl = false;
        for (int i = 0; i < PG.Length; i++)
        {
            if (PG[i].type == 4)
                return bl;
            if (PG[i].index==15)
                return bl;
        }
        for (int i = 0; i < PG.Length - 2; i+=2)
        {
            if (PG[i].index == PG[i + 1].index && PG[i].index-1 == PG[i + 2].index)      //33 44
            {
                bl = true;
            }
            else
            {
                bl = false;
                break;

            }
        }
        return bl;
    }


    /// <summary>
    /// 判断两条以上相同牌，输出牌型
    /// </summary>
    /// <returns><c>true</c>, if three link pokers was ised, <c>false</c> otherwise.</returns>
    /// <param name="PG">Card</param>
    /// <param name="type">Type.</param>
    public static bool IsThreeLinkPokers(PuckCard[] PG, out PokerGroupType type)
    {
        // Reorders PG in place with SameThreeSort so that triples come first, counts triple
        // windows, checks that the leading triples step down by one index, and finally names a
        // type from the count and the card total. Because PG is the caller's array, callers read
        // the triple at index 0 afterwards.
        bool bl = false;
        //统计连续三条的数据出现次数
        int count = 0;
        //先排序
        PG = SameThreeSort(PG);

        // count is the number of three-card windows sharing one index. A run of three adds 1 and a
        // run of four adds 2, since its two windows overlap; equal cards must be adjacent to be
        // seen. Example: 8,8,8,7,7,7,9,3 gives count 2.
        for (int i = 2; i < PG.Length; i++)
        {
            if (PG[i].index == PG[i - 1].index && PG[i].index == PG[i - 2].index)
            {
                count++;
            }
        }
        if (count > 0)
        {
            if (count > 1)
            {
                // count * 3 - 3 limits the loop to count - 1 comparisons. In each one, the first
                // card of a leading triple must be one index above the first card of the next
                // triple, and the higher triple may not have index 15. Example: 8,8,8,7,7,7
                // compares positions 0 and 3; 8 - 1 = 7, so bl is true.
                for (int i = 0; i < count * 3 - 3; i += 3)
                {
                    if (PG[i].index != 15 && PG[i].index - 1 == PG[i + 3].index)
                    {
                        bl = true;
                    }
                    else
                    {
                        bl = false;
                        break;
                    }
                }
            }
            else
            {
                // With one triple, SameThreeSort has put it at positions 0-2, so positions 3 and 4
                // of a five-card play are its other two cards.
                if (PG.Length == 5 && PG[3].index == PG[4].index)//AAA22
                {
                    type = PokerGroupType.三带二;
                    bl = true;
                }
                // One triple alone makes only 三带一 (4 cards) or 三带二 with a pair (5 cards).
                bl = bl || PG.Length == 4;
            }
        }
        else
        {
            bl = false;
        }
        // Names the type from count and total length. Combinations not listed, such as two triples
        // in eight cards, end as none even when bl is true, which is why PopEnable supplies its
        // own name in those cases.
        if (count == 5 && PG.Length == 15)
        {
            type = PokerGroupType.五连飞机;
        }
        else if (count == 4 && PG.Length == 12)
        {
            type = PokerGroupType.四连飞机;
        }
        else if (count == 3 && PG.Length == 9)
        {
            type = PokerGroupType.三连飞机;
        }
        else if (count == 5 && PG.Length == 20)
        {
            type = PokerGroupType.五连飞机带翅膀;
        }
        else if (count == 4 && PG.Length == 16)
        {
            type = PokerGroupType.四连飞机带翅膀;
        }
        else if (count == 3 && PG.Length == 12)
        {
            type = PokerGroupType.三连飞机带翅膀;
        }
        else if (count == 4 && PG.Length == 20)
        {
            if (PG.Length == 20 && PG[12].index == PG[12].index && PG[14].index == PG[15].index && PG[16].index == PG[17].index && PG[18].index == PG[19].index)
            {
                type = PokerGroupType.四连飞机带翅膀对;
                bl = true;
            }
            else { type = PokerGroupType.none; }
        }
        else if (count == 3 && PG.Length == 15)
        {
            // Three triples fill positions 0-8, so the other six cards must form pairs at 9-10,
            // 11-12 and 13-14; when they do, bl is set true here.
            if (PG.Length == 15 && PG[9].index == PG[10].index && PG[11].index == PG[12].index && PG[13].index == PG[14].index)
            {
                type = PokerGroupType.三连飞机带翅膀对;
                bl = true;
            }
            else { type = PokerGroupType.none; }
        }
        else if (count == 2 && PG.Length == 10)
        {
            // Example: 9,9,9,8,8,8,4,4,3,3 gives count 2, the triples link, and positions 6-7 and
            // 8-9 hold pairs, so the type is 飞机带翅膀对.
            if (PG.Length == 10 && PG[6].index == PG[7].index && PG[8].index == PG[9].index)
            {
                type = PokerGroupType.飞机带翅膀对;
                bl = true;
            }
            else { type = PokerGroupType.none; }
        }
        else
        {
            type = PokerGroupType.none;
        }
        return bl;
    }

    /// <summary>
    /// 相同三条牌排序   
    /// </summary>
    /// <returns>The sorted cards.</returns>
    /// <param name="PG">Card</param>
    public static PuckCard[] SameThreeSort(PuckCard[] PG)
    {
       
        // Moves the cards of each run of three equal adjacent indices to the front of the caller's
        // array, which it also returns. lastNum holds the index of the most recent fourth equal
        // card, which is rotated to position 0 during the scan.
        int lastNum = -1;//记录最后一次交换牌
        bool isEqual = false;

        List<PuckCard> ListCard = new List<PuckCard>();
        // up is the shift used in the swap pass. Before any triple is found it tracks the start of
        // the window being tested, and each rotated fourth card adds one.
        int up = 0;
        // count is 1 right after a triple window has matched, so a second match in a row means a
        // fourth equal card.
        int count = 0;
        PuckCard card;

        for (int i = 2; i < PG.Length; i++)
        {
            if (PG[i].index == PG[i - 2].index && PG[i].index == PG[i - 1].index)
            {
                if (count >= 1)
                {
                    lastNum = PG[i].index;//最后一张牌

                    // A fourth equal card is carried to position 0 by adjacent swaps, which shifts
                    // positions 0 to i-1 right by one. up then grows, so later swap targets land
                    // one slot further along.
                    for (int j = i; j > 0; j--)
                    {
                        card = PG[j];
                        PG[j] = PG[j - 1];
                        PG[j - 1] = card;
                    }
                    up++;
                }
                else
                {
                    count++;
                    // ListCard keeps one card per run found; the swap pass below looks up every
                    // card with that index.
                    ListCard.Add(PG[i]);
                }
                isEqual = true;
            }
            else
            {
                count = 0;
                // Before the first triple, a miss at i sets up to i - 1, so when the first triple
                // ends at i + 1, up equals its start. Example: 9,8,8,8,... misses at i = 2 and
                // sets up to 1; the 8s at positions 1-3 then match.
                if (isEqual == false) { up = i - 1; }
            }

        }

        // Each card whose index matches a recorded run is swapped with the card up places earlier.
        // Example: 9,8,8,8,7,7,7,3 has up = 1. The 8s move to 0-2 and push the 9 to 3, then the 7s
        // at 4-6 move to 3-5, giving 8,8,8,7,7,7,9,3.
        foreach (PuckCard AA in ListCard)//记录开始的三个相同牌
        {
            for (int i = 0; i < PG.Length; i++)
            {
                if (PG[i].index == AA.index)
                {
                    // The first card matching lastNum is the one already rotated to the front. It
                    // is skipped once and lastNum is cleared, so later matches of that index are
                    // swapped.
                    if (PG[i].index == lastNum)
                    {
                        lastNum = -1;
                    }
                    else
                    {
                        card = PG[i - up];
                        PG[i - up] = PG[i];
                        PG[i] = card;
                    }//交换位置
                }
            }
        }
        return PG;
    }

    /// <summary>
    /// 四个牌排序
    /// </summary>
    /// <returns>The sort.</returns>
    /// <param name="PG">Card</param>
    public static PuckCard[] SameFourSort(PuckCard[] PG)
    {
        // Moves a run of four adjacent equal indices to positions 0-3 of the caller's array and
        // returns that array. A run that is already at 0-3, ending at i = 3, is left alone.
        int lastNum = -1;//记录最后一次交换牌

        List<PuckCard> ListCard = new List<PuckCard>();

        for (int i = 3; i < PG.Length; i++)
        {
            if (PG[i].index == PG[i - 3].index && PG[i].index == PG[i - 2].index && PG[i].index == PG[i - 1].index)
            {
                lastNum = PG[i].index;//最后一张牌
                //必须先把相同数提前
                if (i > 3)
                {
                    // For j from i down to 4, card j trades places with card j - 4, walking the
                    // four-card window to 0-3 while the displaced cards move behind it. Example:
                    // 7,3,9,9,9,9, with the run ending at i = 5, swaps 5 with 1 and then 4 with 0,
                    // giving 9,9,9,9,7,3.
                    for (int j = i; j > 0; j--)
                    {
                        PuckCard card = PG[j];
                        if(j>3)
                        {
                        PG[j] = PG[j - 4];
                        PG[j - 4] = card;
                        }
                      
                    }
                }

            }
        }

        return PG;
    }


    /// <summary>
    /// 判断牌L是否大于牌R
    /// </summary>
    /// <param name="LP">我方牌.</param>
    /// <param name="LPtype">我方牌型.</param>
    /// <param name="RP">上家牌.</param>
    /// <param name="RPtype">上家牌型.</param>
    public static bool LPDaYuRP(PuckCard[] LP, PokerGroupType LPtype, PuckCard[] RP, PokerGroupType RPtype)
    {

        // Decides by type first and by the weight at index 0 second, so both arrays must be
        // ordered with the deciding card first, as PopEnable's reordering does for triples. Card
        // counts are never compared.
        bool LPDaYuRP;

        // Straight, pair-run and linked-triple types carry their length, so two straights of
        // different lengths land here and LP loses.
        if (LPtype != RPtype && LPtype != PokerGroupType.炸弹 && LPtype != PokerGroupType.双王)
        {

            LPDaYuRP = false;
        }
        else if (LPtype == PokerGroupType.炸弹 && RPtype == PokerGroupType.炸弹)
        {//比较炸弹大小需要去0索引比较weight牌大小

            // When both plays are 炸弹, the heavier first card wins; equal weights return false, so
            // a tie never beats.
            if (LP[0].weight > RP[0].weight)
            {
                LPDaYuRP = true;
            }
            else
            {

                LPDaYuRP = false;
            }
        }
        else if (LPtype == PokerGroupType.炸弹 && RPtype != PokerGroupType.双王)
        {

            // A 炸弹 beats any type other than 双王. Against 双王, the checks fall through to the final
            // first-card weight comparison.
            LPDaYuRP = true;
        }
        else if (LPtype == PokerGroupType.双王)
        {
            // 双王 returns true against any RPtype, including another 双王.
            LPDaYuRP = true;
        }
        else if (LP[0].weight > RP[0].weight)//其它牌型
        {

            // For the same type only the first cards' weights are compared. Example: 三带一 plays
            // with triples of weight 9 and 7 compare 9 against 7, once PopEnable has moved each
            // triple to index 0.
            LPDaYuRP = true;
        }

        else
        {

            LPDaYuRP = false;
        }
        return LPDaYuRP;
    }

    public static List<PuckCard> MyselfCardsRecommendCards(List<PuckCard> MyselfCards, List<PuckCard> LastCards)
    {
        // Sorts the caller's list in place by descending weight. The finders called below re-sort
        // the same list ascending or descending, so MyselfCards leaves in whatever order the last
        // finder set. FindThreeStraightRecommend does not sort and relies on this descending
        // order.
        SortCards(MyselfCards);
        List<PuckCard> GreaterCards = new List<PuckCard>();
        List<PuckCard> FindGreaterCards = new List<PuckCard>();



        PokerGroupType RPtype;


        // An unrecognised previous play yields an empty list, so nothing is recommended.
        // PopEnable arranges the previous play (a triple first), and the triple's rank decides.
        PuckCard[] lastPokers = LastCards.ToArray();
        // A previous play that PopEnable cannot classify gets the empty list from the else branch.
        if (PopEnable(lastPokers, out RPtype))
        {

            Debuger.LogError("最后一把牌类型RPtype=====" + RPtype);
            switch (RPtype)
            {

                case PokerGroupType.单张:
                    // Single: the lowest card heavier than the previous one; failing that, the
                    // lowest run of four or weight-14 triple (FindBoomRecommend with floor 0);
                    // failing that, the 16/17 pair. Example: weights 3, 5 and 9 against 6 give the
                    // 9.
                    GreaterCards = FindOneRecommend(MyselfCards, LastCards[0].weight, 1);
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;
                // Nothing is searched against 双王, so the list stays empty.
                case PokerGroupType.双王:
                        break;
                case PokerGroupType.对子:
                    // Pair: the lowest pair heavier than the previous pair's first card, then the
                    // same two fallbacks.
                    GreaterCards = FindDoubleRecommend(MyselfCards, LastCards[0].weight);
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;
                case PokerGroupType.三张相同:
                    GreaterCards = FindOnlyThreeRecommend(MyselfCards, LastCards[0].weight);
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;
                case PokerGroupType.三带一:
                    GreaterCards = FindOnlyThreeRecommend(MyselfCards, lastPokers[0].weight);
                    if (GreaterCards != null && GreaterCards.Count > 0)
                    {
                        // model2 is the rest of the cards once the chosen triple is removed under
                        // PuckCardListEquality; Except also yields each element once under that
                        // comparer. FindOneRecommend with its default arguments then takes the
                        // lowest remaining card of weight above 0.
                        List<PuckCard> model2 = MyselfCards.Except(GreaterCards, new PuckCardListEquality()).ToList();
                        GreaterCards = Merge(GreaterCards, FindOneRecommend(model2));
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                        Debuger.LogError("findGreaterCards推荐的牌===" + ChuPai(GreaterCards));
                        Debuger.LogError("GreaterCards推荐的牌===" + ChuPai(GreaterCards));


                    }
                    break;
                case PokerGroupType.炸弹:
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        // Looks for the lowest run of four heavier than the previous play's first
                        // card, then the 16/17 pair. When no run of four qualifies, a weight-14
                        // triple above that floor is also offered.
                        GreaterCards = FindBoomRecommend(MyselfCards, LastCards[0].weight);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;
                case PokerGroupType.三带二:
                    GreaterCards = FindOnlyThreeRecommend(MyselfCards, lastPokers[0].weight);
                    if (GreaterCards != null && GreaterCards.Count > 0)
                    {
                        List<PuckCard> model2 = MyselfCards.Except(GreaterCards, new PuckCardListEquality()).ToList();
                        GreaterCards = Merge(GreaterCards, FindDoubleRecommend(model2));
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }

                    break;
                case PokerGroupType.五张顺子:
                case PokerGroupType.六张顺子:
                case PokerGroupType.七张顺子:
                case PokerGroupType.八张顺子:

                case PokerGroupType.九张顺子:

                case PokerGroupType.十张顺子:
                case PokerGroupType.十一张顺子:
                case PokerGroupType.十二张顺子:
                    {
                        // Starts at 20 so that any lower weight replaces it. The loop finds the
                        // previous straight's lowest weight (7,6,5,4,3 gives 3), and
                        // FindStraightRecommend then needs a start above that with the same
                        // length.
                        int minWeight = 20;
                        for (int i = 0; i < LastCards.Count; i++)
                        {
                            if (LastCards[i].weight < minWeight)
                            {
                                minWeight = LastCards[i].weight;
                            }
                        }
                        GreaterCards = FindStraightRecommend(MyselfCards, minWeight, LastCards.Count);
                        if (GreaterCards == null || GreaterCards.Count < 1)
                        {
                            GreaterCards = FindBoomRecommend(MyselfCards);
                        }
                        if (GreaterCards == null || GreaterCards.Count < 1)
                        {
                            GreaterCards = FindKingBoom(MyselfCards);
                        }
                        break;
                    }
                case PokerGroupType.三连对:
                case PokerGroupType.四连对:
                case PokerGroupType.五连对:
                case PokerGroupType.六连对:
                case PokerGroupType.七连对:
                case PokerGroupType.八连对:
                case PokerGroupType.九连对:
                case PokerGroupType.十连对:
                case PokerGroupType.二连对:
                    // Pair runs: the floor is the weight of the last card in LastCards as passed
                    // (the reordered copy is lastPokers), and the run length is Count / 2, so six
                    // cards ask for three pairs.
                    GreaterCards = FindDoubleStraightRecommend(MyselfCards, LastCards[LastCards.Count - 1].weight, LastCards.Count / 2);
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;
                case PokerGroupType.二连飞机:
                case PokerGroupType.三连飞机:
                case PokerGroupType.四连飞机:
                case PokerGroupType.五连飞机:
                case PokerGroupType.六连飞机:
                    // Linked triples: the floor comes from the same card, with Count / 3 triples,
                    // so nine cards ask for three.
                    GreaterCards = FindThreeStraightRecommend(MyselfCards, LastCards[LastCards.Count - 1].weight, LastCards.Count / 3);
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;
                // 四带二 here and 四带二对 below are answered only by a run of four or the 16/17 pair; no
                // matching shape is searched.
                case PokerGroupType.四带二:
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;

                case PokerGroupType.四带二对:
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;
                case PokerGroupType.飞机带翅膀:
                case PokerGroupType.三连飞机带翅膀:
                case PokerGroupType.四连飞机带翅膀:
                case PokerGroupType.五连飞机带翅膀:
                    // Each triple carries one single, so 4 cards make up one unit. For example, 8
                    // cards give 2 triples and 2 singles, and the lowest triple ends at index 5.
                    GreaterCards = FindThreeStraightRecommend(MyselfCards, lastPokers[(LastCards.Count / 4) * 3 - 1].weight, LastCards.Count / 4);
                    if (GreaterCards != null && GreaterCards.Count > 0)
                    {
                        // The attached cards come from what remains after the chosen triples: the
                        // lowest Count / 4 cards, so two for an eight-card play.
                        List<PuckCard> model2 = MyselfCards.Except(GreaterCards, new PuckCardListEquality()).ToList();
                        GreaterCards = Merge(GreaterCards, FindOneRecommend(model2, 0, LastCards.Count / 4));
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;
                case PokerGroupType.飞机带翅膀对:
                case PokerGroupType.三连飞机带翅膀对:
                case PokerGroupType.四连飞机带翅膀对:
                    // Each triple carries one pair, so 5 cards make up one unit. For example, 10
                    // cards give 2 triples and 2 pairs, and the lowest triple ends at index 5.
                    GreaterCards = FindThreeStraightRecommend(MyselfCards, lastPokers[(LastCards.Count / 5) * 3 - 1].weight, LastCards.Count / 5);
                    if (GreaterCards != null && GreaterCards.Count > 0)
                    {
                        List<PuckCard> model2 = MyselfCards.Except(GreaterCards, new PuckCardListEquality()).ToList();
                        // Same for pair attachments: Count / 5 pairs from the remaining cards, so
                        // two pairs for ten cards.
                        GreaterCards = Merge(GreaterCards, FindDoubleRecommend(model2, 0, LastCards.Count / 5));
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindBoomRecommend(MyselfCards);
                    }
                    if (GreaterCards == null || GreaterCards.Count < 1)
                    {
                        GreaterCards = FindKingBoom(MyselfCards);
                    }
                    break;
                // none, and any type not listed, returns the still-empty list at once, skipping
                // the logs below.
                case PokerGroupType.none:
                default:
                    return GreaterCards;
                    


            }
            Debuger.LogError("数组去重前===" + ChuPai(GreaterCards));
            GreaterCards.Distinct(new PuckCard(0)).ToList();
            Debuger.LogError("数组去重后===" + ChuPai(GreaterCards));


            return GreaterCards;
        }
        else
        {
            GreaterCards.Distinct(new PuckCard(0)).ToList();
            return GreaterCards;
        }
    }


    public static bool GetIsMustOut(List<PuckCard> GreatCards, List<PuckCard> LastCards)
    {


        // Answers whether the cards in GreatCards should be played at once against LastCards,
        // judging from the previous play's type and index and from what GreatCards holds. An
        // unclassifiable play, or any type other than 单张, 炸弹 and 对子, gives false.
        bool IsMustOut = false;



        PokerGroupType RPtype;

        //验证是否应该直接出牌
        if ( PopEnable(LastCards.ToArray(), out RPtype))
        {

            switch (RPtype)
            {

                case PokerGroupType.单张:
                    // Single of index CardType.NUMK: true if GreatCards holds a NUMA or NUMA_1
                    // card, but reset to false when FindBoom finds a run of four or a weight-14
                    // triple there. FindBoom does not sort, so equal cards in GreatCards must
                    // already be adjacent.
                    if (LastCards[0].index == (int)CardType.NUMK)
                    {

                        if (FindCardOne(GreatCards, 1))
                        {
                            IsMustOut = true;
                        }
                        List<PuckCard> model = new List<PuckCard>();
                        model = FindBoom(GreatCards);
                        if (model!=null&&model.Count != 0)
                        { IsMustOut = false; }

                    }
                    else if (LastCards[0].index == (int)CardType.NUMA || LastCards[0].index == (int)CardType.NUMA_1)
                    {
                        // Single of NUMA or NUMA_1: true only if GreatCards holds NUM2 or NUM2_1;
                        // FindBoom is not consulted here.
                        if (FindCardOne(GreatCards, 2))
                        {
                            IsMustOut = true;
                        }

                    }
                    else if (LastCards[0].index == (int)CardType.NUM2 || LastCards[0].index == (int)CardType.NUM2_1)
                    {
                        // Single of NUM2 or NUM2_1: true whatever GreatCards holds.
                        IsMustOut = true;
                    }
                    break;
                case PokerGroupType.炸弹:
                    // A previous 炸弹 always gives true.
                    IsMustOut = true;
                    break;
                case PokerGroupType.对子:

                    // Pair of NUMK: true unless FindBoom finds something in GreatCards; any other
                    // pair gives false.
                    if (LastCards[0].index == (int)CardType.NUMK)
                    {
                        List<PuckCard> model = new List<PuckCard>();
                        model = FindBoom(GreatCards);
                        if (model!=null&&model.Count != 0)
                        { IsMustOut = false; }
                        else
                        { IsMustOut = true; }
                    }
                    break;

                default:
                    break;
            }

        }
        return IsMustOut;



    }



    /// <summary>
    /// 找出手牌中所有能大过上家出牌的牌
    /// </summary>
    /// <param name="MyselfCards">玩家手牌</param>
    /// <param name="LastCards">玩家出牌区内容</param>

    public static List<PuckCard> MyselfCardsGreaterLastCards(List<PuckCard> MyselfCards, List<PuckCard> LastCards)
    {

        // Collects every card that could take part in beating LastCards, not one play. Merge
        // appends each finder's output in call order, so for shapes other than 单张 and 双王 the 16/17
        // pair comes first, then runs of four, then shape matches. Sorting MyselfCards by
        // descending weight here gives FindBoom, FindDouble, FindOnlyThree and FindStraight the
        // adjacency and order they need.
        SortCards(MyselfCards);

        List<PuckCard> GreaterCards = new List<PuckCard>();

        List<PuckCard> FindGreaterCards = new List<PuckCard>();
        PokerGroupType RPtype;//上家牌型
        // PopEnable arranges the previous play (a triple first), and the triple's rank decides.
        PuckCard[] lastPokers = LastCards.ToArray();
        if (PopEnable( lastPokers, out RPtype))
        {

            Debuger.LogError("最后一把牌类型RPtype=====" + RPtype);
            switch (RPtype)
            {

                case PokerGroupType.单张:
                   
                    // Single: every card heavier than the previous one, in descending order, then
                    // whatever FindBoom finds. Merge leaves out cards that PuckCardListEquality
                    // already matches in the list.
                    for (int i = 0; i < MyselfCards.Count; i++)
                    {
                        if (MyselfCards[i].weight > LastCards[0].weight)
                        {
                            GreaterCards.Add(MyselfCards[i]);
                        }
                    }
                    
                        FindGreaterCards = FindBoom(MyselfCards);
                        GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    

                                        break;
                // Nothing is collected against 双王.
                case PokerGroupType.双王: break;
                case PokerGroupType.对子:

                    // Pairs: the 16/17 pair, then runs of four, then every adjacent pair heavier
                    // than the previous pair. FindDouble lists overlapping pairs, and Merge's
                    // Except yields each element once under its comparer.
                    FindGreaterCards = FindKingBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    FindGreaterCards = FindBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);

                    FindGreaterCards = FindDouble(MyselfCards, LastCards[0].weight);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    break;
                case PokerGroupType.三张相同:
                    FindGreaterCards = FindKingBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    FindGreaterCards = FindBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    // Triples: every window of three heavier than the previous triple's first
                    // card.
                    FindGreaterCards = FindOnlyThree(MyselfCards, LastCards[0].weight);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    break;
                case PokerGroupType.三带一:

                    FindGreaterCards = FindKingBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    FindGreaterCards = FindBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    // FindThreeBeltsOne returns MyselfCards itself when a heavier triple exists,
                    // so Merge appends every card not yet collected; otherwise it returns null,
                    // which Merge ignores.
                    FindGreaterCards = FindThreeBeltsOne(MyselfCards, lastPokers[0].weight);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    break;
                case PokerGroupType.炸弹:

                    FindGreaterCards = FindKingBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    // Runs of four heavier than the previous play's first card; a weight-14 triple
                    // also passes if 14 is above that floor.
                    FindGreaterCards = FindBoom(MyselfCards, LastCards[0].weight);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    break;
                case PokerGroupType.三带二:


                    FindGreaterCards = FindKingBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    FindGreaterCards = FindBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    // FindThreeBeltsDouble gives the heavier triples plus pairs from the other
                    // cards, or null when there is no triple or fewer than five cards.
                    FindGreaterCards = FindThreeBeltsDouble(MyselfCards, lastPokers[0].weight);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);



                    break;


                case PokerGroupType.五张顺子:
                case PokerGroupType.六张顺子:
                case PokerGroupType.七张顺子:
                case PokerGroupType.八张顺子:

                case PokerGroupType.九张顺子:

                case PokerGroupType.十张顺子:
                case PokerGroupType.十一张顺子:
                case PokerGroupType.十二张顺子:

                    FindGreaterCards = FindKingBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    FindGreaterCards = FindBoom(MyselfCards);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);

                    // The floor is the weight of the last card of LastCards as passed, and the
                    // length is that of the whole previous straight; FindStraight relies on the
                    // descending sort at the top.
                    FindGreaterCards = FindStraight(MyselfCards, LastCards[LastCards.Count - 1].weight, LastCards.Count);

                    GreaterCards = Merge(GreaterCards, FindGreaterCards);



                    break;

                case PokerGroupType.三连对:

                case PokerGroupType.四连对:

                case PokerGroupType.五连对:
                case PokerGroupType.六连对:
                case PokerGroupType.七连对:
                case PokerGroupType.八连对:
                case PokerGroupType.九连对:
                case PokerGroupType.十连对:
                case PokerGroupType.二连对:


                    FindGreaterCards = FindKingBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    FindGreaterCards = FindBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    // FindDoubleStraight sorts MyselfCards descending again, then collects every
                    // pair run of at least Count / 2 pairs above the floor.
                    FindGreaterCards = FindDoubleStraight(MyselfCards, LastCards[LastCards.Count - 1].weight, LastCards.Count / 2);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);



                    break;

                case PokerGroupType.二连飞机:
                case PokerGroupType.三连飞机:
                case PokerGroupType.四连飞机:
                case PokerGroupType.五连飞机:
                case PokerGroupType.六连飞机:
                    FindGreaterCards = FindKingBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    FindGreaterCards = FindBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    // Linked triples of at least Count / 3 above the floor, so two for a six-card
                    // play.
                    FindGreaterCards = FindThreeStraight(MyselfCards, LastCards[LastCards.Count - 1].weight, LastCards.Count / 3);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);



                    break;
                case PokerGroupType.四带二:
                    FindGreaterCards = FindKingBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    FindGreaterCards = FindBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    // FindFourBeltsDouble returns the runs of four plus pairs from the rest, or
                    // null when there is no heavier run or fewer than eight cards.
                    FindGreaterCards = FindFourBeltsDouble(MyselfCards, LastCards[0].weight);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);


                    break;

                case PokerGroupType.四带二对:
                    FindGreaterCards = FindKingBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    FindGreaterCards = FindBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    // FindFourBeltsTwo hands back MyselfCards itself when a heavier run of four
                    // exists and more than five cards are held, so every card is appended.
                    FindGreaterCards = FindFourBeltsTwo(MyselfCards, LastCards[0].weight);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    break;

                case PokerGroupType.飞机带翅膀:

                case PokerGroupType.三连飞机带翅膀:

                case PokerGroupType.四连飞机带翅膀:

                case PokerGroupType.五连飞机带翅膀:

                    FindGreaterCards = FindKingBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    FindGreaterCards = FindBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    // This takes the card just before the kickers as the floor. For example, 8
                    // cards give 8/4 = 2, so index 5 with a length of 2.
                    FindGreaterCards = FindThreeStraightBeltsOne(MyselfCards, lastPokers[((LastCards.Count / 4) * 3) - 1].weight, LastCards.Count / 4);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);



                    break;

                case PokerGroupType.飞机带翅膀对:

                case PokerGroupType.三连飞机带翅膀对:

                case PokerGroupType.四连飞机带翅膀对:

                    FindGreaterCards = FindKingBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    FindGreaterCards = FindBoom(MyselfCards);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);
                    // Triple runs of Count / 5 triples (two for ten cards) with pairs from the
                    // rest; the floor is the card at position (Count / 5) * 3 - 1, the last card
                    // of the triple part.
                    FindGreaterCards = FindThreeStraightBeltsDouble(MyselfCards, LastCards[(LastCards.Count / 5) * 3 - 1].weight, LastCards.Count / 5);
                    GreaterCards = Merge(GreaterCards, FindGreaterCards);

                    break;
                case PokerGroupType.none:
                default:

                    GreaterCards.Distinct(new PuckCard(0)).ToList();
                    return GreaterCards;


            }
            GreaterCards.Distinct(new PuckCard(0)).ToList();
            return GreaterCards;
        }
        else
        {
            GreaterCards.Distinct(new PuckCard(0)).ToList();
            return GreaterCards;
        }
    }


    /// <summary>
    /// 合并找到的大牌
    /// </summary>
    /// <param name="GreaterCards">Greater cards.</param>
    /// <param name="findGreaterCards">Find greater cards.</param>
    public static List<PuckCard> Merge(List<PuckCard> GreaterCards, List<PuckCard> findGreaterCards)
    {
        // Appends to GreaterCards, in place, the cards of findGreaterCards that
        // PuckCardListEquality does not match in GreaterCards, then returns that same list; Except
        // also yields each element once under that comparer. Example: [A, B] merged with [B, C]
        // becomes [A, B, C]. If either list is null, GreaterCards is returned unchanged, so the
        // Find... methods that return null can be merged directly.
        if (GreaterCards != null && findGreaterCards != null)
        {
            findGreaterCards = findGreaterCards.Except(GreaterCards, new PuckCardListEquality()).ToList();
            GreaterCards.AddRange(findGreaterCards);
        }
        else
        {
            return GreaterCards;
        }
        return GreaterCards;
    }





    /// <summary>
    ///王炸
    /// </summary>
    /// <param name="allCards">All cards.</param>
    public static List<PuckCard> FindKingBoom(List<PuckCard> allCards)
    {
        // Sorts the caller's list descending in place, so the two heaviest cards come first, and
        // only weight 17 followed by 16 counts. Fewer than two cards, or any other top pair, gives
        // an empty list.
        SortCards(allCards, false);
        List<PuckCard> GreaterCards = new List<PuckCard>();
        if (allCards.Count > 1)
        {
            if (allCards[0].weight == 17 && allCards[1].weight == 16)
            {
                GreaterCards.Add(allCards[0]);
                GreaterCards.Add(allCards[1]);
            }
        }
        Debuger.LogError("王炸=======" + ChuPai(GreaterCards));
        return GreaterCards;
    }

    public static List<PuckCard> ExceptList(List<PuckCard> AllCards)
    {
        // Removes repeats while keeping order, using List.Contains and the element type's
        // equality. Each item is checked against every kept item, so the work grows with the
        // square of the count.
        List<PuckCard> LastCards = new List<PuckCard>();
        foreach (var item in AllCards)
        {
            if (!LastCards.Contains(item))
            {
                LastCards.Add(item);
            }
        }
        return LastCards;
    }
    public static List<int> ExceptIntList(List<int> AllCards)
    {
        // Same for ints: [5, 3, 5, 2] gives [5, 3, 2]. The recommend finders run their index lists
        // through it.
        List<int> LastCards = new List<int>();
        foreach (var item in AllCards)
        {
            if (!LastCards.Contains(item))
            {
                LastCards.Add(item);
            }
        }
        return LastCards;
    }


    /// <summary>
    /// 找炸弹算法
    /// </summary>
    /// <param name="allCards">All cards.</param>
    /// <param name="weight">Weight.</param>
    public static List<PuckCard> FindBoomRecommend(List<PuckCard> allCards, int weight = 0)
    {
        // Sorts the caller's list ascending in place, so the first qualifying run of four is the
        // lowest, and returns it immediately. Example: weights 3,3,5,5,5,5,9,9,9,9 with floor 0
        // return the four 5s.
        SortCards(allCards, true);
        Debuger.LogError("allCards=======" + ChuPai(allCards));
        allCards.Distinct(new PuckCard(0)).ToList();
        List<PuckCard> GreaterCards = new List<PuckCard>();
        if (allCards.Count > 3)
        {
            for (int i = 0; i < allCards.Count; i++)
            {
                if (i <= allCards.Count - 4)
                    if (allCards[i].weight == allCards[i + 1].weight && allCards[i].weight == allCards[i + 2].weight && allCards[i].weight == allCards[i + 3].weight)
                        if (allCards[i].weight > weight)
                        {
                            GreaterCards.Add(allCards[i]);
                            GreaterCards.Add(allCards[i + 1]);
                            GreaterCards.Add(allCards[i + 2]);
                            GreaterCards.Add(allCards[i + 3]);
                            Debuger.LogError("炸弹====" + ChuPai(GreaterCards));
                            return GreaterCards;
                        }
            }
        }
        // Reached only when no run of four qualifies: a weight-14 window of three above the floor
        // is added and returned.
        if (allCards.Count > 2)
        {

            for (int i = 0; i < allCards.Count; i++)
            {
                if (i <= allCards.Count - 3)
                    if (allCards[i].weight == 14 && allCards[i].weight == allCards[i + 1].weight && allCards[i].weight == allCards[i + 2].weight)
                        if (allCards[i].weight > weight)
                        {
                            GreaterCards.Add(allCards[i]);
                            GreaterCards.Add(allCards[i + 1]);
                            GreaterCards.Add(allCards[i + 2]);
                        }
            }
        }
        return GreaterCards;
    }
    /// <summary>
    /// 找炸弹算法
    /// </summary>
    /// <param name="allCards">All cards.</param>
    /// <param name="weight">Weight.</param>
    public static List<PuckCard> FindBoom(List<PuckCard> allCards, int weight = 0)
    {
        // Unlike FindBoomRecommend, this neither sorts nor stops early. Every window of four
        // adjacent equal weights above the floor is added, so equal cards must already sit
        // together in allCards.
        List<PuckCard> GreaterCards = new List<PuckCard>();
        if (allCards.Count > 3)
        {
            for (int i = 0; i < allCards.Count; i++)
            {
                if (i <= allCards.Count - 4)
                    if (allCards[i].weight == allCards[i + 1].weight && allCards[i].weight == allCards[i + 2].weight && allCards[i].weight == allCards[i + 3].weight)
                        if (allCards[i].weight > weight)
                        {
                            GreaterCards.Add(allCards[i]);
                            GreaterCards.Add(allCards[i + 1]);
                            GreaterCards.Add(allCards[i + 2]);
                            GreaterCards.Add(allCards[i + 3]);
                        }
            }
        }
        // Weight-14 windows of three are added as well, so four cards of weight 14 are picked up
        // by both loops.
        if (allCards.Count > 2)
        {

            for (int i = 0; i < allCards.Count; i++)
            {
                if (i <= allCards.Count - 3)
                    if (allCards[i].weight == 14 && allCards[i].weight == allCards[i + 1].weight && allCards[i].weight == allCards[i + 2].weight)
                        if (allCards[i].weight > weight)
                        {
                            GreaterCards.Add(allCards[i]);
                            GreaterCards.Add(allCards[i + 1]);
                            GreaterCards.Add(allCards[i + 2]);
                        }
            }



        }


        return GreaterCards;
    }
    /// <summary>
    /// 找大的1张或者2
    /// </summary>
    /// <returns>The card one.</returns>
    /// <param name="allCards">All cards.</param>
    /// <param name="type">1找A，2找2.</param>
    public static bool FindCardOne(List<PuckCard> allCards, int type)
    {
        // Returns on the first matching card: type 1 looks for index NUMA or NUMA_1, type 2 for
        // NUM2 or NUM2_1, and any other type finds nothing.
        bool bl = false;

        for (int i = 0; i < allCards.Count; i++)
        {
            if (type == 1)
            {
                if (allCards[i].index == (int)CardType.NUMA || allCards[i].index == (int)CardType.NUMA_1)
                {
                    bl = true;
                    return bl;

                }
            }
            else if (type == 2)
            {

                if (allCards[i].index == (int)CardType.NUM2 || allCards[i].index == (int)CardType.NUM2_1)
                {
                    bl = true;
                    return bl;

                }
            }
        }
        return bl;

    }


    public static string ChuPai(List<PuckCard> allCards)
    {
        // Builds a log string of type_index entries joined by semicolons. Cards of type 1 index 5
        // and type 2 index 9 give "1_5;2_9"; a null or empty list gives an empty string.
        string nums = string.Empty;
        if (allCards != null)
        {
            for (int i = 0; i < allCards.Count; i++)
            {
                nums += allCards[i].type + "_" + allCards[i].index;
                if (i + 1 < allCards.Count)
                {
                    nums += ";";
                }
            }
        }

        return nums;
    }
    /// <summary>
    /// 找单个算法
    /// </summary>
    /// <param name="allCards">All cards.</param>
    /// <param name="weight">Weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindOneRecommend(List<PuckCard> allCards, int weight = 0, int length = 1)
    {
        // Sorts ascending in place and takes the first length cards heavier than weight, so the
        // lightest qualifying cards are chosen. Example: 3,4,4,8 with weight 3 and length 2 gives
        // 4,4. Fewer matches give a shorter list, and a length of 0 never equals the growing
        // count, so every qualifying card is taken.
        SortCards(allCards, true);
        List<PuckCard> GreaterCards = new List<PuckCard>();
        for (int i = 0; i < allCards.Count; i++)
        {
            if (allCards[i].weight > weight)
            {
                GreaterCards.Add(allCards[i]);
                if (GreaterCards.Count == length)
                {
                    break;
                }
            }

        }
        return GreaterCards;

    }
    /// <summary>
    ///找对子算法
    /// </summary>
    /// <param name="allCards">All cards.</param>
    /// <param name="weight">Weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindDoubleRecommend(List<PuckCard> allCards, int weight = 0, int length = 1)
    {
        // Sorts ascending, then pairs adjacent equal weights above the floor until length pairs
        // are found. Example: 3,5,5,5,7,7 with length 2 takes the 5s at positions 1-2, moves on to
        // position 3, and takes the 7s at 4-5.
        SortCards(allCards, true);
        List<PuckCard> GreaterCards = new List<PuckCard>();
        if (allCards.Count > 1)
        {

            for (int i = 0; i < allCards.Count; i++)
            {
                if (i < allCards.Count - 1)
                    if (allCards[i].weight == allCards[i + 1].weight)
                        if (allCards[i].weight > weight)
                        {
                            GreaterCards.Add(allCards[i]);
                            GreaterCards.Add(allCards[i + 1]);
                            if (GreaterCards.Count == length * 2)
                            {
                                break;
                            }
                            // Skips the partner, so a card is not reused as the start of the next
                            // pair.
                            i++;
                        }
            }


        }
        return GreaterCards;

    }
    /// <summary>
    /// 找对子算法
    /// </summary>
    /// <param name="allCards">All cards.</param>
    /// <param name="weight">Weight.</param>
    public static List<PuckCard> FindDouble(List<PuckCard> allCards, int weight = 0)
    {
        // No sorting and no skip: every adjacent equal pair above the floor is added, so three
        // equal cards 9a,9b,9c yield 9a,9b and 9b,9c, four entries in all.
        List<PuckCard> GreaterCards = new List<PuckCard>();
        if (allCards.Count > 1)
        {

            for (int i = 0; i < allCards.Count; i++)
            {
                if (i < allCards.Count - 1)
                    if (allCards[i].weight == allCards[i + 1].weight)
                        if (allCards[i].weight > weight)
                        {
                            GreaterCards.Add(allCards[i]);
                            GreaterCards.Add(allCards[i + 1]);
                        }
            }


        }
        GreaterCards.Distinct(new PuckCard(0)).ToList();
        return GreaterCards;

    }
    /// <summary>
    /// 找只有3张牌
    /// </summary>
    /// <returns>The only three.</returns>
    /// <param name="allCards">All cards.</param>
    public static List<PuckCard> FindOnlyThreeRecommend(List<PuckCard> allCards, int weight = 0)
    {
        // Sorts ascending and returns the first window of three equal weights above the floor,
        // which is the lowest triple; a run of four also matches on its first three cards.
        SortCards(allCards, true);

        List<PuckCard> GreaterCards = new List<PuckCard>();
        if (allCards.Count > 2)
        {
            for (int i = 0; i < allCards.Count; i++)
            {
                if (i < allCards.Count - 2)
                    if (allCards[i].weight == allCards[i + 1].weight && allCards[i].weight == allCards[i + 2].weight)
                        if (allCards[i].weight > weight)
                        {
                            GreaterCards.Add(allCards[i]);
                            GreaterCards.Add(allCards[i + 1]);
                            GreaterCards.Add(allCards[i + 2]);
                            return GreaterCards;
                        }
            }

        }

        return GreaterCards;

    }
    /// <summary>
    /// 找只有3张牌
    /// </summary>
    /// <returns>The only three.</returns>
    /// <param name="allCards">All cards.</param>
    public static List<PuckCard> FindOnlyThree(List<PuckCard> allCards, int weight = 0)
    {

        // Collects every window of three adjacent equal weights above the floor without sorting,
        // so four equal cards give two overlapping windows and six entries.
        List<PuckCard> GreaterCards = new List<PuckCard>();
        if (allCards.Count > 2)
        {
            for (int i = 0; i < allCards.Count; i++)
            {
                if (i < allCards.Count - 2)
                    if (allCards[i].weight == allCards[i + 1].weight && allCards[i].weight == allCards[i + 2].weight)
                        if (allCards[i].weight > weight)
                        {
                            GreaterCards.Add(allCards[i]);
                            GreaterCards.Add(allCards[i + 1]);
                            GreaterCards.Add(allCards[i + 2]);
                        }
            }

        }

        return GreaterCards;

    }
    /// <summary>
    /// 三带一
    /// </summary>
    /// <returns>The only three.</returns>
    /// <param name="allCards">All cards.</param>
    public static List<PuckCard> FindThreeBeltsOne(List<PuckCard> allCards, int weight = 0)
    {

        // Returns the caller's own list when a heavier triple exists and at least four cards are
        // held, otherwise null; the triple found serves only as the test.
        List<PuckCard> GreaterCards = FindOnlyThree(allCards, weight);

        if (GreaterCards.Count > 0 && allCards.Count >= 4)
        {

            GreaterCards = allCards;
        }
        else
        {
            GreaterCards = null;
        }

        return GreaterCards;


    }
    /// <summary>
    /// 三带二
    /// </summary>
    /// <returns>The only three.</returns>
    /// <param name="allCards">All cards.</param>
    public static List<PuckCard> FindThreeBeltsDouble(List<PuckCard> allCards, int weight = 0)
    {
        //先找三张
        List<PuckCard> GreaterCards = FindOnlyThree(allCards, weight);
        if (GreaterCards.Count > 0 && allCards.Count >= 5)
        {
            // Only the first triple's three cards are removed before looking for pairs. Pairs
            // found among the rest are merged after all triples from FindOnlyThree; if no pair
            // exists, the triples alone are returned.
            var tmp = allCards.Except(GreaterCards.Skip(0).Take(3).ToList(), new PuckCardListEquality()).ToList();

            var temp2 = FindDouble(tmp);

            if (temp2.Count > 0)
            {
                GreaterCards = Merge(GreaterCards, temp2);
            }

        }
        else
        {
            GreaterCards = null;
        }
        return GreaterCards;
    }

    /// <summary>
    /// 四带二
    /// </summary>
    /// <returns>The only three.</returns>
    /// <param name="allCards">All cards.</param>
    public static List<PuckCard> FindFourBeltsDouble(List<PuckCard> allCards, int weight = 0)
    {
        //先找炸弹
        List<PuckCard> GreaterCards = FindBoom(allCards, weight);
        // Needs a heavier run of four and at least eight cards. Pairs come from the cards left
        // after the first four found, and are merged only when FindDouble lists at least four
        // entries, as two separate pairs do. Otherwise the runs of four are returned alone, or
        // null when the first test fails.
        if (GreaterCards.Count > 0 && allCards.Count >= 8)
        {
            var tmp = allCards.Except(GreaterCards.Skip(0).Take(4).ToList(), new PuckCardListEquality()).ToList();

            var temp2 = FindDouble(tmp);

            if (temp2.Count >= 4)
            {
                GreaterCards = Merge(GreaterCards, temp2);
            }

        }
        else
        {
            GreaterCards = null;
        }
        return GreaterCards;
    }

    /// <summary>
    /// 找顺子
    /// </summary>
    /// <returns>The straight.</returns>
    /// <param name="allCards">All cards.</param>
    /// <param name="minWeight">Minimum weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindStraight(List<PuckCard> allCards, int minWeight = 0, int length = 5)
    {
        // Expects allCards in descending weight order. Each card above minWeight, taken from the
        // lightest end, starts a run; the inner loop walks toward heavier cards and extends the
        // run on weight base + startIndex. It also takes cards whose weight equals the last rank
        // added (difference startIndex - 1). Whenever the run has reached length, its indices so
        // far are appended, so the same index can appear several times.
        List<PuckCard> GreaterCards = new List<PuckCard>();
        int startIndex = 1;
        List<int> tmpCards = new List<int>();
        List<int> cardIndice = new List<int>();
        for (int i = allCards.Count - 1; i >= 0; i--)
        {
            int currWeight = allCards[i].weight;
            if (currWeight > minWeight)
            {
                startIndex = 1;
                tmpCards.Clear();
                tmpCards.Add(i);
                for (int j = i - 1; j >= 0; j--)
                {
                    if (allCards[j].weight - currWeight == startIndex)
                    {
                        // Cards of weight 15 or more never join a run. Example: 9,8,7,6,5 with
                        // minWeight 4 and length 5, starting at the 5, lets the 6, 7, 8 and 9
                        // raise startIndex to 5, and indices 4 down to 0 are recorded.
                        if (allCards[j].weight < 15)
                        {
                            startIndex++;
                            tmpCards.Add(j);
                            if (startIndex >= length)
                            {
                                cardIndice.AddRange(tmpCards);
                            }
                        }
                    }
                    else if (allCards[j].weight - currWeight == (startIndex - 1))
                    {
                        if (allCards[j].weight < 15)
                        {
                            //不包括牌2
                            tmpCards.Add(j);

                            if (startIndex >= length)
                            {
                                cardIndice.AddRange(tmpCards);
                            }
                        }
                    }
                }
            }
        }
        cardIndice.Distinct().ToList();
        for (int i = 0; i < cardIndice.Count; i++)
        {
            GreaterCards.Add(allCards[cardIndice[i]]);
        }
        return GreaterCards;
    }

    /// <summary>
    /// 找顺子//推荐操作
    /// </summary>
    /// <returns>The straight.</returns>
    /// <param name="allCards">All cards.</param>
    /// <param name="minWeight">Minimum weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindStraightRecommend(List<PuckCard> allCards, int minWeight = 0, int length = 5)
    {
        // Sorts descending, then starts from the lightest card above minWeight and returns the
        // first run that reaches exactly length consecutive weights below 15. Repeated weights are
        // passed over, because only base + startIndex extends the run. Example: 10,9,8,7,6,5,3
        // with minWeight 4 and length 5 returns 5,6,7,8,9. When no run is found, cardIndice stays
        // empty and so does the result.
        SortCards(allCards);
        List<PuckCard> GreaterCards = new List<PuckCard>();
        int startIndex = 1;
        List<int> tmpCards = new List<int>();
        List<int> cardIndice = new List<int>();
        for (int i = allCards.Count - 1; i >= 0; i--)
        {
            int currWeight = allCards[i].weight;
            if (currWeight > minWeight)
            {
                startIndex = 1;
                tmpCards.Clear();
                tmpCards.Add(i);
                for (int j = i - 1; j >= 0; j--)
                {
                    if (allCards[j].weight - currWeight == startIndex)
                    {
                        if (allCards[j].weight < 15)
                        {
                            startIndex++;
                            tmpCards.Add(j);
                            if (startIndex == length)
                            {
                                cardIndice.AddRange(tmpCards);
                                cardIndice = ExceptIntList(cardIndice);
                                for (int k = 0; k < cardIndice.Count; k++)
                                {
                                    GreaterCards.Add(allCards[cardIndice[k]]);
                                }
                                Debug.Log("======链组选择====================");
                                return GreaterCards;
                            }
                        }
                    }
                }
            }
        }
        cardIndice = ExceptIntList(cardIndice);


        for (int i = 0; i < cardIndice.Count; i++)
        {
            GreaterCards.Add(allCards[cardIndice[i]]);
        }
        return GreaterCards;
    }
    /// <summary>
    /// 找连对//推荐操作
    /// </summary>
    /// <returns>The double straight.</returns>
    /// <param name="allCards">All cards.</param>
    /// <param name="minWeight">Minimum weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindDoubleStraightRecommend(List<PuckCard> allCards, int minWeight = 0, int length = 3)
    {
        // Sorts descending. A base pair at i and i+1 above minWeight is extended by stepping two
        // slots toward heavier cards, each step needing a pair one weight higher and below 15, and
        // the first run of exactly length pairs is returned. Example: 8,8,7,7,6,6,4 with minWeight
        // 5 and length 3 starts at the 6s and returns 6,6,7,7,8,8.
        SortCards(allCards);
        List<PuckCard> GreaterCards = new List<PuckCard>();
        int startIndex = 1;
        List<int> tmpCards = new List<int>();
        List<int> cardIndice = new List<int>();
        for (int i = allCards.Count - 2; i >= 0; i--)
        {
            int currWeight = allCards[i].weight;
            if (currWeight > minWeight)
            {
                if (currWeight == allCards[i + 1].weight)
                {
                    startIndex = 1;
                    tmpCards.Clear();
                    tmpCards.Add(i);
                    tmpCards.Add(i + 1);
                    for (int j = i - 2; j >= 0; j -= 2)
                    {
                        if (allCards[j].weight - currWeight == startIndex)
                        {
                            if (allCards[j].weight == allCards[j + 1].weight)//小于2
                                if (allCards[j].weight < 15)
                                {
                                    startIndex++;
                                    tmpCards.Add(j);
                                    tmpCards.Add(j + 1);
                                    if (startIndex == length)
                                    {
                                        cardIndice.AddRange(tmpCards);
                                        cardIndice = ExceptIntList(cardIndice);
                                        for (int k = 0; k < cardIndice.Count; k++)
                                        {
                                            GreaterCards.Add(allCards[cardIndice[k]]);
                                        }
                                        return GreaterCards;
                                    }
                                }
                        }
                    }
                }
            }
        }
        cardIndice = ExceptIntList(cardIndice);
        for (int i = 0; i < cardIndice.Count; i++)
        {
            GreaterCards.Add(allCards[cardIndice[i]]);
        }

        return GreaterCards;
    }

    /// <summary>
    /// 找连对
    /// </summary>
    /// <returns>The double straight.</returns>
    /// <param name="allCards">All cards.</param>
    /// <param name="minWeight">Minimum weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindDoubleStraight(List<PuckCard> allCards, int minWeight = 0, int length = 2)
    {
        // Same scan as FindDoubleStraightRecommend but without stopping: every run of at least
        // length pairs has its indices appended each time it grows, so indices can repeat.
        SortCards(allCards);
        List<PuckCard> GreaterCards = new List<PuckCard>();
        int startIndex = 1;
        List<int> tmpCards = new List<int>();
        List<int> cardIndice = new List<int>();
        for (int i = allCards.Count - 2; i >= 0; i--)
        {
            int currWeight = allCards[i].weight;
            if (currWeight > minWeight)
            {
                if (currWeight == allCards[i + 1].weight)
                {
                    startIndex = 1;
                    tmpCards.Clear();
                    tmpCards.Add(i);
                    tmpCards.Add(i + 1);
                    for (int j = i - 2; j >= 0; j -= 2)
                    {
                        if (allCards[j].weight - currWeight == startIndex)
                        {
                            if (allCards[j].weight == allCards[j + 1].weight)
                            {
                                if (allCards[j].weight < 15)//不等于2
                                {
                                    startIndex++;
                                    tmpCards.Add(j);
                                    tmpCards.Add(j + 1);
                                    if (startIndex >= length)
                                    {
                                        cardIndice.AddRange(tmpCards);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        cardIndice.Distinct().ToList();
        for (int i = 0; i < cardIndice.Count; i++)
        {
            GreaterCards.Add(allCards[cardIndice[i]]);
        }

        return GreaterCards;
    }

    /// <summary>
    /// 找飞机带对子
    /// </summary>
    /// <returns>The three straight belts double.</returns>
    /// <param name="allCards">All cards.</param>
    /// <param name="weight">Weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindThreeStraightBeltsDouble(List<PuckCard> allCards, int weight = 0, int length = 2)
    {
        // Needs a triple run from FindThreeStraight and at least length * 5 cards. The first
        // length * 3 cards of that result are removed, and FindDouble must list at least length *
        // 2 entries (four for two triples) before pairs are merged. Otherwise the triples are
        // returned alone, or null when the first test fails.
        List<PuckCard> GreaterCards = FindThreeStraight(allCards, weight, length);
        if (GreaterCards.Count > 0 && allCards.Count >= length * 5)
        {
            var tmp = allCards.Except(GreaterCards.Skip(0).Take(length * 3).ToList(),
                                      new PuckCardListEquality()).ToList();
            var temp2 = FindDouble(tmp, 0);
            if (temp2.Count >= length * 2)
            {
                GreaterCards = Merge(GreaterCards, temp2);
            }
        }
        else
        {
            GreaterCards = null;
        }
        return GreaterCards;
    }

    /// <summary>
    /// 找飞机带单张
    /// </summary>
    /// <returns>The three straight belts one.</returns>
    /// <param name="allCards">All cards.</param>
    /// <param name="weight">Weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindThreeStraightBeltsOne(List<PuckCard> allCards, int weight = 0, int length = 2)
    {
        // Returns the caller's own list when a qualifying triple run exists and at least length *
        // 4 cards are held (eight for two triples); otherwise null.
        List<PuckCard> GreaterCards = FindThreeStraight(allCards, weight, length);
        if (GreaterCards.Count > 0 && allCards.Count >= length * 4)
        {
            GreaterCards = allCards;
        }
        else
        {
            GreaterCards = null;
        }
        return GreaterCards;
    }
    /// <summary>
    /// 找飞机推荐
    /// </summary>
    /// <returns>The three straight recommend.</returns>
    /// <param name="allCards">All cards.</param>
    /// <param name="minWeight">Minimum weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindThreeStraightRecommend(List<PuckCard> allCards, int minWeight = 0, int length = 2)
    {
        // Does not sort: allCards must be in descending weight order, as MyselfCardsRecommendCards
        // leaves it. A triple at i..i+2 above minWeight is extended three slots at a time toward
        // heavier cards, each step needing a triple one weight higher and below 15, and the first
        // run of exactly length triples is returned. Example: 9,9,9,8,8,8,5 with minWeight 7 and
        // length 2 returns 8,8,8,9,9,9.
        List<PuckCard> GreaterCards = new List<PuckCard>();
        int startIndex = 1;
        List<int> tmpCards = new List<int>();
        List<int> cardIndice = new List<int>();
        for (int i = allCards.Count - 3; i >= 0; i--)
        {
            int currWeight = allCards[i].weight;
            if (currWeight > minWeight)
            {
                if (currWeight == allCards[i + 1].weight && currWeight == allCards[i + 2].weight)
                {
                    startIndex = 1;
                    tmpCards.Clear();
                    tmpCards.Add(i);
                    tmpCards.Add(i + 1);
                    tmpCards.Add(i + 2);
                    for (int j = i - 3; j >= 0; j -= 3)
                    {
                        if (allCards[j].weight - currWeight == startIndex)

                            if (allCards[j].weight == allCards[j + 1].weight && allCards[j].weight == allCards[j + 2].weight)
                            {
                                if (allCards[j].weight < 15)//2不能组成飞机
                                {
                                    startIndex++;
                                    tmpCards.Add(j);
                                    tmpCards.Add(j + 1);
                                    tmpCards.Add(j + 2);
                                    if (startIndex == length)
                                    {
                                        cardIndice.AddRange(tmpCards);
                                        cardIndice = ExceptIntList(cardIndice);
                                        for (int k = 0; k < cardIndice.Count; k++)
                                        {
                                            GreaterCards.Add(allCards[cardIndice[k]]);
                                        }
                                        return GreaterCards;
                                    }
                                }
                            }
                    }
                }
            }
        }
        cardIndice = ExceptIntList(cardIndice);
        for (int i = 0; i < cardIndice.Count; i++)
        {
            GreaterCards.Add(allCards[cardIndice[i]]);
        }
        return GreaterCards;
    }
    /// <summary>
    /// 找飞机
    /// </summary>
    /// <returns>The three straight.</returns>
    /// <param name="allCards">All cards.</param>
    /// <param name="minWeight">Minimum weight.</param>
    /// <param name="length">Length.</param>
    public static List<PuckCard> FindThreeStraight(List<PuckCard> allCards, int minWeight = 0, int length = 2)
    {
        // Same scan as FindThreeStraightRecommend without stopping: every run of at least length
        // triples is appended as it grows, so indices can repeat. A run is recorded only once it
        // has grown past its first triple, so a lone triple is never returned.
        List<PuckCard> GreaterCards = new List<PuckCard>();
        int startIndex = 1;
        List<int> tmpCards = new List<int>();
        List<int> cardIndice = new List<int>();
        for (int i = allCards.Count - 3; i >= 0; i--)
        {
            int currWeight = allCards[i].weight;
            if (currWeight > minWeight)
            {
                if (currWeight == allCards[i + 1].weight && currWeight == allCards[i + 2].weight)
                {
                    startIndex = 1;
                    tmpCards.Clear();
                    tmpCards.Add(i);
                    tmpCards.Add(i + 1);
                    tmpCards.Add(i + 2);
                    for (int j = i - 3; j >= 0; j -= 3)
                    {
                        if (allCards[j].weight - currWeight == startIndex)

                            if (allCards[j].weight == allCards[j + 1].weight && allCards[j].weight == allCards[j + 2].weight)
                            {
                                if (allCards[j].weight < 15)//2不能组成飞机
                                {
                                    startIndex++;
                                    tmpCards.Add(j);
                                    tmpCards.Add(j + 1);
                                    tmpCards.Add(j + 2);
                                    if (startIndex >= length)
                                    {
                                        cardIndice.AddRange(tmpCards);
                                    }
                                }
                            }
                    }
                }
            }
        }
        cardIndice.Distinct().ToList();
        for (int i = 0; i < cardIndice.Count; i++)
        {
            GreaterCards.Add(allCards[cardIndice[i]]);
        }
        return GreaterCards;
    }

    /// <summary>
    /// 找四带二对
    /// </summary>
    /// <param name="allCards">All cards.</param>
    /// <param name="weight">Weight.</param>
    public static List<PuckCard> FindFourBeltsTwo(List<PuckCard> allCards, int weight = 0)
    {
        // Returns the caller's own list when a heavier run of four, or a weight-14 triple, exists
        // and more than five cards are held; otherwise null.
        List<PuckCard> GreaterCards = FindBoom(allCards, weight);
        if (GreaterCards.Count > 0 && allCards.Count > 5)
        {
            GreaterCards = allCards;
        }
        else
        {
            GreaterCards = null;
        }
        return GreaterCards;
    }

}
