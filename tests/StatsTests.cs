/*
 * Tests the stats screen by putting values straight into the game's static state and manager
 * lists, then checking the text EKStats formats for each stat. The Own helper fills the helmet,
 * outfit and bike managers that the owned-item and completion stats count. Number formatting rests
 * on the invariant culture that TestScene sets up. Each test puts the statics it changed back to
 * zero at its end.
 */
using UnityEngine;
using Xunit;

public class StatsTests : TestScene
{
    /// <summary>
    /// Casts the enum to the integer index that EKStats takes, so a stat can be read by name.
    /// </summary>
    static string Value(EKStats.StatType stat)
    {
        return EKStats.GetStatValueString((int)stat);
    }

    /// <summary>
    /// Adds ofHelmets helmets, of which the first helmets are owned, does the same for outfits,
    /// then appends the bikes. For example, Own(1, 2, 1, 4) leaves one of two helmets and one of
    /// four outfits owned. It adds to the existing lists, so any items already there are counted
    /// too.
    /// </summary>
    static void Own(int helmets, int ofHelmets, int outfits, int ofOutfits, params EKBikeDef[] bikes)
    {
        for (int i = 0; i < ofHelmets; i++)
            UtilsMonoSceneSingleton<EKHelmetMgr>.Instance.helmets.Add(new EKHelmetDef { owned = i < helmets });
        for (int i = 0; i < ofOutfits; i++)
            UtilsMonoSceneSingleton<EKOutfitMgr>.Instance.outfits.Add(new EKOutfitDef { owned = i < outfits });
        UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes.AddRange(bikes);
    }

    [Fact]
    public void StatsListShowsEveryNameAndValue()
    {
        FEInfoBar.level = 12;
        EKProfileMgr.GetStat(EKProfileStats.Agility).CurValue = 6.6f;
        CurrencyManager.GetCurrency(Currencies.Coins).Received = 1500;
        Own(1, 1, 1, 1, new EKBikeDef { numericID = 3, owned = true, LongestSuccessfulJump = 90 });

        // Walks every index below GetNumStats, so a stat that lacks a resolved name or a value
        // fails here.
        for (int i = 0; i < EKStats.GetNumStats(); i++)
        {
            Assert.DoesNotContain("SN_", EKStats.GetStatName(i));
            Assert.NotEmpty(EKStats.GetStatValueString(i));
        }
        Assert.Equal("Level", EKStats.GetStatName((int)EKStats.StatType.level));
        Assert.Equal("12", Value(EKStats.StatType.level));
        // An agility of 6.6 is expected to round to 7 out of 10.
        Assert.Equal("7/10", Value(EKStats.StatType.agility));
        Assert.Equal("1,500", Value(EKStats.StatType.coinsCollected));
        Assert.Equal("90 ft", Value(EKStats.StatType.longestStratocycleJump));
        Assert.Equal("1", Value(EKStats.StatType.vehiclesOwned));
        // Puts these statics back to zero so later tests start from zero.
        FEInfoBar.level = CurrencyManager.GetCurrency(Currencies.Coins).Received = 0;
    }

    [Fact]
    public void DistancesAndDurationsPickTheirUnit()
    {
        // 5279 ft is one short of a mile of 5280 ft, so it stays in feet. 7920 ft is 1.5 miles and
        // shows two decimals.
        EKEvelStateAndScoring.GreatestHeightReached = 5279;
        Assert.Equal("5,279 ft", Value(EKStats.StatType.greatestHeightReached));
        EKEvelStateAndScoring.GreatestHeightReached = 7920;
        Assert.Equal("1.50 miles", Value(EKStats.StatType.greatestHeightReached));
        // 239 seconds stays in seconds, 240 switches to minutes (4.0), and 5400 seconds reads as
        // 1.5 hours.
        EKEvelStateAndScoring.TotalAirTime = 239;
        Assert.Equal("239.0 seconds", Value(EKStats.StatType.totalAirtime));
        EKEvelStateAndScoring.TotalAirTime = 240;
        Assert.Equal("4.0 minutes", Value(EKStats.StatType.totalAirtime));
        EKEvelStateAndScoring.TotalAirTime = 5400;
        Assert.Equal("1.5 hours", Value(EKStats.StatType.totalAirtime));
        EKEvelStateAndScoring.GreatestHeightReached = EKEvelStateAndScoring.TotalAirTime = 0;
    }

    [Fact]
    public void JumpsLandedIsAPercentageAndZeroWithNoAttempts()
    {
        EKGameState.JumpsAttempted = 0;
        EKGameState.SuccessfulJumps = 0;
        // With no attempts the result is expected as 0.0 % rather than a failed division. Two
        // landings out of eight attempts give 25.0 %.
        Assert.Equal("0.0 %", Value(EKStats.StatType.percentageJumpsLanded));
        EKGameState.JumpsAttempted = 8;
        EKGameState.SuccessfulJumps = 2;
        Assert.Equal("25.0 %", Value(EKStats.StatType.percentageJumpsLanded));
        EKGameState.JumpsAttempted = EKGameState.SuccessfulJumps = 0;
    }

    [Fact]
    public void LongestJumpIsTakenPerBikeGroup()
    {
        // IDs 0 and 10 fall in one group, whose longest jump is 300. Bike 3's jump of 999 must not
        // show up in any of the three groups checked.
        Own(0, 0, 0, 0,
            new EKBikeDef { numericID = 0, LongestSuccessfulJump = 100 },
            new EKBikeDef { numericID = 10, LongestSuccessfulJump = 300 },
            new EKBikeDef { numericID = 1, LongestSuccessfulJump = 200 },
            new EKBikeDef { numericID = 12, LongestSuccessfulJump = 50 },
            new EKBikeDef { numericID = 3, LongestSuccessfulJump = 999 });
        Assert.Equal("300 ft", Value(EKStats.StatType.longest250ccScramblerJump));
        Assert.Equal("200 ft", Value(EKStats.StatType.longest650ccDeluxeJump));
        Assert.Equal("50 ft", Value(EKStats.StatType.longest750ccSpecialJump));
    }

    [Fact]
    public void GameCompletionIsTheMeanOfFiveFractions()
    {
        foreach (LevelDef.Trophies trophy in new[] { LevelDef.Trophies.Bronze, LevelDef.Trophies.Gold, LevelDef.Trophies.None })
            UtilsMonoSceneSingleton<LevelMgr>.Instance.Levels.Add(new LevelDef { BestTrophy = trophy });
        Own(1, 2, 1, 4, new EKBikeDef { owned = true }, new EKBikeDef());
        FEInfoBar.level = 15;
        // Of the three levels, only the one whose best trophy is Gold counts here.
        Assert.Equal("1", Value(EKStats.StatType.goldTrophies));
        // Helmets 1/2, trophies (1 + 3) / 9, outfits 1/4, bikes 1/2, level 15/30: 2.1944 / 5.
        Assert.Equal("43.9 %", Value(EKStats.StatType.gameCompletePercentage));
        FEInfoBar.level = 0;
    }
}
