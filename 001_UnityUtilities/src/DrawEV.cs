/*
 * Holds one subset of draw positions with its expected-value fields; Intial resets it for a new
 * turn by recomputing SelectCount from the subset size and EVManagerBe.CardCount, then clearing
 * the award data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DrawEV
{
    public int Index;
    public List<int> DrawIndex;
    public float SelectCount;
    public List<int> AwardTypeCount;
    public float AwardEV;


    public DrawEV()
    {
        Index = 0;
        DrawIndex = new List<int>();

        SelectCount = 0;
        AwardTypeCount = new List<int>();
        AwardEV = 0;
    }

    
    public void Intial()
    {
        // SelectCount is the number of ways to choose DrawIndex.Count cards from CardCount minus
        // 5. With 52 cards, sizes 1 to 5 give 47, 1081, 16215, 178365 and 1533939, and an empty
        // list gives 1.
        if (DrawIndex.Count == 0)
        {
            SelectCount = 1;
        }
        else if (DrawIndex.Count == 1)
        {
            SelectCount = EVManagerBe.CardCount - 5;
        }
        else if (DrawIndex.Count == 2)
        {
            SelectCount = (EVManagerBe.CardCount - 5) * (EVManagerBe.CardCount - 6) / 2;
        }
        else if (DrawIndex.Count == 3)
        {
            SelectCount = (EVManagerBe.CardCount - 5) * (EVManagerBe.CardCount - 6) * (EVManagerBe.CardCount - 7) / 6;
        }
        else if (DrawIndex.Count == 4)
        {
            SelectCount = (EVManagerBe.CardCount - 5) * (EVManagerBe.CardCount - 6) * (EVManagerBe.CardCount - 7) *
                          (EVManagerBe.CardCount - 8) /
                          24;
        }
        else
        {
            // Sizes of five or more land here. The int product divides exactly, and at 52 cards
            // its largest value, 184072680, fits in an int.
            SelectCount = (EVManagerBe.CardCount - 5) * (EVManagerBe.CardCount - 6) * (EVManagerBe.CardCount - 7) *
                          (EVManagerBe.CardCount - 8) *
                          (EVManagerBe.CardCount - 9) / 120;
        }
        AwardTypeCount.Clear();

        AwardEV = 0;
    }
}
