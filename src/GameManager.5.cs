/*
 * Applies random wear to the ship's modules and decides when the game ends. UpdateReliability
 * rolls once per call and, on a matching roll, draws a random loss capped by the difficulty
 * multiplier and a module's level, then passes it to that module. GameOverCheck tests fail
 * conditions in a fixed priority and calls ExitGame with the message for the first one that holds.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Each call damages at most one module, and most calls damage none.
    /// </summary>
    private void UpdateReliability()
    {
        // medium switch case statement to avoid large number of if-statements
        int hitModule = 1 + Random.Range(0, 90);
        switch(hitModule)
        {
            case 4:
                // The loss is drawn from 0 up to one less than difficultyMultiplier times (6 minus
                // level). For example, a multiplier of 2 and level 3 give Random.Range(0, 6), a
                // loss of 0 to 5, so higher levels shrink the ceiling.
                int lostValue1 = Random.Range(0, difficultyMultiplier * (6 - powerPlant1.mod.level));
                powerPlant1.mod.UpdateReliability(lostValue1);
                break;
            case 8: 
                int lostValue2 = Random.Range(0, difficultyMultiplier * (6 - powerPlant2.mod.level));
                powerPlant2.mod.UpdateReliability(lostValue2);
                break;
            case 12:
                int lostValue3 = Random.Range(0, difficultyMultiplier * (6 - powerdist.mod.level));
                powerdist.mod.UpdateReliability(lostValue3);
                break;
            case 16:
                // Battery wear is capped by the storage controller's level times its power, not by
                // the battery's own level. Likewise, the cryo chambers depend on life support and
                // the bio systems on the bio monitor.
                int lostValue4 = Random.Range(0, difficultyMultiplier * (6 - storageControl.mod.level * storageControl.mod.power));
                battery1.mod.UpdateReliability(lostValue4);
                break;
            case 20:
                int lostValue5 = Random.Range(0, difficultyMultiplier * (6 - storageControl.mod.level * storageControl.mod.power));
                battery2.mod.UpdateReliability(lostValue5);
                break;
            case 24:
                int lostValue6 = Random.Range(0, difficultyMultiplier * (6 - storageControl.mod.level * storageControl.mod.power));
                battery3.mod.UpdateReliability(lostValue6);
                break;
            case 28:
                int lostValue7 = Random.Range(0, difficultyMultiplier * (6 - storageControl.mod.level));
                storageControl.mod.UpdateReliability(lostValue7);
                break;
            case 32:
                int lostValue8 = Random.Range(0, difficultyMultiplier * (6 - bioMonitor.mod.level));
                bioMonitor.mod.UpdateReliability(lostValue8);
                break;
            case 36:
                if (missionDay > 10) // after 10 days
                {
                    // This roll lowers both the hull monitor's reliability and its module health
                    // by the same amount.
                    int lostValue9 = Random.Range(0, difficultyMultiplier * (6 - hullMonitor.mod.level));
                    hullMonitor.mod.UpdateReliability(lostValue9);
                    hullMonitor.UpdateModuleHealth(lostValue9);
                }
                break;
            case 40:
                if (missionDay > 10) // after 10 days
                {
                    int lostValue10 = Random.Range(0, difficultyMultiplier * (6 - hullMonitor.mod.level));
                    // Unlike the case above, this roll affects only health and leaves reliability
                    // unchanged.
                    hullMonitor.UpdateModuleHealth(lostValue10);
                }
                break;
            case 44:
                if (missionDay > 12) // after 12 days
                {
                    // The cryo chambers start to wear on staggered days: after day 12, 14 and 16
                    // respectively.
                    int lostValue11 = Random.Range(0, difficultyMultiplier * (6 - lifeSupport.mod.level * lifeSupport.mod.power));
                    cryoChamber1.mod.UpdateReliability(lostValue11);
                }
                break;
            case 48:
                if (missionDay > 14) // after 14 days
                {
                    int lostValue12 = Random.Range(0, difficultyMultiplier * (6 - lifeSupport.mod.level * lifeSupport.mod.power));
                    cryoChamber2.mod.UpdateReliability(lostValue12);
                }
                break;
            case 52:
                if (missionDay > 16) // after 16 days
                {
                    int lostValue13 = Random.Range(0, difficultyMultiplier * (6 - lifeSupport.mod.level * lifeSupport.mod.power));
                    cryoChamber3.mod.UpdateReliability(lostValue13);
                }
                break;
            case 56:
                int lostValue14 = Random.Range(0, difficultyMultiplier * (6 - lifeSupport.mod.level));
                lifeSupport.mod.UpdateReliability(lostValue14);
                break;
            case 60:
                int lostValue15 = Random.Range(0, difficultyMultiplier * (6 - bioMonitor.mod.level * bioMonitor.mod.power));
                plantation.mod.UpdateReliability(lostValue15);
                break;
            case 64:
                int lostValue16 = Random.Range(0, difficultyMultiplier * (6 - bioMonitor.mod.level * bioMonitor.mod.power));
                o2Generator.mod.UpdateReliability(lostValue16);
                break;
            case 68:
                int lostValue17 = Random.Range(0, difficultyMultiplier * (6 - bioMonitor.mod.level * bioMonitor.mod.power));
                co2Reclaimer.mod.UpdateReliability(lostValue17);
                break;
        }
    }

    /// <summary>
    /// The order of the checks sets which end message wins when several conditions hold at once.
    /// </summary>
    private void GameOverCheck()
    {
        // The flag stops later checks after the first match, so ExitGame runs at most once per
        // call.
        bool isOver = false;

        // Critical failures
        if (!isOver && cryoChamber1.mod.health <= 0f)
        {
            isOver = true;
            ExitGame(DescriptionScript.getMsgEndCryo(cryoChamber1.mod.name));
        }

        if (!isOver && cryoChamber2.mod.health <= 0f)
        {
            isOver = true;
            ExitGame(DescriptionScript.getMsgEndCryo(cryoChamber2.mod.name));
        }

        if (!isOver && cryoChamber3.mod.health <= 0f)
        {
            isOver = true;
            ExitGame(DescriptionScript.getMsgEndCryo(cryoChamber3.mod.name));
        }

        if (!isOver && electricity <= 0)
        {
            isOver = true;
            ExitGame(DescriptionScript.getMsgEndElectricity());
        }

        // The limits are 600 for oxygen and 1500 for carbon dioxide, in the same units as those
        // fields.
        if (!isOver && oxygen < 600)
        {
            isOver = true;
            ExitGame(DescriptionScript.getMsgEndOxygen());
        }

        if (!isOver && carbondioxide > 1500)
        {
            isOver = true;
            ExitGame(DescriptionScript.getMsgEndCarbondioxide());
        }

        // Victory is checked last, so a failure on day 44 still ends the game as a loss. Because
        // the test is for equality, the win triggers only when the check runs on exactly day 44.
        if (!isOver && missionDay == 44)
        {
            isOver = true;
            ExitGame(DescriptionScript.getMsgEndWon());
        }

    }
}
