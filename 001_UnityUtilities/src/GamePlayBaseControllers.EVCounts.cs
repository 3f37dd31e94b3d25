/*
 * Counts, for the current split of the five dealt cards into kept cards (CardKeep) and discarded
 * cards (CardDraw), how many replacement draws end in each hand type. The input is the shared
 * lists CardKeep, CardDraw and CardAll, plus the per-value groupings CardStatisticsKeep,
 * CardStatisticsDraw and CardStatisticsAll. Flush_EV, Straight_EV and ThreeOfKind_EV branch on the
 * number of discards, one to five; any other count leaves the result at 0. Those three then
 * subtract the entries for higher hands that drawEV.AwardTypeCount already holds, so those entries
 * must be filled first. The other counters list every final hand shape by value and add up
 * EVFinalCount for each shape.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class GamePlayBaseControllers : BaseSceneController {

    //각 가능성 찾아보기
    public virtual int Flush_EV(DrawEV drawEV) {
        // The result is the number of draws that give a flush. The royal flush and straight flush
        // entries of drawEV.AwardTypeCount (indexed by award ID minus one) are subtracted from it,
        // so both must already hold their counts.
        int count = 0;
        bool bFlash = true;
        Suit suit = Suit.Spades;
        int drawsuitCount = 0;
        // One discard means four kept cards. A flush is possible only if all four share a suit.
        if (CardDraw.Count == 1) {
            bFlash = true;
            suit = Suit.Spades;
            drawsuitCount = 0;
            // The suit is reassigned on every pass, so it ends as the suit of the last card
            // checked. After a full pass with no break, that is the common suit of all kept cards.
            for (int i = 0; i < CardKeep.Count; i++) {
                suit = CardKeep[i].CardSuit;
                if (i == 0) {
                    continue;
                }
                if (CardKeep[i].CardSuit != CardKeep[i - 1].CardSuit) {
                    bFlash = false;
                    break;
                }
            }
            if (!bFlash) {
                count = 0;
            }
            else {
                // The suit has 13 cards, and every card of it among the five dealt is no longer
                // available. For example, four hearts kept and a heart discarded leaves 13 - 5 = 8
                // hearts to draw.
                count = 13;
                for (int i = 0; i < CardAll.Count; i++) {
                    if (CardAll[i].CardSuit == suit) {
                        count--;
                    }
                }
                count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
                count -= drawEV.AwardTypeCount[StraightFlushID - 1];
            }
        }
        else if (CardDraw.Count == 2) {
            bFlash = true;
            suit = Suit.Spades;
            drawsuitCount = 0;
            for (int i = 0; i < CardKeep.Count; i++) {
                suit = CardKeep[i].CardSuit;
                if (i == 0) {
                    continue;
                }
                if (CardKeep[i].CardSuit != CardKeep[i - 1].CardSuit) {
                    bFlash = false;
                    break;
                }
            }
            // Discards of the kept suit are out of the deck, so they lower the pool of suit cards
            // that can still be drawn.
            for (int i = 0; i < CardDraw.Count; i++) {
                if (CardDraw[i].CardSuit == suit) {
                    drawsuitCount++;
                }
            }
            if (!bFlash) {
                count = 0;
            }
            else {
                // The literals 10, 11 and 12 in these branches are 13 less the number of kept
                // cards (3, 2 and 1). For example, three spades kept and one spade discarded gives
                // Combination(9, 2).
                count = Combination((10 - drawsuitCount), 2);
                count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
                count -= drawEV.AwardTypeCount[StraightFlushID - 1];
            }
        }
        else if (CardDraw.Count == 3) {
            bFlash = true;
            suit = Suit.Spades;
            drawsuitCount = 0;
            for (int i = 0; i < CardKeep.Count; i++) {
                suit = CardKeep[i].CardSuit;
                if (i == 0) {
                    continue;
                }
                if (CardKeep[i].CardSuit != CardKeep[i - 1].CardSuit) {
                    bFlash = false;
                    break;
                }
            }
            for (int i = 0; i < CardDraw.Count; i++) {
                if (CardDraw[i].CardSuit == suit) {
                    drawsuitCount++;
                }
            }
            if (!bFlash) {
                count = 0;
            }
            else {
                count = Combination((11 - drawsuitCount), 3);
                count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
                count -= drawEV.AwardTypeCount[StraightFlushID - 1];
            }
        }
        else if (CardDraw.Count == 4) {
            bFlash = true;
            suit = Suit.Spades;
            drawsuitCount = 0;
            // With one kept card there is nothing to compare, so bFlash stays true and the suit is
            // taken from that card.
            for (int i = 0; i < CardKeep.Count; i++) {
                suit = CardKeep[i].CardSuit;
            }
            for (int i = 0; i < CardDraw.Count; i++) {
                if (CardDraw[i].CardSuit == suit) {
                    drawsuitCount++;
                }
            }
            if (!bFlash) {
                count = 0;
            }
            else {
                count = Combination((12 - drawsuitCount), 4);
                count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
                count -= drawEV.AwardTypeCount[StraightFlushID - 1];
            }
        }
        else if (CardDraw.Count == 5) {
            // With every card discarded, all four suits can make the flush. Each suit's pool
            // shrinks by the discards of that suit.
            int cloversuitcount = 0;
            int spadesuitcount = 0;
            int heartsuitcount = 0;
            int diasuitcount = 0;
            for (int i = 0; i < CardDraw.Count; i++) {
                if (CardDraw[i].CardSuit == Suit.Spades) {
                    spadesuitcount++;
                }
                else if (CardDraw[i].CardSuit == Suit.Hearts) {
                    heartsuitcount++;
                }
                else if (CardDraw[i].CardSuit == Suit.Diamonds) {
                    diasuitcount++;
                }
                else if (CardDraw[i].CardSuit == Suit.Clubs) {
                    cloversuitcount++;
                }
            }
            // The four per-suit counts are simply added, since one five-card draw can be a flush
            // in only one suit.
            count = Combination((13 - spadesuitcount), 5) + Combination((13 - heartsuitcount), 5) + Combination((13 - diasuitcount), 5) + Combination((13 - cloversuitcount), 5);
            count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
            count -= drawEV.AwardTypeCount[StraightFlushID - 1];
        }
        return count;
    }
    
    /// <summary>
    /// Straights are counted by matching kept ranks against the rank patterns in
    /// EVManagerBe.StraightPS. Each pattern is read as 3-character tokens, one per rank. Suits are
    /// ignored because every card maps to the same "a" + two-digit value token.
    /// </summary>
    public virtual int Straight_EV(DrawEV drawEV) {
        int count = 0;
        bool bPossibleEixst = true;

        // CardKeepString and CardDrawString are shared lists. They are rebuilt here on each call,
        // so their contents reflect only the latest call. A card whose suit matches none of the
        // four branches gets no token.
        CardKeepString.Clear();
        for (int i = 0; i < CardKeep.Count; i++) {
            if (CardKeep[i].CardSuit == Suit.Spades) {
                CardKeepString.Add("a" + CardKeep[i].Value.ToString("D2"));
            }
            else if (CardKeep[i].CardSuit == Suit.Hearts) {
                CardKeepString.Add("a" + CardKeep[i].Value.ToString("D2"));
            }
            else if (CardKeep[i].CardSuit == Suit.Diamonds) {
                CardKeepString.Add("a" + CardKeep[i].Value.ToString("D2"));
            }
            else if (CardKeep[i].CardSuit == Suit.Clubs) {
                CardKeepString.Add("a" + CardKeep[i].Value.ToString("D2"));
            }
        }
        CardDrawString.Clear();

        for (int i = 0; i < CardDraw.Count; i++) {
            if (CardDraw[i].CardSuit == Suit.Spades) {
                CardDrawString.Add("a" + CardDraw[i].Value.ToString("D2"));
            }
            else if (CardDraw[i].CardSuit == Suit.Hearts) {
                CardDrawString.Add("a" + CardDraw[i].Value.ToString("D2"));
            }
            else if (CardDraw[i].CardSuit == Suit.Diamonds) {
                CardDrawString.Add("a" + CardDraw[i].Value.ToString("D2"));
            }
            else if (CardDraw[i].CardSuit == Suit.Clubs) {
                CardDrawString.Add("a" + CardDraw[i].Value.ToString("D2"));
            }
        }
        if (CardDraw.Count == 1) {
            // Four kept cards can finish a straight only if they have four distinct values.
            if (CardStatisticsKeep.Count != 4) {
                count = 0;
            }
            else {
                // A pattern fits when it contains every kept token. Each match is removed with
                // Replace, so what remains is the token string of the ranks still needed.
                for (int i = 0; i < EVManagerBe.StraightPS.Count; i++) {
                    bPossibleEixst = true;
                    string CardStringPossble = EVManagerBe.StraightPS[i];
                    for (int j = 0; j < CardKeepString.Count; j++) {
                        if (CardStringPossble.Contains(CardKeepString[j]) == false) {
                            bPossibleEixst = false;
                            break;
                        }
                        else {
                            CardStringPossble = CardStringPossble.Replace(CardKeepString[j], string.Empty);
                        }
                    }
                    if (bPossibleEixst == true) {
                        // One missing rank gives 4 cards per fitting pattern, less the discarded
                        // card when it is of that rank.
                        count += CardDrawString[0] == CardStringPossble ? 3 : 4;
                    }
                }
                count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
                count -= drawEV.AwardTypeCount[StraightFlushID - 1];
            }
        }
        else if (CardDraw.Count == 2) {
            if (CardStatisticsKeep.Count != 3) {
                count = 0;
            }
            else {
                for (int i = 0; i < EVManagerBe.StraightPS.Count; i++) {
                    bPossibleEixst = true;
                    string CardStringPossble = EVManagerBe.StraightPS[i];
                    for (int j = 0; j < CardKeepString.Count; j++) {
                        if (CardStringPossble.Contains(CardKeepString[j]) == false) {
                            bPossibleEixst = false;
                            break;
                        }
                        else {
                            CardStringPossble = CardStringPossble.Replace(CardKeepString[j], string.Empty);
                        }
                    }
                    if (bPossibleEixst == true) {
                        // After two tokens are removed from a five-token pattern, the 6-character
                        // remainder splits into the two missing ranks.
                        string leftover1 = CardStringPossble.Substring(0, 3);
                        string leftover2 = CardStringPossble.Substring(3, 3);

                        int adding1 = 0;
                        int adding2 = 0;
                        for (int idraw = 0; idraw < CardDrawString.Count; idraw++) {
                            if (CardDrawString[idraw] == leftover1) {
                                adding1++;
                            }
                            else if (CardDrawString[idraw] == leftover2) {
                                adding2++;
                            }
                        }
                        // Each missing rank has 4 cards, less the discards of that rank. For
                        // example, keeping 5, 6 and 7 with the pattern 3 to 7 leaves "a03a04". If
                        // one discard is a 4, this adds 4 * 3 = 12.
                        count += (4 - adding1) * (4 - adding2);
                    }
                }
                count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
                count -= drawEV.AwardTypeCount[StraightFlushID - 1];
            }
        }
        else if (CardDraw.Count == 3) {
            // Two kept cards can be part of a straight only if their values differ.
            if (CardStatisticsKeep.Count != 2) {
                count = 0;
            }
            else {
                for (int i = 0; i < EVManagerBe.StraightPS.Count; i++) {
                    bPossibleEixst = true;
                    string CardStringPossble = EVManagerBe.StraightPS[i];
                    for (int j = 0; j < CardKeepString.Count; j++) {
                        if (CardStringPossble.Contains(CardKeepString[j]) == false) {
                            bPossibleEixst = false;
                            break;
                        }
                        else {
                            CardStringPossble = CardStringPossble.Replace(CardKeepString[j], string.Empty);
                        }
                    }
                    if (bPossibleEixst == true) {
                        string leftover1 = CardStringPossble.Substring(0, 3);
                        string leftover2 = CardStringPossble.Substring(3, 3);
                        string leftover3 = CardStringPossble.Substring(6, 3);

                        int adding1 = 0;
                        int adding2 = 0;
                        int adding3 = 0;
                        for (int idraw = 0; idraw < CardDrawString.Count; idraw++) {
                            if (CardDrawString[idraw] == leftover1) {
                                adding1++;
                            }
                            else if (CardDrawString[idraw] == leftover2) {
                                adding2++;
                            }
                            else if (CardDrawString[idraw] == leftover3) {
                                adding3++;
                            }
                        }
                        // The three missing ranks are filled independently, so their available
                        // card counts multiply.
                        count += (4 - adding1) * (4 - adding2) * (4 - adding3);
                    }
                }
                count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
                count -= drawEV.AwardTypeCount[StraightFlushID - 1];
            }
        }
        else if (CardDraw.Count == 4) {
            // A single kept card always has one distinct value, so no CardStatisticsKeep check is
            // made before matching patterns.
            for (int i = 0; i < EVManagerBe.StraightPS.Count; i++) {
                bPossibleEixst = true;
                string CardStringPossble = EVManagerBe.StraightPS[i];
                for (int j = 0; j < CardKeepString.Count; j++) {
                    if (CardStringPossble.Contains(CardKeepString[j]) == false) {
                        bPossibleEixst = false;
                        break;
                    }
                    else {
                        CardStringPossble = CardStringPossble.Replace(CardKeepString[j], string.Empty);
                    }
                }
                if (bPossibleEixst == true) {
                    string leftover1 = CardStringPossble.Substring(0, 3);
                    string leftover2 = CardStringPossble.Substring(3, 3);
                    string leftover3 = CardStringPossble.Substring(6, 3);
                    string leftover4 = CardStringPossble.Substring(9, 3);

                    int adding1 = 0;
                    int adding2 = 0;
                    int adding3 = 0;
                    int adding4 = 0;
                    for (int idraw = 0; idraw < CardDrawString.Count; idraw++) {
                        if (CardDrawString[idraw] == leftover1) {
                            adding1++;
                        }
                        else if (CardDrawString[idraw] == leftover2) {
                            adding2++;
                        }
                        else if (CardDrawString[idraw] == leftover3) {
                            adding3++;
                        }
                        else if (CardDrawString[idraw] == leftover4) {
                            adding4++;
                        }
                    }
                    count += (4 - adding1) * (4 - adding2) * (4 - adding3) * (4 - adding4);
                }
            }
            count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
            count -= drawEV.AwardTypeCount[StraightFlushID - 1];
        }
        else if (CardDraw.Count == 5) {
            for (int i = 0; i < EVManagerBe.StraightPS.Count; i++) {
                bPossibleEixst = true;
                string CardStringPossble = EVManagerBe.StraightPS[i];
                // No cards are kept, so every pattern fits. bPossibleEixst is never cleared here.
                if (bPossibleEixst == true) {
                    string leftover1 = CardStringPossble.Substring(0, 3);
                    string leftover2 = CardStringPossble.Substring(3, 3);
                    string leftover3 = CardStringPossble.Substring(6, 3);
                    string leftover4 = CardStringPossble.Substring(9, 3);
                    string leftover5 = CardStringPossble.Substring(12, 3);

                    int adding1 = 0;
                    int adding2 = 0;
                    int adding3 = 0;
                    int adding4 = 0;
                    int adding5 = 0;
                    for (int idraw = 0; idraw < CardDrawString.Count; idraw++) {
                        if (CardDrawString[idraw] == leftover1) {
                            adding1++;
                        }
                        else if (CardDrawString[idraw] == leftover2) {
                            adding2++;
                        }
                        else if (CardDrawString[idraw] == leftover3) {
                            adding3++;
                        }
                        else if (CardDrawString[idraw] == leftover4) {
                            adding4++;
                        }
                        else if (CardDrawString[idraw] == leftover5) {
                            adding5++;
                        }
                    }
                    // Each of the five ranks loses one available card for every discard of that
                    // rank. With no discards of pattern ranks, a pattern adds 4^5 = 1024.
                    count += (4 - adding1) * (4 - adding2) * (4 - adding3) * (4 - adding4) * (4 - adding5);
                }
            }
            // These subtractions only make sense if the straight flush and royal flush entries are
            // already filled for this drawEV.
            count -= drawEV.AwardTypeCount[RoyalFlushID - 1];
            count -= drawEV.AwardTypeCount[StraightFlushID - 1];
        }
        return count;
    }
    /// <summary>
    /// The result is the number of draws that end as exactly three of a kind. The method branches
    /// on the number of discards and on the shape of the kept values. The branches for two, three
    /// (two singles kept), four and five discards subtract the full house entry of drawEV.
    /// </summary>
    public virtual int ThreeOfKind_EV(DrawEV drawEV) {
        int count = 0;
        if (CardDraw.Count == 1) {
            // Case: trips plus one other value kept. Here the four-of-a-kind and full house
            // entries are read from EVManagerBe.DrawEV_0, not from drawEV.
            if (CardStatisticsKeep.Count == 2 && CardStatisticsKeep[0].Count == 3 && CardStatisticsKeep[1].Count == 1) {
                count = 43;
                for (int i = 0; i < FourOfKindID.Count; i++) {
                    count += EVManagerBe.DrawEV_0.AwardTypeCount[FourOfKindID[i] - 1];
                }
                count += EVManagerBe.DrawEV_0.AwardTypeCount[FullHouseID - 1];
            }
            else if (CardStatisticsKeep.Count == 3 && CardStatisticsKeep[0].Count == 2 && CardStatisticsKeep[1].Count == 1 && CardStatisticsKeep[2].Count == 1) {
                // Case: a pair plus two singles kept. The three-of-a-kind entry subtracted also
                // comes from EVManagerBe.DrawEV_0.
                count = 2;
                count -= EVManagerBe.DrawEV_0.AwardTypeCount[ThreeOfKindID - 1];
            }
        }
        else if (CardDraw.Count == 2) {
            for (int i = 0; i < CardStatisticsKeep.Count; i++) {
                int cntsame = 0;
                for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                    if (CardStatisticsDraw[j].Value == CardStatisticsKeep[i].Value && CardStatisticsDraw[j].Count >= 2) {
                        cntsame = 0;
                        break;
                    }
                }
                // sameall is how many of this value are among all five dealt cards. The unseen
                // cards of the value are then 4 - sameall.
                int sameall = 0;
                for (int j = 0; j < CardStatisticsAll.Count; j++) {
                    if (CardStatisticsAll[j].Value == CardStatisticsKeep[i].Value) {
                        sameall = CardStatisticsAll[j].Count;
                        break;
                    }
                }
                // The first factor picks the 3 - keepCount cards still needed of this value. The
                // second picks the remaining keepCount - 1 draws from the other 43 + sameall
                // cards. For example, a kept pair of 9s with no 9 discarded gives Combination(2,
                // 1) * Combination(45, 1).
                cntsame = Combination(4 - sameall, 3 - CardStatisticsKeep[i].Count) * Combination(43 + sameall, CardStatisticsKeep[i].Count - 1);
                count += cntsame;
            }
            count -= drawEV.AwardTypeCount[FullHouseID - 1];
        }
        else if (CardDraw.Count == 3) {
            // Case: a pair kept with three discards. The result comes from a fixed table keyed by
            // two numbers: how many discards match the pair value, and how many distinct values
            // the discards have.
            if (CardStatisticsKeep.Count == 1 && CardStatisticsKeep[0].Count == 2) {
                int cntsame = 0;
                for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                    if (CardStatisticsDraw[j].Value == CardStatisticsKeep[0].Value) {
                        cntsame = CardStatisticsDraw[j].Count;
                        break;
                    }
                }
                int win = 0;
                // Pairings that are not listed here leave win at 0.
                if (cntsame == 0) {
                    if (CardStatisticsDraw.Count == 3) {
                        win = 1854;
                    }
                    else if (CardStatisticsDraw.Count == 2) {
                        win = 1852;
                    }
                    else if (CardStatisticsDraw.Count == 1) {
                        win = 1848;
                    }
                }
                else if (cntsame == 1) {
                    if (CardStatisticsDraw.Count == 3) {
                        win = 969;
                    }
                    else if (CardStatisticsDraw.Count == 2) {
                        win = 968;
                    }
                    else if (CardStatisticsDraw.Count == 1) {
                        win = 0;
                    }
                }
                count = win;
            }
            else if (CardStatisticsKeep.Count == 2 && CardStatisticsKeep[0].Count == 1 && CardStatisticsKeep[1].Count == 1) {
                int cntsame1 = 0;
                int cntsame2 = 0;
                int ans1 = 0;
                int ans2 = 0;
                for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                    if (CardStatisticsDraw[j].Value == CardStatisticsKeep[0].Value) {
                        cntsame1 = CardStatisticsDraw[j].Count;
                    }
                    else if (CardStatisticsDraw[j].Value == CardStatisticsKeep[1].Value) {
                        cntsame2 = CardStatisticsDraw[j].Count;
                    }
                }
                // If two or more discards match a kept value, no draw can give three of that
                // value, so its term is 0.
                if (cntsame1 > 1) {
                    ans1 = 0;
                }
                else {
                    // Two more cards of the kept value come from its unseen ones, 4 less those
                    // kept or discarded. The third drawn card comes from 43 + that same total.
                    ans1 = Combination(4 - (CardStatisticsKeep[0].Count + cntsame1), 2) * Combination(43 + (CardStatisticsKeep[0].Count + cntsame1), 1);
                }
                if (cntsame2 > 1) {
                    ans2 = 0;
                }
                else {
                    ans2 = Combination(4 - (CardStatisticsKeep[1].Count + cntsame2), 2) * Combination(43 + (CardStatisticsKeep[1].Count + cntsame2), 1);
                }
                int ansloser = 0;
                // Each value absent from all five dealt cards adds 4: the ways to draw three of
                // its four cards.
                ansloser = (13 - CardStatisticsAll.Count) * 4;
                int ansmid = 0;
                // A discarded value seen once, and not a kept value, has exactly three cards left.
                // Drawing all of them is one way.
                for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                    if (CardStatisticsDraw[j].Count == 1 && CardStatisticsDraw[j].Value != CardStatisticsKeep[0].Value && CardStatisticsDraw[j].Value != CardStatisticsKeep[1].Value) {
                        ansmid++;
                    }               
                }
                 count = ans1 + ans2 + ansloser + ansmid;
                 count -= drawEV.AwardTypeCount[FullHouseID - 1];
            }
        }
        else if (CardDraw.Count == 4) {
            // One kept card. CardStatisticsKeep[0] is its value, and CardDraw[0..3] are read
            // directly because this branch guarantees four discards.
            int cntsame1 = 0;
            for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                if (CardStatisticsDraw[j].Value == CardStatisticsKeep[0].Value) {
                    cntsame1 = CardStatisticsDraw[j].Count;
                    break;
                }
            }
            int ans1 = 0;
            if (cntsame1 > 1) {
                ans1 = 0;
            }
            else {
                // Two more of the kept value come from its unseen cards, 3 less the discards of
                // that value. The other two draws come from 44 + those discards.
                ans1 = Combination(3 - cntsame1, 2) * Combination(44 + cntsame1, 2);
            }
            int ans2 = 0;
            int ansloser = 0;
            ansloser = (13 - CardStatisticsAll.Count) * 4;
            // Three of an absent value can be drawn in 4 ways. Each is paired with one of 43 other
            // cards as the fourth draw.
            ans2 = ansloser * 43;
            int ans3 = 0;
            int drawans = 0;
            // A discard adds a trips option only if its value differs from the kept one and it
            // appears once among the discards. drawans2 to drawans4 repeat this test for the other
            // three discards.
            if (CardDraw[0].Value == CardStatisticsKeep[0].Value) {
                drawans = 0;
            }
            else {
                drawans = 1;
                for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                    if (CardStatisticsDraw[j].Value == CardDraw[0].Value && CardStatisticsDraw[j].Count > 1) {
                        drawans = 0;
                        break;
                    }
                }
            }

            int drawans2 = 0;
            if (CardDraw[1].Value == CardStatisticsKeep[0].Value) {
                drawans2 = 0;
            }
            else {
                drawans2 = 1;
                for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                    if (CardStatisticsDraw[j].Value == CardDraw[1].Value && CardStatisticsDraw[j].Count > 1) {
                        drawans2 = 0;
                        break;
                    }
                }
            }

            int drawans3 = 0;
            if (CardDraw[2].Value == CardStatisticsKeep[0].Value) {
                drawans3 = 0;
            }
            else {
                drawans3 = 1;
                for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                    if (CardStatisticsDraw[j].Value == CardDraw[2].Value && CardStatisticsDraw[j].Count > 1) {
                        drawans3 = 0;
                        break;
                    }
                }
            }

            int drawans4 = 0;
            if (CardDraw[3].Value == CardStatisticsKeep[0].Value) {
                drawans4 = 0;
            }
            else {
                drawans4 = 1;
                for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                    if (CardStatisticsDraw[j].Value == CardDraw[3].Value && CardStatisticsDraw[j].Count > 1) {
                        drawans4 = 0;
                        break;
                    }
                }
            }
            // Each qualifying discard value has three cards left. All three must be drawn, with
            // one of 44 other cards as the fourth.
            ans3 = (drawans + drawans2 + drawans3 + drawans4) * 44;
            count = ans1 + ans2 + ans3;
            count -= drawEV.AwardTypeCount[FullHouseID - 1];
        }
        else if (CardDraw.Count == 5) {
            // cntsame1 counts the discard values seen exactly once. Values seen twice add nothing
            // here.
            int cntsame1 = 0;
            for (int j = 0; j < CardStatisticsDraw.Count; j++) {
                if (CardStatisticsDraw[j].Count == 1) {
                    cntsame1++;
                }
            }
            // The count depends on only two numbers: how many values are absent from the discards,
            // and how many appear exactly once. Each absent value adds 3612 and each single value
            // adds 946.
            count = (13 - CardStatisticsDraw.Count) * 3612 + cntsame1 * 946;
            count -= drawEV.AwardTypeCount[FullHouseID - 1];

        }
        return count;
    }
    /// <summary>
    /// Every hand shape with two pairs of different values and a fifth card of a third value is
    /// listed once. Because q starts at p + 1, each pair of values is taken once: 78 value pairs
    /// times 11 kickers gives 858 shapes.
    /// </summary>
    public virtual int TwoPair_EV(DrawEV drawEV) {
        int count = 0;
        for (int p = 1; p <= 13; p++) {
            for (int q = p + 1; q <= 13; q++) {
                for (int k = 1; k <= 13; k++) {
                    if (k != p && k != q) {
                        int[] final = new int[13];
                        final[p - 1] = 2;
                        final[q - 1] = 2;
                        final[k - 1] = 1;
                        count += EVFinalCount(final);
                    }
                }
            }
        }
        return count;
    }
    /// <summary>
    /// Pairs of jacks, queens, kings or aces. Value 1 is the ace, which OnePairCount always
    /// includes.
    /// </summary>
    public virtual int JacksOrBetter_EV(DrawEV drawEV) {
        return OnePairCount(11);
    }
    public virtual int TensOrBetter_EV(DrawEV drawEV) {
        return OnePairCount(10);
    }
    /// <summary>
    /// Each wrapper fixes the range of values for the four cards and the range for the kicker.
    /// FourOfKindCount skips a kicker equal to the quad value.
    /// </summary>
    public virtual int FourOfKindA_EV(DrawEV drawEV) {
        return FourOfKindCount(1, 1, 1, 13);
    }
    /// <summary>
    /// Quads of 2, 3 or 4 with any other kicker make 3 * 12 = 36 shapes.
    /// </summary>
    public virtual int FourOfKind234_EV(DrawEV drawEV) {
        return FourOfKindCount(2, 4, 1, 13);
    }
    public virtual int FourOfKind5ToK_EV(DrawEV drawEV) {
        return FourOfKindCount(5, 13, 1, 13);
    }
    /// <summary>
    /// Quad aces with a kicker from 2 to 4 make 3 shapes.
    /// </summary>
    public virtual int FourOfKindAand2To4_EV(DrawEV drawEV) {
        return FourOfKindCount(1, 1, 2, 4);
    }
    /// <summary>
    /// Quads of 2 to 4 with a kicker from ace to 4, other than itself, make 3 * 3 = 9 shapes.
    /// </summary>
    public virtual int FourOfKind2To4andATo4_EV(DrawEV drawEV) {
        return FourOfKindCount(2, 4, 1, 4);
    }
    public virtual int FourOfKindAand5ToK_EV(DrawEV drawEV) {
        return FourOfKindCount(1, 1, 5, 13);
    }
    public virtual int FourOfKind2To4and5ToK_EV(DrawEV drawEV) {
        return FourOfKindCount(2, 4, 5, 13);
    }
    // Four cards of a value in low..high and a kicker in kickerLow..kickerHigh.
    int FourOfKindCount(int low, int high, int kickerLow, int kickerHigh) {
        // Each shape marks 4 at the quad value and 1 at the kicker. All other values stay 0, so
        // EVFinalCount requires that none of them appear.
        int count = 0;
        for (int v = low; v <= high; v++) {
            for (int k = kickerLow; k <= kickerHigh; k++) {
                if (k != v) {
                    int[] final = new int[13];
                    final[v - 1] = 4;
                    final[k - 1] = 1;
                    count += EVFinalCount(final);
                }
            }
        }
        return count;
    }
    // One pair of aces or of low..K, and three single cards of other values.
    int OnePairCount(int low) {
        // Pair values below low are skipped, except value 1. For low = 11 this leaves pairs of 1,
        // 11, 12 and 13.
        int count = 0;
        for (int p = 1; p <= 13; p++) {
            if (p != 1 && p < low) {
                continue;
            }
            // a < b < c keeps each set of three single values unordered, so every shape is counted
            // once. For low = 11 there are 4 pair values times Combination(12, 3) kicker sets.
            for (int a = 1; a <= 13; a++) {
                for (int b = a + 1; b <= 13; b++) {
                    for (int c = b + 1; c <= 13; c++) {
                        if (a != p && b != p && c != p) {
                            int[] final = new int[13];
                            final[p - 1] = 2;
                            final[a - 1] = 1;
                            final[b - 1] = 1;
                            final[c - 1] = 1;
                            count += EVFinalCount(final);
                        }
                    }
                }
            }
        }
        return count;
    }
    // Draws ending with final[v - 1] cards of each value v, so with exactly this hand shape and
    // no higher hand: per value, the unseen cards of it choose the ones still to come.
    int EVFinalCount(int[] final) {
        // Every value, including those at 0 in final, adds a factor. The factor picks the cards
        // still needed from the 4 - all unseen cards of that value.
        int count = 1;
        // The loop stops as soon as count reaches 0, because no later factor can raise it.
        for (int v = 1; v <= 13 && count > 0; v++) {
            int keep = 0;
            int all = 0;
            for (int i = 0; i < CardStatisticsKeep.Count; i++) {
                if (CardStatisticsKeep[i].Value == v) {
                    keep = CardStatisticsKeep[i].Count;
                }
            }
            for (int i = 0; i < CardStatisticsAll.Count; i++) {
                if (CardStatisticsAll[i].Value == v) {
                    all = CardStatisticsAll[i].Count;
                }
            }
            // A final count below the kept count of a value cannot happen, because kept cards stay
            // in the hand. For example, with a kept pair of jacks, final[10] = 2 and no jack
            // discarded gives Combination(2, 0). An undealt value with final 1 gives
            // Combination(4, 1).
            count = final[v - 1] < keep ? 0 : count * Combination(4 - all, final[v - 1] - keep);
        }
        return count;
    }
}
