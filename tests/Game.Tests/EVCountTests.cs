/*
 * Brute-force check, for six poker variants, of the per-slot draw counts that the game's
 * expected-value pass stores on each hold. For each table it adds the concrete controller type to
 * a GameObject and picks a mode. It then writes the private pay-slot id fields by reflection. For
 * each of the twelve hands it deals CardBe objects into CardDeal, runs EVDrawPoker, and for each
 * DrawEV enumerates every combination of unseen replacement cards, ranks each one with EVDraw_0
 * and tallies the slot marked. CardDeal is the state shared by both passes, so it is overwritten
 * during enumeration and restored to the dealt hand before the next hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("InProcess")]
public class EVCountTests
{
    /// <summary>
    /// Rank letter then suit letter, as Parse reads them; the `full` argument is an index into this
    /// array.
    /// </summary>
    static readonly string[] Hands = {
        "Js 4d Jh 8c 2s", "5h 5d 9c 9s Kd", "7c 7d 7s Ah 2c", "4s 4d Kc Ks 4c", "2s 2h 2d 2c As", "2h 6h 9h Qh 3s",
        "6c 7d 8s 9h Kc", "3d 8c Th 5s Qc", "As Ah Ad 3c Ks", "Ts Js Qs Ks 2h", "5c 6c 7c 8c 9c", "9d Tc Js Qh Kd" };

    /// <summary>
    /// A name that is not a field makes GetField return null, so SetValue then throws
    /// NullReferenceException.
    /// </summary>
    static void Slot(GamePlayBaseControllers table, string name, object id)
    {
        typeof(GamePlayBaseControllers).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(table, id);
    }

    /// <summary>
    /// Value is the position in the rank string plus one, and the suit is the position in "shdc";
    /// for example "Qh" gives Value 12 and suit 1, and "As" gives Value 1 and suit 0.
    /// </summary>
    static Card Parse(string c)
    {
        return new Card { Value = "A23456789TJQK".IndexOf(c[0]) + 1, CardSuit = (Suit)"shdc".IndexOf(c[1]) };
    }

    // Every hold of each hand: the count in each pay slot equals the number of draws that the
    // game's own hand checks (EVDraw_0) put in that slot. Holds drawing 4 or 5 cards: hand full only.
    [Theory]
    [InlineData("GamePlayJackOrBetterControllers", 1, 0)]
    [InlineData("GamePlayBallysAllAmericanControllers", 2, 3)]
    [InlineData("GamePlayTensorBetterControllers", 3, 1)]
    [InlineData("GamePlayBonusPoker", 6, 2)]
    [InlineData("GamePlayDoubleBonus", 7, 8)]
    [InlineData("GamePlayDoubleDoubleBonus", 8, 4)]
    public void CountsMatchEveryDraw(string game, int modeId, int full)
    {
        Type type = typeof(GamePlayBaseControllers).Assembly.GetType(game);
        // The component is created as the runtime type, so the variant's own EVDrawPoker and
        // EVDraw_0 run.
        GamePlayBaseControllers table = (GamePlayBaseControllers)new GameObject(game).AddComponent(type);
        Mode mode = ConfigSettingModel.ModeGetByBetBaseId(0, modeId);
        GamePlayBaseControllers.CurMode = GamePlayBaseControllers.CurMode1 = mode;
        // The slot ids GameIntial sets (it needs the whole scene): 1, 3 or 5 four-of-a-kind slots from 3 on, then the rest.
        int quads = mode.ModeBonuItem.Count - 8;
        // For example, 11 pay items give quads = 3: four-of-a-kind slots 3, 4 and 5, with the
        // remaining slots starting at 6.
        Slot(table, "FourOfKindID", Enumerable.Range(3, quads).ToList());
        string[] ids = { "FullHouseID", "FlushID", "StraightID", "ThreeOfKindID", "TwoPairID", "JacksOrBetterID", "TensOrBetterID" };
        for (int i = 0; i < ids.Length; i++)
        {
            // Math.Min(i, 5) gives JacksOrBetterID and TensOrBetterID the same slot; with quads =
            // 1, full house is 4, flush 5, straight 6, three of a kind 7, two pair 8, and both
            // lowest pays 9.
            Slot(table, ids[i], 3 + quads + Math.Min(i, 5));
        }
        GamePlayBaseControllers.CurModeId = 1;
        table.IsEVNeedShow = true;
        // EVDraw_0 is private, so it is bound to this table as a delegate; it writes its result
        // into the DrawEV passed in.
        Action<DrawEV> evDraw0 = (Action<DrawEV>)Delegate.CreateDelegate(typeof(Action<DrawEV>), table, "EVDraw_0");
        // A single DrawEV is reused for every ranking, and Intial is called before each one.
        DrawEV rank = new DrawEV();
        for (int h = 0; h < Hands.Length; h++)
        {
            Card[] dealt = Array.ConvertAll(Hands[h].Split(' '), Parse);
            table.CardDeal.Clear();
            for (int i = 0; i < 5; i++)
            {
                CardBe cardBe = new GameObject().AddComponent<CardBe>();
                cardBe.Card = dealt[i];
                cardBe.Index = i;
                table.CardDeal.Add(cardBe);
            }
            // Builds the 47 cards outside the hand with the same encoding Parse yields (id 13 is
            // Value 1, suit 1), so matching on Value and CardSuit drops exactly the five dealt
            // cards.
            List<Card> unseen = new List<Card>();
            for (int id = 0; id < 52; id++)
            {
                Card card = new Card { Value = id % 13 + 1, CardSuit = (Suit)(id / 13) };
                if (!Array.Exists(dealt, c => c.Value == card.Value && c.CardSuit == card.CardSuit))
                {
                    unseen.Add(card);
                }
            }
            EVManagerBe.Instance.GameTurnIntial();
            type.GetMethod("EVDrawPoker", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, null);
            foreach (DrawEV drawEV in EVManagerBe.DrawEVList)
            {
                List<int> draw = drawEV.DrawIndex;
                // For scale, a five-card draw means C(47,5) = 1,533,939 rankings, against C(47,3)
                // = 16,215 for a three-card draw.
                if (draw.Count > 3 && h != full)
                {
                    continue;
                }
                // Index 0 takes rankings that mark no slot: IndexOf(1) returns -1, and adding 1
                // lands on 0. Only counts[1..] is compared.
                int[] counts = new int[drawEV.AwardTypeCount.Count + 1];
                // Recursion over increasing indices into unseen fills positions draw[0..k]. Each
                // unordered set is dealt once: a two-card draw makes 47·46/2 = 1081 rankings.
                void Deal(int from, int k)
                {
                    if (k == draw.Count)
                    {
                        rank.Intial();
                        evDraw0(rank);
                        counts[rank.AwardTypeCount.IndexOf(1) + 1]++;
                        return;
                    }
                    for (int i = from; i < unseen.Count; i++)
                    {
                        table.CardDeal[draw[k]].Card = unseen[i];
                        Deal(i + 1, k + 1);
                    }
                }
                Deal(0, 0);
                // Deal leaves the last combination in CardDeal, so the dealt hand must be put back
                // before the next hold's enumeration.
                for (int i = 0; i < 5; i++)
                {
                    table.CardDeal[i].Card = dealt[i];
                }
                Assert.True(drawEV.AwardTypeCount.SequenceEqual(counts[1..]), $"{Hands[h]} draw {string.Join(",", draw)}: {string.Join(",", drawEV.AwardTypeCount)} vs {string.Join(",", counts[1..])}");
            }
        }
    }
}
