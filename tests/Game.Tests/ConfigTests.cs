/*
 * Checks values derived from the shared config: level experience past the table, bet column
 * payouts, weighted random rewards and FavoEnergy thresholds.
 */
using System.Collections.Generic;
using Xunit;

[Collection("InProcess")]
public class ConfigTests
{
    [Fact]
    public void LevelsPastTheTableGrowByNeedExpAdd()
    {
        Levels levels = ConfigSettingModel.Instance.Levels;
        Level last = levels.Level[levels.Level.Count - 1];
        Assert.Equal(levels.Level[0].NeedExp, ConfigSettingModel.NextLevelExpNeed(levels.Level[0].Index));
        // Past the last level each level adds NeedExpAdd, so three past it needs last.NeedExp plus
        // three times that; with 1,000 and 200 that is 1,600.
        Assert.Equal(last.NeedExp + 3 * levels.NeedExpAdd, ConfigSettingModel.NextLevelExpNeed(last.Index + 3));
    }

    [Fact]
    public void BetColumnsPayTheWholeBet()
    {
        foreach (Mode one in ConfigSettingModel.ModesDefaultOrderByIndex())
        {
            for (int column = 1; column <= 4; column++)
            {
                Mode mode = ConfigSettingModel.ModeGetByBetBaseId(column, one.Id);
                Assert.Equal(one.Name, mode.Name);
                for (int i = 0; i < one.ModeBonuItem.Count; i++)
                {
                    // Column c pays c + 1 times the base amount, so 250 becomes 750 in column 2,
                    // except row 0 in column 4, which is fixed at 4000 and marked jackpot.
                    bool royalMax = i == 0 && column == 4;
                    Assert.Equal(royalMax ? 4000 : one.ModeBonuItem[i].Amount * (column + 1), mode.ModeBonuItem[i].Amount);
                    Assert.Equal(royalMax, mode.ModeBonuItem[i].IsJackpot);
                }
            }
        }
    }

    [Fact]
    public void RandomPicksSkipZeroWeights()
    {
        List<FavoRewardItem> items = ConfigSettingModel.Instance.FavoReward.FavoRewardItem;
        int[] props = new int[items.Count];
        for (int i = 0; i < items.Count; i++)
        {
            props[i] = items[i].Prop;
            // Only item 1 keeps a weight, so every draw must land on it.
            items[i].Prop = i == 1 ? 1 : 0;
        }
        try
        {
            for (int n = 0; n < 200; n++)
            {
                Assert.Same(items[1], ConfigSettingModel.FavoRewardRandomResult());
            }
        }
        finally
        {
            // The config is shared across tests, so the weights are put back whatever the outcome.
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Prop = props[i];
            }
        }
    }

    [Fact]
    public void FavoEnergyFollowsBetThresholds()
    {
        FavoEnergy energy = ConfigSettingModel.Instance.FavoEnergy;
        List<FavoEnergyAdd> adds = new List<FavoEnergyAdd>(energy.FavoEnergyAdd);
        adds.Sort((a, b) => a.Bet.CompareTo(b.Bet));
        // Below the lowest Bet nothing is added; just below the next the first Amount is added, at
        // it the second, and any huge bet is capped at MaxAddAmount.
        Assert.Equal(0, ConfigSettingModel.FavoEnergyGet(adds[0].Bet - 1));
        Assert.Equal(adds[0].Amount, ConfigSettingModel.FavoEnergyGet(adds[1].Bet - 1));
        Assert.Equal(adds[1].Amount, ConfigSettingModel.FavoEnergyGet(adds[1].Bet));
        Assert.Equal(energy.MaxAddAmount, ConfigSettingModel.FavoEnergyGet(long.MaxValue));
    }
}
