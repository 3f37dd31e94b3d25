/*
 * Tests the five cards in CardDealNatural against poker hand ranks, and for a chosen hold counts
 * how many replacement draws can reach certain ranks. The _N predicates count matching pairs among
 * the 10 card pairs and treat an ace as value 1. Any card equal to the WildValue field can stand
 * in for other cards. Several predicates accept the same hand: a natural pair with one wild passes
 * both WildThreeOfKind_N and WildTwoPair_N, so the order a caller asks them in decides the rank.
 * The _EV methods read kept and discarded cards from CardKeep and CardDraw, plus the per-value
 * groupings CardStatisticsKeep, CardStatisticsDraw and CardStatisticsAll, whose shape tests expect
 * the largest group first. They return whole counts of card combinations, built with Combination
 * and data held in EVManagerBe, and use EVTag, CardKeepString and CardDrawString as shared scratch
 * lists.
 */
using System;
using DG.Tweening;
using UnityEngine;

//Game playing scene general controller
public partial class GamePlayBaseControllers : BaseSceneController {
	#region Poker game natural point value library calculation
	#region big
	/// <summary>
	/// Walks all 10 pairs among the five cards and counts those that are equal aces. Only four
	/// equal cards give exactly 6 pairs (C(4,2)): three aces give 3 and five would give 10, so true
	/// means exactly four aces.
	/// </summary>
	public bool FourOfKindA_N() {
		#region 4 of a Kind - A 's value is 1
		int count = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[j].Value == 1) {
					count++;
				}
 			}
		}
		if (count == 6) {
			return true;
		}
		#endregion
		return false;
	}
	/// <summary>
	/// Same pair count as FourOfKindA_N, limited to values 2, 3 and 4. Reaching 6 needs four cards
	/// of one of those values, because two groups in the range, say three 2s and two 3s, reach only
	/// 3 + 1 = 4.
	/// </summary>
	public bool FourOfKind234_N() {
		#region 4 of a Kind - 2 to 4
		int count = 0;
		for (int i = 0; i < 5; i++)
        {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value) {
					if (CardDealNatural[j].Value==2 || CardDealNatural[j].Value == 3 || CardDealNatural[j].Value==4) {
						count++;
					}
				}
			}
		}
		if (count == 6) {
			return true;
		}
		#endregion
		return false;
	}
	/// <summary>
	/// Same pair count for values of 5 and above, so 6 means four cards of one value from 5 up.
	/// </summary>
	public bool FourOfKind5ToK_N() {
		#region 4 of a kind - 5 to K
		int count = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[j].Value >= 5) {
					count++;
				}
			}
		}
		if (count == 6) {
			return true;
		}
		#endregion
		return false;
	}
	/// <summary>
	/// First tests for four aces with the pair count, then scans for a card of 2, 3 or 4. The four
	/// aces never match that scan, so a hit can only be the fifth card.
	/// </summary>
	public bool FourOfKindAandATo4_N() {
		#region 4 Of A Kind - A and A to 4
		int count = 0;
		bool b1;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[j].Value == 1) {
					count++;
				}
			}
		}
		if (count == 6) {
			b1 = true;
		} else {
			b1 = false;
		}
		if (b1) {
			for (int i = 0; i < 5; i++) {
				if (CardDealNatural[i].Value == 2 || CardDealNatural[i].Value == 3 || CardDealNatural[i].Value == 4) {
					return true;
				}
			}
		}
		#endregion
		return false;
	}
	/// <summary>
	/// Works like FourOfKindAandATo4_N, but the fifth card must be 5 or higher.
	/// </summary>
	public bool FourOfKindAand5ToK_N() {
		#region 4 Of A Kind - A　and 5 to K
		int count = 0;
		bool b1;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[j].Value == 1) {
					count++;
				}
			}
		}
		if (count == 6) {
			b1 = true;
		} else {
			b1 = false;
		}
		if (b1) {
			for (int i = 0; i < 5; i++) {
				if (CardDealNatural[i].Value >= 5) {
					return true;
				}
			}
		}
		#endregion
		return false;
	}
	/// <summary>
	/// Needs four of a kind in 2..4, then rejects the hand if any card is above 4, so the fifth
	/// card must be an ace or 2..4. For example, four 3s with an ace pass and four 3s with a 9
	/// fail.
	/// </summary>
	public bool FourOfKind2To4AndATo4_N() {
		#region 4 Of a Kind - 2 To 4 and A to 4
		int count = 0;
		bool b1;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value) {
					if (CardDealNatural[j].Value == 2 || CardDealNatural[j].Value == 3 || CardDealNatural[j].Value == 4) {
						count++;
					}
				}
			}
		}
		if (count == 6) {
			b1 = true;
		} else {
			b1 = false;
		}
		if (b1) {
			for (int i = 0; i < 5; i++) {
				if (CardDealNatural[i].Value > 4) {
					return false;
				}
			}
			return true;
		}
		#endregion
		return false;
	}
	/// <summary>
	/// Needs four of a kind in 2..4 whose fifth card is 5 or higher; the inner return false covers
	/// every card being 4 or lower.
	/// </summary>
	public bool FourOfKind2To4And5ToK_N() {
		#region 4 Of a Kind -2 to 4 and 5 to K
		int count = 0;
		bool b1;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value) {
					if (CardDealNatural[j].Value == 2 || CardDealNatural[j].Value == 3 || CardDealNatural[j].Value == 4) {
						count++;
					}
				}
			}
		}
		if (count == 6) {
			b1 = true;
		} else {
			b1 = false;
		}
		if (b1) {
			for (int i = 0; i < 5; i++) {
				if (CardDealNatural[i].Value >= 5) {
					return true;
				}
			}
			return false;
		}
		#endregion
		return false;
	}
	#endregion
	#region Wild
	/// <summary>
	/// Counts pairs of cards that both hold WildValue. A count of 6 means exactly four wilds; five
	/// wilds would count 10 and fail.
	/// </summary>
	public bool WildFourWild_N() {
		#region Wild - 4 Wild
		int count = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[i].Value == WildValue) {
					count++;
				}
			}
		}
		if (count == 6) {
			return true;
		}
		#endregion
		return false;
	}
	//Wild - Royal flush
	public bool WildRoyalFlush_N() {
		#region Wild - Royal Flush
		// First pass rejects any natural card below 10 other than an ace, so only wilds, cards of
		// 10 and up, and aces remain.
		for (int i = 0; i < 5; i++) {
			if (CardDealNatural[i].Value != WildValue && CardDealNatural[i].Value < 10 && CardDealNatural[i].Value != 1) {
				return false;
			}
		}
		// Counts the pairs that share a suit or include a wild. Reaching all 10 means every
		// natural card has one suit.
		int count = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].CardSuit == CardDealNatural[i].CardSuit || CardDealNatural[i].Value == WildValue || CardDealNatural[j].Value == WildValue) {
					count++;
				}
			}
		}
		if (count == 10) {
			return true;
		}
		#endregion
		return false;
	}
	//Wild - 5 Of A kind
	public bool WildFiveOfKind_N() {
		#region Wild - 5 Of A kind
		// A pair passes when its cards are equal or either is wild. All 10 passing means the
		// natural cards share one value, e.g. 8, 8, 8 with two wilds.
		int count = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value || CardDealNatural[i].Value == WildValue || CardDealNatural[j].Value == WildValue) {
					count++;
				}
			}
		}
		if (count == 10) {
			return true;
		}
		#endregion
		return false;
	}
	//Wild - Straight flush
	public bool WildStraightFlush_N() {
		#region Wild - Straight Flush
		bool b1 = true;
        bool b2 = true;
		int count = 0;
		// Uses the same suit test as WildFlush_N: every pair must share a suit or include a wild,
		// otherwise the method returns false here.
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].CardSuit == CardDealNatural[i].CardSuit || CardDealNatural[i].Value == WildValue || CardDealNatural[j].Value == WildValue) {
					count++;
				}
			}
		}
		if (count == 10) {
			b1 = true;
		} else {
			return false;
		}
		// b2 stays true when every natural card is 10 or above or an ace. Such a hand is accepted
		// at once as the high run, which the span test below would reject because an ace (1) and a
		// 10 lie 9 apart.
		for (int i = 0; i < 5; i++) {
			if (CardDealNatural[i].Value < 10 && CardDealNatural[i].Value != 1 && CardDealNatural[i].Value != WildValue) {
				b2 = false;
				break;
			}
		}
		if (b2) {
			return true;
		}
		// Two natural cards that are equal, or 5 or more apart, cannot sit in one run of five, so
		// the hand fails. For example, 3, 5 and 7 with two wilds have a largest gap of 4 and pass,
		// while 3 and 8 fail.
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (Math.Abs(CardDealNatural[j].Value - CardDealNatural[i].Value) >= 5 || Math.Abs(CardDealNatural[j].Value - CardDealNatural[i].Value) == 0) {
					if (CardDealNatural[i].Value != WildValue && CardDealNatural[j].Value != WildValue) {
						return false;
					}
				}
			}
		}
		if (b1) {
			return true;
		}
		#endregion
		return false;
	}
	// Four Of A Kind
	public bool WildFourOfKind_N() {
		#region Four Of A Kind
		// a1 counts pairs of equal natural cards and a2 counts wilds. An a1 of 6, 3 or 1 means
		// four, three or two natural cards of one value, so each accepted case reaches four
		// matching cards, with wilds making up the rest.
		int a1 = 0, a2 = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[i].Value != WildValue && CardDealNatural[j].Value != WildValue) {
					a1++;
				}
			}
		}
		for (int i = 0; i < 5; i++) {
			if (CardDealNatural[i].Value == WildValue) {
				a2++;
			}
		}
		// Example: 9, 9, 9, wild, 4 gives a1 = 3 and a2 = 1 and passes. Three wilds beside two
		// different naturals give a1 = 0 and a2 = 3, which also passes.
		if (a1 == 6 || (a1 == 3 && a2 == 1) || (a1 == 1 && a2 == 2) || (a1 == 0 && a2 == 3)) {
			return true;
		}
		#endregion
		return false;
	}
	// Wild - Full House
	public bool WildFullHouse_N() {
		#region Wild - Full House
		int a1 = 0, a2 = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[i].Value != WildValue && CardDealNatural[j].Value != WildValue) {
					a1++;
				}
			}
		}
		for (int i = 0; i < 5; i++) {
			if (CardDealNatural[i].Value == WildValue) {
				a2++;
			}
		}
		// An a1 of 4 comes only from three plus two equal naturals (3 + 1 pairs). With one wild,
		// the four naturals must form two pairs (a1 = 2), e.g. 5, 5, 11, 11 and a wild.
		if (a1 == 4 || (a1 == 2 && a2 == 1)) {
			return true;
		}
		#endregion
		return false;
	}
	//Wild - Flush
	public bool WildFlush_N() {
		#region Wild - Flush
		// All 10 pairs must share a suit or involve a wild, so every natural card is of one suit;
		// wild cards are left out of the suit test.
		int count = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].CardSuit == CardDealNatural[i].CardSuit || CardDealNatural[i].Value == WildValue || CardDealNatural[j].Value == WildValue) {
					count++;
				}
			}
		}
		if (count == 10) {
			return true;
		}
		#endregion
		return false;
	}
	//Wild - Straight
	public bool WildStraight_N() {
		#region Wild - Straight
		bool b1 = true;
		// b1 ends true only when every card below 10 other than an ace is wild. A wild whose value
		// is 10 or above, or 1, is not looked at by this test. The break stops at the first
		// natural low card.
		for (int i = 0; i < 5; i++) {
			if (CardDealNatural[i].Value < 10 && CardDealNatural[i].Value != 1) {
				if (CardDealNatural[i].Value == WildValue) {
					b1=true;
				} else {
					b1 = false;
					break;
				}
			}
		}
		if (b1 && b1) {
			// In the high-card case the hand passes when no two natural cards are equal, e.g. 10,
			// 12, 13 and an ace with one wild.
			int count = 0;
			for (int i = 0; i < 5; i++) {
				for (int j = i + 1; j < 5; j++) {
					if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[j].Value != WildValue && CardDealNatural[i].Value != WildValue) {
						count++;
					}
				}
			}
			if (count == 0) {
				return true;
			}
		}
		// Otherwise, or if the high hand had a repeat, applies the span test from
		// WildStraightFlush_N. Natural cards must be distinct and within 4 of each other, e.g. 4,
		// 6 and 7 with two wilds pass.
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (Math.Abs(CardDealNatural[j].Value - CardDealNatural[i].Value) >= 5 || Math.Abs(CardDealNatural[j].Value - CardDealNatural[i].Value) == 0) {
					if (CardDealNatural[i].Value != WildValue && CardDealNatural[j].Value != WildValue) {
						return false;
					}
				}
			}
		}
		return true;
		#endregion
	}
	//Wild - Three Of A Kind
	public bool WildThreeOfKind_N() {
		#region Wild - Three Of A Kind
		// a1 counts natural equal pairs and a2 counts wilds, as in WildFourOfKind_N.
		int a1 = 0, a2 = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[i].Value != WildValue && CardDealNatural[j].Value != WildValue) {
					a1++;
				}
			}
		}
		for (int i = 0; i < 5; i++) {
			if (CardDealNatural[i].Value == WildValue) {
				a2++;
			}
		}
		// Accepts three equal naturals (3 pairs), one natural pair plus a wild, or two wilds with
		// any natural cards.
		if (a1 == 3 || (a1 == 1 && a2 == 1) || (a1 == 0 && a2 == 2)) {
			return true;
		}
		#endregion
		return false;
	}
	//Wild - Two Pair
	public bool WildTwoPair_N() {
		#region Wild - Two Pair
		int a1 = 0, a2 = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value && CardDealNatural[i].Value != WildValue && CardDealNatural[j].Value != WildValue) {
					a1++;
				}
			}
		}
		for (int i = 0; i < 5; i++) {
			if (CardDealNatural[i].Value == WildValue) {
				a2++;
			}
		}
		// Accepts two natural pairs, one natural pair plus a wild, or any two wilds whatever the
		// naturals are.
		if (a1 == 2 || (a1 == 1 && a2 == 1) || a2 == 2) {
			return true;
		}
		#endregion
		return false;
	}
	//Wild - Kings or Better
	public bool WildKingsOrBetter_N() {
		#region Wild - Kings or Better
		// a1 counts natural pairs whose value is 13 or above or an ace, a2 counts wilds, and b1
		// records whether any card has such a value.
		int a1 = 0;
		bool b1 = false;
		int a2 = 0;
		for (int i = 0; i < 5; i++) {
			for (int j = i + 1; j < 5; j++) {
				if (CardDealNatural[j].Value == CardDealNatural[i].Value) {
					if (CardDealNatural[j].Value >= 13 || CardDealNatural[j].Value == 1) {
						if (CardDealNatural[i].Value != WildValue && CardDealNatural[j].Value != WildValue) {
							a1++;
						}
					}
				}
			}
		}
		for (int i = 0; i < 5; i++) {
			if (CardDealNatural[i].Value == WildValue) {
				a2++;
			}
			if (CardDealNatural[i].Value >= 13 || CardDealNatural[i].Value == 1) {
				b1 = true;
			}
		}
		// One wild is enough when at least one card is K or A. The loop above sets b1 for a wild too if
		// WildValue is 1 or 13.
		if (a1 == 1 || (a1 == 0 && a2 == 1 && b1) || a2 == 2) {
			// a1 == 1 is a single natural pair of high value, e.g. two aces; two wilds pass on
			// their own.
			return true;
		}
		#endregion
		return false;
	}
	#endregion
	#endregion
	#region Poker Game Expectation Value Library Calculation
	/// <summary>
	/// Comparison for List.Sort and similar that orders CardStatistics by Count from largest to
	/// smallest, because it compares the second argument against the first; counts 1, 3, 1 sort to
	/// 3, 1, 1. The EV shape tests, such as CardStatisticsKeep[0].Count == 3 with [1].Count == 1,
	/// match lists kept in this order.
	/// </summary>
	public static int CardStatisticsCompareByCount(CardStatistics CardStatistics1, CardStatistics CardStatistics2) {
		return CardStatistics2.Count.CompareTo(CardStatistics1.Count);
	}
	/// <summary>
	/// Computes the binomial coefficient C(m, n) as the falling product m(m-1)...(m-n+1) divided by
	/// n!. Returns 0 when m &lt; n and 1 when n is 0. Example: C(4, 2) = (4*3)/(2*1) = 6. Callers
	/// pass m as cards left of a value, such as 3 - pairCounter, so a used-up value gives 0.
	/// </summary>
	public static int Combination(int m, int n) {
		int result = 0;
		if (m < n) {
			return result;
		}
		int i = 1;
		for (int j = 0; j < n; j++) {
			i *= (m - j);
		}
		int k = 1;
		for (int j = 0; j < n; j++) {
			k *= (n - j);
		}
		// The division is exact because a product of n consecutive integers is divisible by n!.
		// Both products are int, so m and n must stay small.
		result = i / k;
		return result;
	}
    #region excepted value of large game
    //Royal Flush
    public virtual int RoyalFlush_EV(DrawEV drawEV) {
		int result = 0;
		// With cards kept, at most one royal flush is reachable, so result starts at 1. It drops
		// to 0 if a kept card is below 10 and not an ace, if kept suits differ, or if a discarded
		// card of the kept suit is 10 or above or an ace, since discarded cards are treated as
		// unavailable.
		if (CardDraw.Count < 5) {
			#region Kept cards
			result = 1;
			Suit suit1 = Suit.Spades;
			for (int i = 0; i < CardKeep.Count; i++) {
				// suit1 ends as the last kept card's suit, which equals every kept card's suit
				// whenever result is still 1.
				suit1 = CardKeep[i].CardSuit;
				//if non 10~A not the same color
				if (CardKeep[i].Value < 10 && CardKeep[i].Value != 1) {
					result = 0;
					break;
				}
				if (i != 0 && CardKeep[i].CardSuit != CardKeep[i - 1].CardSuit) {
					result = 0;
					break;
				}
			}
			if (result == 1) {
				for (int i = 0; i < CardDraw.Count; i++) {
					if (CardDraw[i].CardSuit == suit1) {
						if (CardDraw[i].Value >= 10 || CardDraw[i].Value == 1) {
							result = 0;
							break;
						}
					}
				}
			}
			#endregion
		} else if (CardDraw.Count == 5) {
			#region Replace all five cards
			// With all five discarded, each of the four suits starts with one possible royal
			// flush. EVTag, a shared list reset here, marks each suit whose royal cards (ace or 10
			// through 13) include a discarded card. Example: discarding the ace of spades and the
			// 10 of hearts sets two tags, leaving 4 - 2 = 2.
			result = 4;
			EVTag.Clear();
			for (int i = 0; i < result; i++) {
				EVTag.Add(0);
			}
			// Reads the discards through drawEV.DrawIndex into CardDeal, not through CardDraw.
			for (int i = 0; i < drawEV.DrawIndex.Count; i++) {
				if (CardDeal[drawEV.DrawIndex[i]].Card.CardSuit == Suit.Spades) {
					if (CardDeal[drawEV.DrawIndex[i]].Card.Value == 1 || (CardDeal[drawEV.DrawIndex[i]].Card.Value >= 10 && CardDeal[drawEV.DrawIndex[i]].Card.Value <= 13)) {
						EVTag[0] = 1;
					}
				} else if (CardDeal[drawEV.DrawIndex[i]].Card.CardSuit == Suit.Hearts) {
					if (CardDeal[drawEV.DrawIndex[i]].Card.Value == 1 || (CardDeal[drawEV.DrawIndex[i]].Card.Value >= 10 && CardDeal[drawEV.DrawIndex[i]].Card.Value <= 13)) {
						EVTag[1] = 1;
					}
				} else if (CardDeal[drawEV.DrawIndex[i]].Card.CardSuit == Suit.Diamonds) {
					if (CardDeal[drawEV.DrawIndex[i]].Card.Value == 1 || (CardDeal[drawEV.DrawIndex[i]].Card.Value >= 10 && CardDeal[drawEV.DrawIndex[i]].Card.Value <= 13)) {
						EVTag[2] = 1;
					}
				} else if (CardDeal[drawEV.DrawIndex[i]].Card.CardSuit == Suit.Clubs) {
					if (CardDeal[drawEV.DrawIndex[i]].Card.Value == 1 || (CardDeal[drawEV.DrawIndex[i]].Card.Value >= 10 && CardDeal[drawEV.DrawIndex[i]].Card.Value <= 13)) {
						EVTag[3] = 1;
					}
				}
			}
			for (int i = 0; i < EVTag.Count; i++) {
				result -= EVTag[i];
			}
            #endregion
        }
        return result;
	}
	//Straight flush
	public virtual int StraightFlush_EV(DrawEV drawEV)
    {
		#region Hit card
		// Encodes each kept card as a suit letter plus a two-digit value, e.g. "s01" for the ace
		// of spades and "h10" for the 10 of hearts. The padding gives every code the same length.
		int result = 0;
		CardKeepString.Clear();
		for (int i = 0; i < CardKeep.Count; i++) {
			if (CardKeep[i].CardSuit == Suit.Spades) {
				CardKeepString.Add("s" + CardKeep[i].Value.ToString("D2"));
			} else if (CardKeep[i].CardSuit == Suit.Hearts) {
				CardKeepString.Add("h" + CardKeep[i].Value.ToString("D2"));
			} else if (CardKeep[i].CardSuit == Suit.Diamonds) {
				CardKeepString.Add("d" + CardKeep[i].Value.ToString("D2"));
			} else if (CardKeep[i].CardSuit == Suit.Clubs) {
				CardKeepString.Add("c" + CardKeep[i].Value.ToString("D2"));
			}
		}
		#endregion
		#region The card to replace
		// Discarded cards get the same encoding, so the two code lists can be matched against the
		// same entries.
		CardDrawString.Clear();
		for (int i = 0; i < CardDraw.Count; i++) {
			if (CardDraw[i].CardSuit == Suit.Spades) {
				CardDrawString.Add("s" + CardDraw[i].Value.ToString("D2"));
			} else if (CardDraw[i].CardSuit == Suit.Hearts) {
				CardDrawString.Add("h" + CardDraw[i].Value.ToString("D2"));
			} else if (CardDraw[i].CardSuit == Suit.Diamonds) {
				CardDrawString.Add("d" + CardDraw[i].Value.ToString("D2"));
			} else if (CardDraw[i].CardSuit == Suit.Clubs) {
				CardDrawString.Add("c" + CardDraw[i].Value.ToString("D2"));
			}
		}
		#endregion
		// Counts entries of EVManagerBe.StraightFlushPS that contain every kept code and no
		// discarded code. With no kept cards, every entry that avoids the discards counts.
		for (int i = 0; i < EVManagerBe.StraightFlushPS.Count; i++) {
			int si = 1;
			for (int j = 0; j < CardKeepString.Count; j++) {
				if (!EVManagerBe.StraightFlushPS[i].Contains(CardKeepString[j])) {
					si = 0;
				}
			}
			if (si == 1) {
				for (int j = 0; j < CardDrawString.Count; j++) {
					if (EVManagerBe.StraightFlushPS[i].Contains(CardDrawString[j])) { //A replaced card belongs to this sequence
						si = 0;
					}
				}
			}
			if (si == 1) {
				result++;
			}
		}
		return result;
	}
	//FourOfKind
	public virtual int FourOfKind_EV(DrawEV drawEV)
    {
		// Counts replacement-card sets that give four of a kind. The case is chosen by how many
		// cards are discarded and by the shape of CardStatisticsKeep; shapes not listed leave 0.
		int result = 0;
		#region Hit card
		if (CardDraw.Count == 1) {
			if (CardStatisticsKeep.Count == 1 && CardStatisticsKeep[0].Count == 4) {
				#region Four of a kind kept, any replacement card
				// Four kept: any replacement card works, so the count is EVManagerBe.CardCount
				// minus the five dealt cards.
				result = EVManagerBe.CardCount - 5;
				#endregion
			} else if (CardStatisticsKeep.Count == 2 && CardStatisticsKeep[0].Count == 3 && CardStatisticsKeep[1].Count == 1) {
				#region Three of a kind and a kicker kept
				// Three plus a kicker: only the last card of the three's value helps, and there is
				// none if that card was discarded.
				result = 1;
				for (int i = 0; i < CardDraw.Count; i++) {
					if (CardDraw[i].Value == CardStatisticsKeep[0].Value) {
						result = 0;
					}
				}
				#endregion
			}
		} else if (CardDraw.Count == 2) {
			if (CardStatisticsKeep.Count == 1 && CardStatisticsKeep[0].Count == 3) {
				#region Three of a kind kept
				// Three kept, two drawn: result is 43 + 2 + 1 = 46, set to 0 when a discarded card
				// has the three's value.
				result = 43 + 2 + 1;
				for (int i = 0; i < CardDraw.Count; i++) {
					if (CardDraw[i].Value == CardStatisticsKeep[0].Value) {
						result = 0;
					}
				}
				#endregion
			} else if (CardStatisticsKeep.Count == 2 && CardStatisticsKeep[0].Count == 2 && CardStatisticsKeep[1].Count == 1) {
				#region A pair and a kicker kept
				// Pair plus kicker: both remaining cards of the pair's value must come, giving one
				// way, which is lost if either was discarded.
				result = 1;
				for (int i = 0; i < CardDraw.Count; i++) {
					if (CardDraw[i].Value == CardStatisticsKeep[0].Value) {
						result = 0;
					}
				}
				#endregion
			}
		} else if (CardDraw.Count == 3) {
			if (CardStatisticsKeep.Count == 1 && CardStatisticsKeep[0].Count == 2) {
				#region A pair kept
				// Pair kept: the two other cards of its value plus any one of the CardCount - 5 -
				// 2 cards left. Zero when a discarded card shares the pair's value.
				result = EVManagerBe.CardCount - 5 - 2;
				for (int i = 0; i < CardStatisticsDraw.Count; i++) {
					if (CardStatisticsDraw[i].Value == CardStatisticsKeep[0].Value) {
						result = 0;
						break;
					}
				}
				#endregion
			} else if (CardStatisticsKeep.Count == 2 && CardStatisticsKeep[0].Count == 1 && CardStatisticsKeep[1].Count == 1) {
				#region Two single cards kept
				// Two singles kept: each kept value has one way, drawing its three other cards.
				// Each kept value found among the discards removes its way; for example, keeping 6
				// and 9 and discarding a 6 gives 1.
				result = 2;
				for (int i = 0; i < CardStatisticsDraw.Count; i++) {
					if (result == 0) {
						break;
					}
					if (CardStatisticsDraw[i].Value == CardStatisticsKeep[0].Value) {
						result--;
						continue;
					} else if (CardStatisticsDraw[i].Value == CardStatisticsKeep[1].Value) {
						result--;
						continue;
					}
				}
				#endregion
			}
		} else if (CardDraw.Count == 4) {
			// One card kept: starts at 44 for the kept value, removed by a discarded match. Then
			// 13 - CardStatisticsAll.Count adds one way per value absent from all five dealt
			// cards, drawing all four of it.
			result = 44;
			for (int i = 0; i < CardDraw.Count; i++) {
				if (CardDraw[i].Value == CardStatisticsKeep[0].Value) {
					result -= 44;
					break;
				}
			}
			result += 13 - CardStatisticsAll.Count;
		} else if (CardDraw.Count == 5) {
			// All five discarded: each value not among the discards gives 43 ways. Five different
			// discarded values leave 8 values, so 8 * 43 = 344.
			result = (13 - CardStatisticsDraw.Count) * 43;
		}
		#endregion
		return result;
	}
	//FullHouse
	public virtual int FullHouse_EV(DrawEV drawEV)
    {
		// Counts replacement-card sets that give a full house, by number of discards and kept
		// shape; shapes not listed give 0.
		int result = 0;
		#region Hit card
		if (CardDraw.Count == 1) {
			#region 3+1+1
			if (CardStatisticsKeep.Count == 2 && CardStatisticsKeep[0].Count == 3 && CardStatisticsKeep[1].Count == 1) {
				#region Three of a kind and a kicker kept
				// Three plus a kicker, one drawn: any of the kicker value's 3 other cards pairs
				// it, one fewer when the discard has that value.
				result = 3;
				if (CardStatisticsDraw[0].Value == CardStatisticsKeep[1].Value) {
					result--;
				}
				#endregion
			} else if (CardStatisticsKeep.Count == 2 && CardStatisticsKeep[0].Count == 2 && CardStatisticsKeep[1].Count == 2 && CardStatisticsKeep[1].Count == 2) {
				#region Two pair kept
				// Two pair kept: 4 cards (two per pair value) can fill one pair to three, less one
				// if the discard matches either value.
				result = 4;
				if (CardStatisticsDraw[0].Value == CardStatisticsKeep[0].Value || CardStatisticsDraw[0].Value == CardStatisticsKeep[1].Value) {
					result--;
				}
				#endregion
			}
			#endregion
		} else if (CardDraw.Count == 2) {
			#region 4+2+0, 4+2+2
			if (CardStatisticsKeep.Count == 1 && CardStatisticsKeep[0].Count == 3) {
				#region Three of a kind kept
				// Three kept, two drawn: result is 60 plus a term set by how the values fall: 6
				// when all five dealt cards span three values, 7 when the two discards share a
				// value, 9 otherwise.
				result = 60;
				if (CardStatisticsAll.Count == 3) {
					result += 6;
				} else if (CardStatisticsDraw.Count == 1) {
					result += 7;
				} else {
					result += 9;
				}
				#endregion
			} else if (CardStatisticsKeep.Count == 2 && CardStatisticsKeep[0].Count == 2 && CardStatisticsKeep[1].Count == 1) {
				#region A pair and a kicker kept
				// pairCounter1 and pairCounter2 count discards of the pair's and the kicker's
				// values, shrinking what is left of each.
				int pairCounter1 = 0;
				int pairCounter2 = 0;
				for (int i = 0; i < CardStatisticsDraw.Count; i++) {
					if (CardStatisticsDraw[i].Value == CardStatisticsKeep[0].Value) {
						pairCounter1 += CardStatisticsDraw[i].Count;
					}
					if (CardStatisticsDraw[i].Value == CardStatisticsKeep[1].Value) {
						pairCounter2 += CardStatisticsDraw[i].Count;
					}
				}
				// res1 draws the pair's third card and one more of the kicker's value; res2 draws
				// two more of the kicker's value. With no matching discards, res1 = 2 * 3 = 6 and
				// res2 = C(3, 2) = 3, for a total of 9.
				int res1 = 0, res2 = 0;
				if (pairCounter1 >= 2) {
					res1 = 0;
				} else {
					res1 = Combination(2 - pairCounter1, 1) * Combination(3 - pairCounter2, 1);
				}
				if (pairCounter2 >= 2) {
					res2 = 0;
				} else {
					res2 = Combination(3 - pairCounter2, 2);
				}
				result = res1 + res2;
				#endregion
			}
			#endregion
		} else if (CardDraw.Count == 3) {
			#region 3+3
			if (CardStatisticsKeep.Count == 1 && CardStatisticsKeep[0].Count == 2) {
				// Pair kept, three drawn. res1 counts the ways to get the pair's third card. res
				// adds a new pair from each value absent from the dealt cards (6 each) and p1 adds
				// pairs from discarded values. res2 and p2 instead count three of a kind of
				// another value, which needs no third card of the pair's value.
				int pairCounter = 0;
				for (int i = 0; i < CardStatisticsDraw.Count; i++) {
					if (CardStatisticsDraw[i].Value == CardStatisticsKeep[0].Value) {
						pairCounter += CardStatisticsDraw[i].Count;
					}
				}
				int res1 = Combination(2 - pairCounter, 1);
				int res = 0;
				res = ((13 - CardStatisticsAll.Count) * 6);//第三種牌類組合數量
				int p1 = 0;
				// p1 follows the discard shape. Three of one value leave none. A pair plus a
				// single gives 4 when neither has the kept value and 1 when only the single has
				// it. Three different values give 9, or 6 when one matches the kept value.
				if (CardStatisticsDraw.Count == 1 && CardStatisticsDraw[0].Count == 3) {
					p1 = 0;
				} else if (CardStatisticsDraw.Count == 2 && CardStatisticsDraw[0].Count == 2 && CardStatisticsDraw[1].Count == 1) {
					if (CardStatisticsDraw[0].Value != CardStatisticsKeep[0].Value && CardStatisticsDraw[1].Value != CardStatisticsKeep[0].Value) {
						p1 = 2 * 2;
					} else if (CardStatisticsDraw[0].Value != CardStatisticsKeep[0].Value && CardStatisticsDraw[1].Value == CardStatisticsKeep[0].Value) {
						p1 = 1;
					}
				} else if (CardStatisticsDraw.Count == 3) {
					bool isExist = false;
					for (int i = 0; i < CardStatisticsDraw.Count; i++) {
						if (CardStatisticsDraw[i].Value == CardStatisticsKeep[0].Value) {
							isExist = true;
						}
					}
					if (isExist) {
						p1 = 2 * 3;
					} else {
						p1 = 3 * 3;
					}
				}
				int res2 = 0;
				res2 = ((13 - CardStatisticsAll.Count) * 4);//第三種牌類組合數量
				int p2 = 0;
				// p2 is 1 for a pair plus single when the pair group has the kept value and the
				// single does not, or when neither does. Three different values give 3, or 2 when
				// one matches the kept value; other shapes give 0.
				if (CardStatisticsDraw.Count == 2 && CardStatisticsDraw[0].Count == 2 && CardStatisticsDraw[1].Count == 1) {
					if (CardStatisticsDraw[0].Value == CardStatisticsKeep[0].Value && CardStatisticsDraw[1].Value != CardStatisticsKeep[0].Value) {
						p2 = 1;
					} else if (CardStatisticsDraw[0].Value != CardStatisticsKeep[0].Value && CardStatisticsDraw[1].Value != CardStatisticsKeep[0].Value) {
						p2 = 1;
					}
				} else if (CardStatisticsDraw.Count == 3) {
					bool isExist = false;
					for (int i = 0; i < CardStatisticsDraw.Count; i++) {
						if (CardStatisticsDraw[i].Value == CardStatisticsKeep[0].Value) {
							isExist = true;
						}
					}
					if (isExist) {
						p2 = 2;
					} else {
						p2 = 3;
					}
				}
				// Example: keep two 7s and discard three other different values, with four values
				// dealt. Then res1 = 2, res = 9 * 6 = 54, p1 = 9, res2 = 36 and p2 = 3, so the
				// result is 2 * 63 + 36 + 3 = 165.
				result = res1 * (res + p1) + res2 + p2;
			} else if (CardStatisticsKeep.Count == 2 && CardStatisticsKeep[0].Count == 1 && CardStatisticsKeep[0].Count == 1) {
				// Two singles kept: d1 and d2 count discards of each kept value.
				int d1 = 0, d2 = 0;
				for (int i = 0; i < CardStatisticsDraw.Count; i++) {
					if (CardStatisticsDraw[i].Value == CardStatisticsKeep[0].Value) {
						d1 = CardStatisticsDraw[i].Count;
						break;
					}
				}
				for (int i = 0; i < CardStatisticsDraw.Count; i++) {
					if (CardStatisticsDraw[i].Value == CardStatisticsKeep[1].Value) {
						d2 = CardStatisticsDraw[i].Count;
						break;
					}
				}
				// res1 makes the first kept value the three, drawing two more from the 4 - d1_1
				// left, where d1_1 counts all dealt copies. It makes the second value the pair,
				// drawing one from the 4 - d1_2 left; res2 swaps the roles. With no matching
				// discards each is C(3, 2) * C(3, 1) = 9, for a total of 18.
				int res1 = 0;
				if (d1 > 1) {
					res1 = 0;
				} else {
					int res1_1 = 0;
					int d1_1 = 0;
					for (int i = 0; i < CardStatisticsAll.Count; i++) {
						if (CardStatisticsAll[i].Value == CardStatisticsKeep[0].Value) {
							d1_1 = CardStatisticsAll[i].Count;
						}
					}
					res1_1 = Combination(4 - d1_1, 2);
					int res1_2 = 0;
					int d1_2 = 0;
					if (d2 == 3) {
						res1_2 = 0;
					} else {
						for (int i = 0; i < CardStatisticsAll.Count; i++) {
							if (CardStatisticsAll[i].Value == CardStatisticsKeep[1].Value) {
								d1_2 = CardStatisticsAll[i].Count;
							}
						}
						res1_2 = Combination(4 - d1_2, 1);
					}
					res1 = res1_1 * res1_2;
				}
				int res2 = 0;
				if (d2 > 1) {
					res2 = 0;
				} else {
					int res2_1 = 0;
					int d2_1 = 0;
					for (int i = 0; i < CardStatisticsAll.Count; i++) {
						if (CardStatisticsAll[i].Value == CardStatisticsKeep[1].Value) {
							d2_1 = CardStatisticsAll[i].Count;
						}
					}
					res2_1 = Combination(4 - d2_1, 2);
					int res2_2 = 0;
					int d2_2 = 0;
					if (d1 == 3) {
						res2_2 = 0;
					} else {
						for (int i = 0; i < CardStatisticsAll.Count; i++) {
							if (CardStatisticsAll[i].Value == CardStatisticsKeep[0].Value) {
								d2_2 = CardStatisticsAll[i].Count;
							}
						}
						res2_2 = Combination(4 - d2_2, 1);
					}
					res2 = res2_1 * res2_2;
				}
				result = res1 + res2;
			}
			#endregion
		} else if (CardDraw.Count == 4) {
			#region 2+2+2+2 and 2+3+3
			// One card kept, four drawn: d1 counts discards of the kept value, and res_2 counts
			// the ways to draw two more of it.
			int res_1 = 0;
			int count = 0;
			int res_2 = 0;
			int d1 = 0;
			for (int i = 0; i < CardStatisticsDraw.Count; i++) {
				if (CardStatisticsDraw[i].Value == CardStatisticsKeep[0].Value) {
					d1 = CardStatisticsDraw[i].Count;
					break;
				}
			}
			res_2 = Combination(3 - d1, 2);
			// r1 counts a pair from any value absent from all five dealt cards. e1 counts discards
			// of the kept value, and e2 to e5 count the discards sharing each discarded card's
			// value.
			int r1 = (13 - CardStatisticsAll.Count) * 6;//Outs
			int e1 = 0, e2 = 0, e3 = 0, e4 = 0, f1 = 0, f2 = 0, f3 = 0, f4 = 0, e5 = 0;//point
			for (int i = 0; i < CardStatisticsDraw.Count; i++) {
				if (CardStatisticsDraw[i].Value == CardKeep[0].Value) {
					e1 = CardStatisticsDraw[i].Count;
				}
				if (CardStatisticsDraw[i].Value == CardDraw[0].Value) {
					e2 = CardStatisticsDraw[i].Count;
				}
				if (CardStatisticsDraw[i].Value == CardDraw[1].Value) {
					e3 = CardStatisticsDraw[i].Count;
				}
				if (CardStatisticsDraw[i].Value == CardDraw[2].Value) {
					e4 = CardStatisticsDraw[i].Count;
				}
				if (CardStatisticsDraw[i].Value == CardDraw[3].Value) {
					e5 = CardStatisticsDraw[i].Count;
				}
			}
			// f1..f4: pairs of each discarded card's value, split among its e copies; doubled here and
			// halved in res_1 so that a value discarded twice still adds its one pair.
			if (e2 >= 3) {
				f1 = 0;
			} else {
				if (CardDraw[0].Value == CardStatisticsKeep[0].Value) {
					f1 = 0;
				} else {
					// Example: a value discarded once gives C(3, 2) * 2 / 1 = 6, halved to 3. For
					// a value discarded twice, each copy gives C(2, 2) * 2 / 2 = 1; the two copies
					// sum to 2 and halve to 1.
					f1 = Combination(4 - e2, 2) * 2 / e2;
				}
			}
			if (e3 >= 3) {
				f2 = 0;
			} else {
				if (CardDraw[1].Value == CardStatisticsKeep[0].Value) {
					f2 = 0;
				} else {
					f2 = Combination(4 - e3, 2) * 2 / e3;
				}
			}
			if (e4 >= 3) {
				f3 = 0;
			} else {
				if (CardDraw[2].Value == CardStatisticsKeep[0].Value) {
					f3 = 0;
				} else {
					f3 = Combination(4 - e4, 2) * 2 / e4;
				}
			}
			if (e5 >= 3) {
				f4 = 0;
			} else {
				if (CardDraw[3].Value == CardStatisticsKeep[0].Value) {
					f4 = 0;
				} else {
					f4 = Combination(4 - e5, 2) * 2 / e5;
				}
			}
			// res_1 makes the kept value the three, with the pair from an undealt or discarded
			// value. It is zero when two or more of the kept value were discarded, leaving fewer
			// than two.
			if (e1 > 1) {
				res_1 = 0;
			} else {
				res_1 = res_2 * (r1 + (f1 + f2 + f3 + f4) / 2);
			}
			int res_3 = 0;

			// res_3 makes the kept value the pair, using one of its 3 - e1 other cards. The three
			// of a kind comes from an undealt value (4 ways each) or from a value discarded once
			// (its last three cards, one way).
			if (e1 == 3) {
				res_3 = 0;
			} else {
				int z1 = 0, z2 = 0, z3 = 0, z4 = 0, z5 = 0, z6 = 0;
				z1 = Combination(3 - e1, 1);
				z2 = (13 - CardStatisticsAll.Count) * 4;
				if (CardDraw[0].Value != CardStatisticsKeep[0].Value && e2 == 1) {
					z3 = 1;
				}
				if (CardDraw[1].Value != CardStatisticsKeep[0].Value && e3 == 1) {
					z4 = 1;
				}
				if (CardDraw[2].Value != CardStatisticsKeep[0].Value && e4 == 1) {
					z5 = 1;
				}
				if (CardDraw[3].Value != CardStatisticsKeep[0].Value && e5 == 1) {
					z6 = 1;
				}
				res_3 = z1 * (z2 + z3 + z4 + z5 + z6);
			}
			result = res_1 + res_3;
			#endregion
		} else if (CardDraw.Count == 5) {
			// All five discarded: result is a fixed count picked by the grouping of the discarded
			// values, largest group first. For example, four of one value plus one gives 2838; a
			// shape not listed gives 0.
			if (CardStatisticsDraw.Count == 2 && CardStatisticsDraw[0].Count == 4 && CardStatisticsDraw[1].Count == 1) {
				result = 2838;
			} else if (CardStatisticsDraw.Count == 2 && CardStatisticsDraw[0].Count == 3 && CardStatisticsDraw[1].Count == 2) {
				result = 2684;
			} else if (CardStatisticsDraw.Count == 3 && CardStatisticsDraw[0].Count == 3 && CardStatisticsDraw[1].Count == 1 && CardStatisticsDraw[2].Count == 1) {
				result = 2526;
			} else if (CardStatisticsDraw.Count == 3 && CardStatisticsDraw[0].Count == 2 && CardStatisticsDraw[1].Count == 2 && CardStatisticsDraw[2].Count == 1) {
				result = 2422;
			} else if (CardStatisticsDraw.Count == 4 && CardStatisticsDraw[0].Count == 2 && CardStatisticsDraw[1].Count == 1 && CardStatisticsDraw[2].Count == 1 && CardStatisticsDraw[3].Count == 1) {
				result = 2271;
			} else if (CardStatisticsDraw.Count == 5 && CardStatisticsDraw[0].Count == 1 && CardStatisticsDraw[1].Count == 1 && CardStatisticsDraw[2].Count == 1 && CardStatisticsDraw[3].Count == 1 && CardStatisticsDraw[4].Count == 1) {
				result = 2124;
			}
		}
		#endregion
		return result;
	}
	#endregion
	#endregion
}
