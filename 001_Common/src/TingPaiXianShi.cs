/*
 * Data holder for one Card, a list of Cards and a list of integer counts.
 */
using System.Collections.Generic;
using Common;

public class TingPaiXianShi {
	public Card TingPaiCard = new Card ();
	public List<Card> tingpaiList = new List<Card>();
	public List<int> shengyushuliang = new List<int> ();
	
}
