/*
 * Lists player statistics by StatType, reads each value from the game's managers and static
 * counters, and formats it for display with a unit chosen per stat. Callers walk indices from 0 to
 * GetNumStats() - 1, get a localized name from GetStatName, and get a display string from
 * GetStatValueString, which calls GetStat and then formats by unit. The unit patterns are
 * localized strings loaded once in the static constructor. The completion figure averages five
 * fractions of things owned or earned.
 */
using UnityEngine;
using System.Collections.Generic;

public class EKStats : MonoBehaviour {

    /// <summary>
    /// Declaration order fixes each stat's index. numStats stays last as the count, and the names
    /// form the "SN_" language keys, so renaming a stat needs a matching key.
    /// </summary>
    public enum StatType
    {
        level,
        strength,
        charisma,
        agility,
        totalPlayTime,
        totalGamesPlayed,
        totalJumpsAttempted,
        totalJumpsLanded,
        percentageJumpsLanded,
        totalCrashes,
        coinsCollected,
        coinsSpent,
        goalsCompleted,
        ringsFireJumpedThrough, //ring of fire challenges
        ringsFireKnockedOver,   //ring of fire challenges
        loopTheLoops,   //loop trick completions
        forwardFlips,   //stunts                        
        backwardFlips,  //stunts
        mostFlipsInOneSuccessfulJump,
        totalDistanceTravelledAfterCrashing,
        furthestDistanceTravelledAfterCrashing,
        longestSuccessfulJump,
        totalDistanceJumped,
        longest250ccScramblerJump,
        longest650ccDeluxeJump,
        longest750ccSpecialJump,
        longestStratocycleJump,
        totalCarsJumped,
        totalBusesJumped,
        totalTrucksJumped,
        longestWheelie,
        totalTimeWheelied,
        longestAirtime,
        totalAirtime,
        greatestHeightReached,
        biggestFallSurvived,
        bronzeTrophies,   //trophies
        silverTrophies,
        goldTrophies,
        personalBestsBeaten,
        vehiclesOwned,
        outfitsOwned,
        helmetsCollected, // helmets owned
        gameCompletePercentage,
        numStats
    }

    enum Units
    {
        Number,     // No specific formatting
        Distance,   // Feet, '
        Duration,   // Minutes, hours, seconds
        Percentage, // Percent %
        Stars,      // /10 stars
        
    }

    /// <summary>
    /// Localized format patterns, each passed to string.Format with the value as its one argument.
    /// </summary>
    static string hours;
    static string minutes;
    static string seconds;
    static string feet;
    static string miles;

    // Records of which stats are measured in which units (defaults to number)
    static Dictionary<StatType, Units> statUnits = new Dictionary<StatType, Units>
    {
        {StatType.strength, Units.Stars},
        {StatType.charisma, Units.Stars},
        {StatType.agility, Units.Stars},
        {StatType.totalPlayTime, Units.Duration},
        {StatType.percentageJumpsLanded, Units.Percentage},
        {StatType.totalDistanceTravelledAfterCrashing, Units.Distance},
        {StatType.furthestDistanceTravelledAfterCrashing, Units.Distance},
        {StatType.longestSuccessfulJump, Units.Distance},
        {StatType.totalDistanceJumped, Units.Distance},
        {StatType.longest250ccScramblerJump, Units.Distance},
        {StatType.longest650ccDeluxeJump, Units.Distance},
        {StatType.longest750ccSpecialJump, Units.Distance},
        {StatType.longestStratocycleJump, Units.Distance},
        {StatType.longestWheelie, Units.Duration},
        {StatType.totalTimeWheelied, Units.Duration},
        {StatType.longestAirtime, Units.Duration},
        {StatType.totalAirtime, Units.Duration},
        {StatType.greatestHeightReached, Units.Distance},
        {StatType.biggestFallSurvived, Units.Distance},
        {StatType.gameCompletePercentage, Units.Percentage}
    };

    // Returns the number of stats that we're recording
    public static int GetNumStats()
    {
        // numStats follows the 44 real stats, so its value is 44.
        return (int)StatType.numStats;
    }

    // For finding the display name of each stat
    public static string GetStatName(int index)
    {
        StatType statType = (StatType)index;
        // Builds keys such as "SN_totalCrashes". An index outside the enum turns into its number,
        // for example "SN_99".
        return Language.Get("SN_" + statType.ToString());
    }

    /// <summary>
    /// Runs once before first use, so the patterns stay in whatever language is active at that
    /// moment.
    /// </summary>
    static EKStats()
    {
        hours = Language.Get("FormatHours");
        minutes = Language.Get("FormatMinutes");
        seconds = Language.Get("FormatSeconds");
        feet = Language.Get("FormatFeet");
        miles = Language.Get("FormatMiles");
    }

    // Gets the given stat value, formatted to a string
    public static string GetStatValueString(int index)
    {
        StatType statType = (StatType)index;
        float val = GetStat(statType);

        Units unit = Units.Number; // Default if not in the dictionary

        // On a miss TryGetValue writes default(Units), which is Number as the first enumerator.
        statUnits.TryGetValue(statType, out unit);
        switch (unit)
        {
            case Units.Distance:
                // Values under 5280 feet are shown in feet; 7920 is passed to the miles pattern as
                // 1.5.
                if(val < 5280)
                    return string.Format(feet, val);
                return string.Format(miles, val / 5280f);
            case Units.Duration:
                // Under 240 seconds the value is shown in seconds, below an hour in minutes (300
                // is 5), and otherwise in hours (5400 is 1.5).
                if (val < 240)
                    return string.Format(seconds, val);

                if (val < 3600) // 60x60
                    return string.Format(minutes, val / 60f);

                return string.Format(hours, val / 3600f);

            case Units.Percentage:
                // P1 multiplies by 100, so the fractions from percentageJumpsLanded and the
                // completion figure show as, for example, 0.756 to 75.6 %.
                return string.Format("{0:P1}", val);
            case Units.Stars:
                // N0 rounds to a whole number, so 7.6 shows as 8/10.
                return string.Format("{0:N0}/10", val);
            default: // Unknown unit type or unspecified
                return string.Format("{0:N0}", val);
        }
    }

    // Gets the given stat, as a numerical value
    public static float GetStat(StatType statType)
    {
        switch (statType)
        {
            case StatType.level:
                return FEInfoBar.GetLevel();

            case StatType.strength:
                return EKProfileMgr.GetStat(EKProfileStats.Strength).CurValue;
            case StatType.charisma:
                return EKProfileMgr.GetStat(EKProfileStats.Carisma).CurValue;
            case StatType.agility:
                return EKProfileMgr.GetStat(EKProfileStats.Agility).CurValue;

            case StatType.totalPlayTime:
                return EKGameState.PlayTime;
            case StatType.totalGamesPlayed:
                return EKGameState.GamesPlayed;

            case StatType.totalJumpsAttempted:
                return EKGameState.JumpsAttempted;
            case StatType.totalJumpsLanded:
                return EKGameState.SuccessfulJumps;
            case StatType.percentageJumpsLanded:
                // With no attempts the ratio is reported as 0 instead of dividing by zero.
                if (EKGameState.JumpsAttempted > 0)
                    return (float)EKGameState.SuccessfulJumps / (float)EKGameState.JumpsAttempted;
                return 0;
            case StatType.totalCrashes:
                return EKGameState.TotalCrashes;
            case StatType.coinsCollected:
                // Both coin stats read the same currency record: Received gives the total
                // collected and Spent the total spent.
                Currency coins = CurrencyManager.GetCurrency(Currencies.Coins);
                return coins.Received;
            case StatType.coinsSpent:
                Currency spentCoins = CurrencyManager.GetCurrency(Currencies.Coins);
                return spentCoins.Spent;
            case StatType.goalsCompleted:
                return UtilsMonoSceneSingleton<ChallengeMgr>.Instance.GetTotalChallangesCompleted();
            case StatType.ringsFireJumpedThrough:
                return LevelRingOfFire.RingsOfFireJumpedThrough;
            case StatType.ringsFireKnockedOver:
                return LevelRingOfFire.RingsOfFireKnockedOver;
            case StatType.loopTheLoops:
            
                return LevelLoopTheLoopTrigger.LoopTheLoopsCompleted;
            case StatType.forwardFlips:
                return EKEvelStateAndScoring.ForwardFlips;
            case StatType.backwardFlips:
                return EKEvelStateAndScoring.BackwardFlips;
            case StatType.mostFlipsInOneSuccessfulJump:
                return EKEvelStateAndScoring.MostFlipsInOneSuccessfulJump;
            case StatType.totalDistanceTravelledAfterCrashing:
                return EKEvelStateAndScoring.TotalCrashedDistance;
            case StatType.furthestDistanceTravelledAfterCrashing:
                return EKEvelStateAndScoring.LongestCrashedDistance;
            case StatType.longestSuccessfulJump:
                return EKEvelStateAndScoring.LongestSuccessfulJump;
            case StatType.totalDistanceJumped:
                return EKEvelStateAndScoring.TotalDistanceJumped;
            // Bike classes are told apart by numericID % 10: remainder 0 here, 1 for 650cc and 2
            // for 750cc. Each stat is the largest LongestSuccessfulJump among matching bikes, or 0
            // if none match; for example, ID 21 counts toward 650cc.
            case StatType.longest250ccScramblerJump:

                float longest = 0;
                for (int i = 0; i < UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes.Count; ++i)
                {
                    EKBikeDef bike = UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes[i];
                    if (bike != null && bike.numericID % 10 == 0)
                        longest = Mathf.Max(longest, bike.LongestSuccessfulJump);
                }
                return longest;
            case StatType.longest650ccDeluxeJump:
                float longest650 = 0;
                for (int i = 0; i < UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes.Count; ++i)
                {
                    EKBikeDef bike = UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes[i];
                    if (bike != null && bike.numericID % 10 == 1)
                        longest650 = Mathf.Max(longest650, bike.LongestSuccessfulJump);
                }
                return longest650;
            case StatType.longest750ccSpecialJump:
                float longest750 = 0;
                for (int i = 0; i < UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes.Count; ++i)
                {
                    EKBikeDef bike = UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes[i];
                    if (bike != null && bike.numericID%10 == 2)
                        longest750 = Mathf.Max(longest750, bike.LongestSuccessfulJump);
                }
                return longest750;
            case StatType.longestStratocycleJump:
                // The Stratocycle figure comes from the single bike with ID 3, not from the
                // remainder rule.
                EKBikeDef bikeDef = EKBikeMgr.GetBikeByID(3);
                return bikeDef.LongestSuccessfulJump;
            case StatType.totalCarsJumped:
                return LevelDef.GetObstaclesJumped(JumpObstacles.JumpObstacleType.cars);
            case StatType.totalBusesJumped:
                return LevelDef.GetObstaclesJumped(JumpObstacles.JumpObstacleType.buses);
            case StatType.totalTrucksJumped:
                return LevelDef.GetObstaclesJumped(JumpObstacles.JumpObstacleType.trucks);
            case StatType.longestWheelie:
                return EKEvelStateAndScoring.LongestSuccessfulWheelie;
            case StatType.totalTimeWheelied:
                return EKEvelStateAndScoring.TotalWheelieTime;
            case StatType.longestAirtime:
                return EKEvelStateAndScoring.LongestAirTime;
            case StatType.totalAirtime:
                return EKEvelStateAndScoring.TotalAirTime;
            case StatType.greatestHeightReached:
                return EKEvelStateAndScoring.GreatestHeightReached;
            case StatType.biggestFallSurvived:
                return EKEvelStateAndScoring.BiggestFallSurvived;

            // Each trophy stat counts levels holding that trophy type.
            case StatType.bronzeTrophies:
                return UtilsMonoSceneSingleton<LevelMgr>.Instance.GetNumTrophiesOfType(LevelDef.Trophies.Bronze);
            case StatType.silverTrophies:
                return UtilsMonoSceneSingleton<LevelMgr>.Instance.GetNumTrophiesOfType(LevelDef.Trophies.Silver);
            case StatType.goldTrophies:
                return UtilsMonoSceneSingleton<LevelMgr>.Instance.GetNumTrophiesOfType(LevelDef.Trophies.Gold);
            case StatType.personalBestsBeaten:
                return LevelMgr.PBsBeat;
            case StatType.vehiclesOwned:
                return UtilsMonoSceneSingleton<EKBikeMgr>.Instance.GetNumBikesOwned();
            case StatType.outfitsOwned:
                return UtilsMonoSceneSingleton<EKOutfitMgr>.Instance.GetNumOutfitsOwned();
            case StatType.helmetsCollected:
                return UtilsMonoSceneSingleton<EKHelmetMgr>.Instance.GetNumHelmetsOwned();
            case StatType.gameCompletePercentage:
                return GetGamePercentageComplete();

            default:
                return 0f;
        }
    }

    /// <summary>
    /// Average of five fractions: helmets owned, trophy score, outfits owned, bikes owned, and
    /// level over 30. For example, 0.5, 0.4, 0.2 and 0.3 with level 15 (0.5) sum to 1.9, and 1.9 /
    /// 5 gives 0.38, shown as 38.0 %.
    /// </summary>
    static float GetGamePercentageComplete()
    {
        float totalVariablePercentage = (float)UtilsMonoSceneSingleton<EKHelmetMgr>.Instance.GetNumHelmetsOwned() / (float)UtilsMonoSceneSingleton<EKHelmetMgr>.Instance.helmets.Count;
        totalVariablePercentage += GetTrophyComplete();
        totalVariablePercentage += (float)UtilsMonoSceneSingleton<EKOutfitMgr>.Instance.GetNumOutfitsOwned() / (float)UtilsMonoSceneSingleton<EKOutfitMgr>.Instance.outfits.Count;
        totalVariablePercentage += (float)UtilsMonoSceneSingleton<EKBikeMgr>.Instance.GetNumBikesOwned() / (float)UtilsMonoSceneSingleton<EKBikeMgr>.Instance.bikes.Count;
        totalVariablePercentage += FEInfoBar.GetLevel() / 30f;
        totalVariablePercentage /= 5; //five things to collect.
        return totalVariablePercentage;
    }

    /// <summary>
    /// Each level is worth up to 3 points: bronze 1, silver 2, gold 3 and anything else 0. For
    /// example, ten levels with 2 gold, 3 silver and 1 bronze score 13 of 30, about 0.433.
    /// </summary>
    static float GetTrophyComplete()
    {
        float trophyCount = 0;
        float totalPossibleTrophies = UtilsMonoSceneSingleton<LevelMgr>.Instance.Levels.Count * 3f;

        for (int i = 0; i < UtilsMonoSceneSingleton<LevelMgr>.Instance.Levels.Count; ++i)
        {
            switch (UtilsMonoSceneSingleton<LevelMgr>.Instance.Levels[i].BestTrophy)
            {
                case LevelDef.Trophies.Bronze:
                    trophyCount += 1;
                    break;
                case LevelDef.Trophies.Silver:
                    trophyCount += 2;
                    break;
                case LevelDef.Trophies.Gold:
                    trophyCount += 3;
                    break;
            }
            
        }
        
        return trophyCount / totalPossibleTrophies;
    }
}
