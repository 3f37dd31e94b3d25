/*
 * Builds a static table of 32 DrawEV entries, one for each subset of the positions 0 to 4, plus
 * two lists of encoded runs. The first read of Instance creates the object and runs Intial, which
 * fills DrawEVList and then calls HandPatterns. GameTurnIntial later resets every entry through
 * DrawEV.Intial, which reads CardCount, so DrawEVList must already exist by then. The two
 * comparers let callers sort entries by Index or by AwardEV.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using System;

public class EVManagerBe
{
    //私有静态成员声明
    private static EVManagerBe instance;
    /// <summary>
    /// Running counter that Intial uses to number entries; it finishes at 31, the Index of the last
    /// entry.
    /// </summary>
    private static int DrawIndex = 0;
    /// <summary>
    /// DrawEV.Intial reads this, so a change takes effect at the next GameTurnIntial.
    /// </summary>
    public static int CardCount = 52;
    public static List<DrawEV> DrawEVList;
    public static DrawEV DrawEV_0;
    //牌型组合
    public static List<string> StraightFlushPS;
    public static List<string> StraightPS;

    public static EVManagerBe Instance
    {
        get
        {
            // Intial runs only on the first access; later reads return the same instance without
            // rebuilding the table.
            if (instance == null)
            {
                instance = new EVManagerBe();
                instance.Intial();
            }

            return instance;
        }
    }

    public EVManagerBe()
    {
    }

    /// <summary>
    /// Ascending Index restores the order Intial built, which is by subset size first.
    /// </summary>
    public static int DrawEVLCompareByIndex(DrawEV DrawEV1, DrawEV DrawEV2)
    {
        return DrawEV1.Index.CompareTo(DrawEV2.Index);
    }

    public static int DrawEVLCompareByAwardEV(DrawEV DrawEV1, DrawEV DrawEV2)
    {
        // The arguments are swapped, so sorting with this comparer puts the highest AwardEV first.
        return DrawEV2.AwardEV.CompareTo(DrawEV1.AwardEV);
    }

    /// <summary>
    /// 初始化期望管理，每场对局初始化一次
    /// </summary>
    public void Intial()
    {
        // Each call replaces the list, so entries from an earlier call are no longer reachable
        // through DrawEVList.
        DrawEVList = new List<DrawEV>();
        DrawIndex = 0;
        // Index 0 is the empty subset.
        DrawEV DrawEV_0 = new DrawEV();
        DrawEV_0.Index = DrawIndex;
        DrawEV_0.DrawIndex = new List<int>();
        DrawEV_0.SelectCount = 0;
        DrawEV_0.AwardTypeCount = new List<int>();
        DrawEV_0.AwardEV = 0;
        DrawEVList.Add(DrawEV_0);
        DrawIndex += 1;
        // Indices 1 to 5 hold the single positions {0} to {4}.
        for (int i = 0; i < 5; i++)
        {
            DrawEV DrawEV = new DrawEV();
            DrawEV.Index = DrawIndex;
            DrawEV.DrawIndex = new List<int>();
            DrawEV.DrawIndex.Add(i);
            DrawEV.SelectCount = 0;
            DrawEV.AwardTypeCount = new List<int>();
            DrawEV.AwardEV = 0;
            DrawEVList.Add(DrawEV);
            DrawIndex += 1;
        }

        // Indices 6 to 15 hold every pair with i < j, in the order {0,1}, {0,2}, and so on up to
        // {3,4}.
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                DrawEV DrawEV = new DrawEV();
                DrawEV.Index = DrawIndex;
                DrawEV.DrawIndex = new List<int>();
                DrawEV.DrawIndex.Add(i);
                DrawEV.DrawIndex.Add(j);
                DrawEV.SelectCount = 0;
                DrawEV.AwardTypeCount = new List<int>();
                DrawEV.AwardEV = 0;
                DrawEVList.Add(DrawEV);
                DrawIndex += 1;
            }
        }

        // Indices 16 to 25 hold the three positions left after removing i and j, so {2,3,4} comes
        // first and {0,1,2} last.
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                DrawEV DrawEV = new DrawEV();
                DrawEV.Index = DrawIndex;
                DrawEV.DrawIndex = new List<int>();
                for (int t = 0; t < 5; t++)
                {
                    DrawEV.DrawIndex.Add(t);
                }

                DrawEV.DrawIndex.Remove(i);
                DrawEV.DrawIndex.Remove(j);
                DrawEV.SelectCount = 0;
                DrawEV.AwardTypeCount = new List<int>();
                DrawEV.AwardEV = 0;
                DrawEVList.Add(DrawEV);
                DrawIndex += 1;
            }
        }

        // Indices 26 to 30 hold four positions each, with one i missing, starting with {1,2,3,4}.
        for (int i = 0; i < 5; i++)
        {
            DrawEV DrawEV = new DrawEV();
            DrawEV.Index = DrawIndex;
            DrawEV.DrawIndex = new List<int>();
            for (int j = 0; j < 5; j++)
            {
                DrawEV.DrawIndex.Add(j);
            }

            DrawEV.DrawIndex.Remove(i);
            DrawEV.SelectCount = 0;
            DrawEV.AwardTypeCount = new List<int>();
            DrawEV.AwardEV = 0;
            DrawEVList.Add(DrawEV);
            DrawIndex += 1;
        }

        // Index 31 holds all five positions. SelectCount stays 0 on every entry until
        // GameTurnIntial runs DrawEV.Intial.
        DrawEV DrawEV_12345 = new DrawEV();
        DrawEV_12345.Index = DrawIndex;
        DrawEV_12345.DrawIndex = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            DrawEV_12345.DrawIndex.Add(i);
        }

        DrawEV_12345.SelectCount = 0;
        DrawEV_12345.AwardTypeCount = new List<int>();
        DrawEV_12345.AwardEV = 0;
        DrawEVList.Add(DrawEV_12345);

        HandPatterns();
    }

    //每一牌型的组合
    public void HandPatterns()
    {
        StraightFlush_PS();
        Straight_PS();
    }

    public void StraightFlush_PS()
    {
        // Builds 36 strings, nine runs per suit letter. For example, i = 0 gives s01s02s03s04s05
        // and i = 8 gives s09s10s11s12s13.
        StraightFlushPS = new List<string>();
        //黑桃
        for (int i = 0; i < 9; i++)
        {
            string PS = String.Empty;
            for (int j = 0; j < 5; j++)
            {
                // Adding a char to a string concatenates them, and D2 pads each number to two
                // digits.
                PS += 's' + (i + 1 + j).ToString("D2");
            }

            StraightFlushPS.Add(PS);
        }

        //红桃
        for (int i = 0; i < 9; i++)
        {
            string PS = String.Empty;
            for (int j = 0; j < 5; j++)
            {
                PS += 'h' + (i + 1 + j).ToString("D2");
            }

            StraightFlushPS.Add(PS);
        }

        //方块
        for (int i = 0; i < 9; i++)
        {
            string PS = String.Empty;
            for (int j = 0; j < 5; j++)
            {
                PS += 'd' + (i + 1 + j).ToString("D2");
            }

            StraightFlushPS.Add(PS);
        }

        //梅花
        for (int i = 0; i < 9; i++)
        {
            string PS = String.Empty;
            for (int j = 0; j < 5; j++)
            {
                PS += 'c' + (i + 1 + j).ToString("D2");
            }

            StraightFlushPS.Add(PS);
        }
    }

    public void Straight_PS()
    {
        // Builds ten runs with the letter a, numbered from a01a02a03a04a05 up to the tenth run.
        StraightPS = new List<string>();
        //顺子
        for (int i = 0; i < 10; i++)
        {
            string PS = String.Empty;
            for (int j = 0; j < 5; j++)
            {
                PS += 'a' + (i + 1 + j).ToString("D2");
            }

            // Only the tenth run is rewritten, so its last token becomes a01. The other nine runs
            // keep consecutive numbers.
            if (PS == "a10a11a12a13a14")
            {
                PS = "a10a11a12a13a01";
            }

            StraightPS.Add(PS);
        }
    }

    //游戏每局开始的初始化
    public void GameTurnIntial()
    {
        // Resets each of the 32 entries. Reading Instance guarantees that Intial has already built
        // the list.
        for (int i = 0; i < DrawEVList.Count; i++)
        {
            DrawEVList[i].Intial();
        }
    }


    protected void Update()
    {
    }

  
}
