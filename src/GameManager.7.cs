/*
 * Runs the station's resource simulation and its message and story flow. Battery charge moves
 * through a chain of three batteries, and any surplus or deficit is passed to the next battery
 * that is powered. Per-tick update methods change oxygen, CO2, food, water and hydrogen from
 * module power and slider multipliers, and two of them switch the fuel cells off at their limits.
 * UpdateResources recomputes memory, points and net electricity, and other methods read those
 * results. Message boxes hide and later restore the detail window, set storyOpenned to pause the
 * story counter, and end the game by loading scene 0 once gameOver is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// The amount is added to stored charge, so callers pass a negative value to draw power. If
	/// battery1 goes below zero, the negative remainder is passed to battery2 and battery1 is set
	/// to 0. For example, stored 30 and minus -50 gives -20, so battery2 receives -20. If battery1
	/// is unpowered, the whole amount goes straight to battery2.
	/// </summary>
	void RemoveFromBattery1(int minus)
	{
		if (battery1.mod.power == 1) 
		{
			battery1.mod.stored = battery1.mod.stored + minus;
			
			if (battery1.mod.stored < 0) 
			{
				RemoveFromBattery2(battery1.mod.stored);
				battery1.mod.stored = 0;
			}
		} 
		else 
		{
			RemoveFromBattery2(minus);
		}
	}
	
	/// <summary>
	/// This is the middle link of the drain chain and follows the same rule as battery1. Any
	/// negative remainder, or the whole amount when battery2 is unpowered, moves on to battery3.
	/// </summary>
	void RemoveFromBattery2(int minus)
	{
		if (battery2.mod.power == 1) 
		{
			battery2.mod.stored = battery2.mod.stored + minus;
			
			if (battery2.mod.stored < 0) 
			{
				RemoveFromBattery3(battery2.mod.stored);
				battery2.mod.stored = 0;
			}
		} 
		else 
		{
			RemoveFromBattery3(minus);
		}
	}
	
	/// <summary>
	/// This is the last link of the chain, so there is no further battery to take a remainder. A
	/// deficit beyond battery3's charge is dropped once the battery is clamped to 0. When battery3
	/// is unpowered, the amount is not applied at all.
	/// </summary>
	void RemoveFromBattery3(int minus)
	{
		//take out electricity from battery, if dept add back to battery 0
		
		if (battery3.mod.power == 1) 
		{
			battery3.mod.stored = battery3.mod.stored + minus;
			if (battery3.mod.stored < 0) 
			{
				battery3.mod.stored = 0;
			}
		}
	}
	
	/// <summary>
	/// Charging fills battery3 first, the reverse of the drain order. The cap is capacity[level -
	/// 1], so level must be at least 1. For example, capacity 100, stored 90 and add 30 gives 120,
	/// which passes 20 on to battery2 and sets battery3 to 100.
	/// </summary>
	void AddToBattery3(int add)
	{
		if (battery3.mod.power == 1) 
		{
			battery3.mod.stored = battery3.mod.stored + add;
			if (battery3.mod.stored > battery3.mod.capacity[battery3.mod.level - 1])
			{
				AddToBattery2(battery3.mod.stored - battery3.mod.capacity[battery3.mod.level - 1]);
				battery3.mod.stored = battery3.mod.capacity[battery3.mod.level - 1];
			}
		} 
		else 
		{
			AddToBattery2(add);
		}
	}
	
	/// <summary>
	/// Charge that overflows battery2's level capacity, or the whole amount when battery2 is
	/// unpowered, is passed on to battery1.
	/// </summary>
	void AddToBattery2(int add)
	{
		if (battery2.mod.power == 1) 
		{
			battery2.mod.stored = battery2.mod.stored + add;
			if (battery2.mod.stored > battery2.mod.capacity[battery2.mod.level - 1])
			{
				AddToBattery1(battery2.mod.stored - battery2.mod.capacity[battery2.mod.level - 1]);
				battery2.mod.stored = battery2.mod.capacity[battery2.mod.level - 1];
			}
		} 
		else 
		{
			AddToBattery1(add);
		}
	}
	
	/// <summary>
	/// This is the end of the charge chain. Overflow is discarded, and nothing is stored when
	/// battery1 is unpowered.
	/// </summary>
	void AddToBattery1(int add)
	{
		if (battery1.mod.power == 1) 
		{
			battery1.mod.stored = battery1.mod.stored + add;
			if (battery1.mod.stored > battery1.mod.capacity[battery1.mod.level - 1]) 
			{																			
				battery1.mod.stored = battery1.mod.capacity[battery1.mod.level - 1];  	//too much, cap it at max
			}
		}
	}
	
	/// <summary>
	/// The O2 generator and plantation each add 4 * bioScale scaled by power * multiplier / 100.
	/// Each active fuel cell takes bioScale, and a constant bioScale is always consumed. For
	/// example, with bioScale 1, the generator at multiplier 100 and nothing else on, the change is
	/// 4 - 1 = 3.
	/// </summary>
	void UpdateOxygen()
	{
		oxygenDiff = (4 * bioScale * ((float)o2Generator.mod.power * (float)o2Generator.multiplier / 100)) +
						(4 * bioScale * ((float)plantation.mod.power * (float)plantation.multiplier / 100)) -
						(1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell1)) -
						(1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell2)) -
						(1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell3)) -
						(1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell4)) -
						(1 * bioScale);
		
		// Hull damage takes another 4 * bioScale, so the example above becomes -1.
		if (hullDamageExist)
		{
			oxygenDiff = oxygenDiff - (4 * bioScale);
		}
		
		if (oxygenDiff > 0)
		{
			// Gains are applied only while oxygen is below 2100. The last gain can therefore push
			// it a little past 2100, and losses are never floored here.
			if (oxygen < 2100)
			{
				oxygen = oxygen + oxygenDiff;
			}
		}
		else
		{
			oxygen = oxygen + oxygenDiff;
		}
	}
	
	void UpdateCarbonDioxide()
	{
		// A constant bioScale of CO2 is produced. The plantation and reclaimer each remove up to 4
		// * bioScale, depending on their multiplier.
		carbonDiff = (1 * bioScale) -
						((4 * bioScale) * ((float)plantation.mod.power * (float)plantation.multiplier / 100)) -
						((4 * bioScale) * ((float)co2Reclaimer.mod.power * (float)co2Reclaimer.multiplier / 100));
		
		if (carbonDiff < 0)
		{
			// A reduction applies only while some CO2 is present, and the result is clamped at 0.
			// An increase is always applied.
			if (carbondioxide > 0)
			{
				carbondioxide = carbondioxide + carbonDiff;
				if (carbondioxide < 0)
				{
					carbondioxide = 0;
				}
			}
		}
		else
		{
			carbondioxide = carbondioxide + carbonDiff;
		}
	}
	
	void UpdateFood()
	{
		
		// Only the plantation produces food, against a constant bioScale consumed. The store is
		// kept within 0..10000.
		foodDiff = (4 * bioScale * ((float)plantation.mod.power * (float)plantation.multiplier / 100)) - (1 * bioScale);
		
		if (foodDiff > 0)
		{
			food = food + foodDiff;
			if (food > 10000)
			{
				food = 10000;
			}
		}
		else
		{
			food = food + foodDiff;
			if (food < 0)
			{
				food = 0;
			}
		}
	}
	
	void UpdateWater()
	{
		// Fuel cells and the CO2 reclaimer add water. The O2 generator, the plantation and a flat
		// 4 per call use it up; unlike the other terms, the flat 4 is not scaled by bioScale.
		waterDiff = (1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell1)) +
					(1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell2)) +
					(1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell3)) +
					(1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell4)) +
					((4 * bioScale) * ((float)co2Reclaimer.mod.power * (float)co2Reclaimer.multiplier / 100)) -
					((4 * bioScale) * ((float)o2Generator.mod.power * (float)o2Generator.multiplier / 100)) -
					4 -
					(bioScale * ((float)plantation.mod.power * (float)plantation.multiplier / 100));
		
		water = water + waterDiff;
		
		// When water reaches the 10000 cap, all four fuel cells are switched off. UpdateResources
		// then recomputes electricity, because cell output is part of the generation sum.
		if (water > 10000)
		{
			water = 10000;
			fuelCellMonitor.cell1 = 0;
			fuelCellMonitor.cell2 = 0;
			fuelCellMonitor.cell3 = 0;
			fuelCellMonitor.cell4 = 0;
			UpdateResources();
		}
		else
		{
			if (water < 0)
			{
				water = 0;
			}
		}
	}

    public void UpdateHydrogen()
    {
		// The O2 generator makes hydrogen at 8 * bioScale at full multiplier, while the reclaimer
		// and each active fuel cell use it up. The value is kept within 0..10000.
		hydrogenDiff = (8 * bioScale * ((float)o2Generator.mod.power * (float)o2Generator.multiplier / 100)) -
					   (4 * bioScale * ((float)co2Reclaimer.mod.power * (float)co2Reclaimer.multiplier / 100)) -
					   (1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell1)) -
					   (1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell2)) -
					   (1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell3)) -
					   (1 * bioScale * (fuelCellMonitor.mod.power * fuelCellMonitor.cell4));

		hydrogen = hydrogen + hydrogenDiff;

		if (hydrogen > 10000)
		{
			hydrogen = 10000;
		}
		else
		{
			// When hydrogen runs out, the fuel cells are switched off and resources are
			// recomputed, the same as when water overflows.
			if (hydrogen < 0)
			{
				hydrogen = 0;
				fuelCellMonitor.cell1 = 0;
				fuelCellMonitor.cell2 = 0;
				fuelCellMonitor.cell3 = 0;
				fuelCellMonitor.cell4 = 0;
				UpdateResources();
			}
		}
    }

	public void UpdateLog(string txt)
	{
        // A single space is logged without the warning sound, so a blank line can be pushed in
        // quietly.
        if (txt != " ")
        {
            SoundManager.instance.PlaySound("warning_log");
        }

		// The four messages are shifted down by one, newest first, so the oldest message
		// (txtLogMsg3) drops out.
		txtLogMsg3 = txtLogMsg2;
		txtLogMsg2 = txtLogMsg1;
		txtLogMsg1 = txtLogMsg0;
		txtLogMsg0 = txt;
		
		txtLog.text = txtLogMsg0 + "\n" + txtLogMsg1 + "\n" + txtLogMsg2 + "\n" + txtLogMsg3;
		
		// The low-reliability popup and its sound play only the first time a message containing
		// "Reliability" arrives. Later ones just go into the log until notifyLowReliability is
		// cleared elsewhere.
		if (txt.Contains("Reliability"))
		{
			if (!notifyLowReliability)
			{
				notifyLowReliability = true;
                SoundManager.instance.PlaySound("warning_reliability");
				ShowMessageBox(txt + ". If a system's reliability reaches 0%, it will break down. To restore reliability to 100%; execute a maintenance check, shutdown/restart or upgrade the system.", "OK");
			}
		}
	}

	void ChangeO2GeneratorOutput()
	{
		// The slider value is scaled by 100 and truncated, for example 0.756 becomes 75.
		// UpdateResources is then called so memory and electricity reflect the new output.
		o2Generator.multiplier = ((int)(pnlDetailO2GeneratorSlider.value * 100));
		UpdateResources();
	}

	void ChangeCO2ReclaimerOutput()
	{
		co2Reclaimer.multiplier = ((int)(pnlDetailCO2ReclaimerSlider.value * 100));
		UpdateResources();
	}

	void ChangePlantationOutput()
	{
		plantation.multiplier = ((int)(pnlDetailPlantationSlider.value * 100));
		UpdateResources();
	}
	
	void InitResources()
	{
		// Electricity starts as the total stored in all three batteries, whether or not each one
		// is powered, and then the generation figures are recomputed.
		int tempBat;
		tempBat = battery1.mod.stored + battery2.mod.stored + battery3.mod.stored;
		UpdateElectricity(tempBat);
		UpdateResources();
	}
	
	public float GetMemory()
	{
		return memory;
	}

	//UPDATE
	public void UpdateElectricity(int newEle)
	{
		electricity = newEle;
	}
	
	/// <summary>
	/// Only stores the values computed by UpdateResources; memory is the figure
	/// CheckResourceAvailibility tests against 99.
	/// </summary>
	public void UpdateResourceGen(float valueMemory, float valuePointGen, int valueElectricityGen)
	{
		memory = valueMemory;
		pointGen = valuePointGen;
		electricityGen = valueElectricityGen;
	}
	
	//CHECK, PUBLIC
	public bool CheckResourceAvailibility(float valueMemory, float valuePoint, int valueComponent, int valueElectricity)
	{
		// Every check runs even after one fails, so returnMessage lists every resource that is
		// short. Nothing is committed unless all the checks pass.
		bool returnCheck = true;
		returnMessage = string.Empty;
		
		// Memory is the one resource checked against an upper limit: the result must stay at or
		// below 99. The other resources must not go below 0.
		float memChange = memory + valueMemory;
		if (memChange > 99)
		{
			returnCheck = false;
			returnMessage = returnMessage + DescriptionScript.getMsgNotEnoughMemory();
		}
		
		float pointChange = point + valuePoint;
		if (pointChange < 0)
		{
			returnCheck = false;
			returnMessage = returnMessage + DescriptionScript.getMsgNotEnougPoint();
		}
		
		int componentChange = component + valueComponent;
		if (componentChange < 0)
		{
			returnCheck = false;
			returnMessage = returnMessage + DescriptionScript.getMsgNotEnougComponent();
		}

		float elecChange = electricity + valueElectricity;
		if (elecChange < 0)
		{
			returnCheck = false;
			returnMessage = returnMessage + DescriptionScript.getMsgNotEnougElectricity();
		}

		if (returnCheck)
		{
			// Memory is committed through UpdateAnnMemory, which also runs UpdateResources, so
			// memory is recomputed before points, components and electricity are applied.
			instance.UpdateAnnMemory(valueMemory);
			point = point + valuePoint;
			component = component + valueComponent;
			electricity = electricity + valueElectricity;
		}
		else
		{
			ShowMessageBox(returnMessage, "OK");
			SoundManager.instance.PlaySound("warning_negative");
			SoundManager.instance.PlaySound("warning_resource");
		}
		
		return returnCheck;
	}

	/// <summary>
	/// Undoes a successful CheckResourceAvailibility by subtracting the same four arguments.
	/// Callers must pass the same values they used there.
	/// </summary>
	public void RestoreResources(float valueMemory, float valuePoint, int valueComponent, int valueElectricity)
	{
		instance.UpdateAnnMemory(-valueMemory);
		// Memory will be refelcted in UI automatically. Instance.UpdateResources() is not used because this call is wrong when calling from detail script and execpt memory does not get updated correct.
		point = point - valuePoint;
		component = component - valueComponent;
		electricity = electricity - valueElectricity;
	}
	
	public void UpdateAnnMemory(float newMem)
	{
		// totalMemory is ann's base memory. UpdateResources adds the memory use of each powered
		// module to it.
		ann.mod.totalMemory = ann.mod.totalMemory + newMem;
		UpdateResources();
	}

	public void UpdateResources() 
	{
		// Memory is the ann total plus, for each powered module, the memory its current level
		// uses. The three slider modules also add power * multiplier / 100, so a multiplier of 100
		// adds 1 more.
		float memTemp = ann.mod.totalMemory +
		                (powerPlant1.mod.conspMemory[powerPlant1.mod.level-1] * powerPlant1.mod.power) +
		                (powerPlant2.mod.conspMemory[powerPlant2.mod.level-1] * powerPlant2.mod.power) +
		                (powerdist.mod.conspMemory[powerdist.mod.level-1] * powerdist.mod.power) +
		                (battery1.mod.conspMemory[battery1.mod.level-1] * battery1.mod.power) +
		                (battery2.mod.conspMemory[battery2.mod.level-1] * battery2.mod.power) +
		                (battery3.mod.conspMemory[battery3.mod.level-1] * battery3.mod.power) +
		                (storageControl.mod.conspMemory[storageControl.mod.level-1] * storageControl.mod.power) +
            			(bioMonitor.mod.conspMemory[bioMonitor.mod.level-1] * bioMonitor.mod.power) +
                		(hullMonitor.mod.conspMemory[hullMonitor.mod.level-1] * hullMonitor.mod.power) +
                		(cryoChamber1.mod.conspMemory[cryoChamber1.mod.level-1] * cryoChamber1.mod.power) +
                		(cryoChamber2.mod.conspMemory[cryoChamber2.mod.level-1] * cryoChamber2.mod.power) +
                		(cryoChamber3.mod.conspMemory[cryoChamber3.mod.level-1] * cryoChamber3.mod.power) +
                		(lifeSupport.mod.conspMemory[lifeSupport.mod.level-1] * lifeSupport.mod.power) +
                		(plantation.mod.conspMemory[plantation.mod.level-1] * plantation.mod.power) +
                		((plantation.mod.power * plantation.multiplier)/100) +              
                		(o2Generator.mod.conspMemory[o2Generator.mod.level-1] * o2Generator.mod.power) +
                		((o2Generator.mod.power * o2Generator.multiplier)/100) +
                		(co2Reclaimer.mod.conspMemory[co2Reclaimer.mod.level-1] * co2Reclaimer.mod.power) +
                		((co2Reclaimer.mod.power * co2Reclaimer.multiplier)/100) +
                		(fuelCellMonitor.mod.conspMemory[fuelCellMonitor.mod.level-1] * fuelCellMonitor.mod.power) +
                		(tankMonitor.mod.conspMemory[tankMonitor.mod.level-1] * tankMonitor.mod.power);
		
		// The point figure is just ann's per-level value; it is stored as pointGen.
		float pointTemp = ann.mod.conspPoint[ann.mod.level-1];
		
		//electricty gen
		electricityTotalGen = (((powerPlant1.mod.conspElectricity[powerPlant1.mod.level-1] * powerPlant1.mod.power * powerPlant1.mod.efficiency[powerPlant1.mod.level-1])/100) +
                               ((powerPlant2.mod.conspElectricity[powerPlant2.mod.level-1] * powerPlant2.mod.power * powerPlant2.mod.efficiency[powerPlant2.mod.level-1])/100) +
			                   (100 * fuelCellMonitor.cell1) + (100 * fuelCellMonitor.cell2) + (100 * fuelCellMonitor.cell3) + (100 * fuelCellMonitor.cell4)) *
                               powerdist.mod.power * powerdist.mod.efficiency[powerdist.mod.level-1]/100;
		
		// Generation is capped at the power distributor's capacity for its current level.
		if (electricityTotalGen > powerdist.mod.capacity[powerdist.mod.level-1])
		{
			electricityTotalGen = powerdist.mod.capacity[powerdist.mod.level-1];
		}
		
		//electricity con
		electricityTotalCon = (bioMonitor.mod.conspElectricity[bioMonitor.mod.level-1] * bioMonitor.mod.power) +
            	(hullMonitor.mod.conspElectricity[hullMonitor.mod.level-1] * hullMonitor.mod.power) +
            	(cryoChamber1.mod.conspElectricity[cryoChamber1.mod.level-1] * cryoChamber1.mod.power) +
            	(cryoChamber2.mod.conspElectricity[cryoChamber2.mod.level-1] * cryoChamber2.mod.power) +
            	(cryoChamber3.mod.conspElectricity[cryoChamber3.mod.level-1] * cryoChamber3.mod.power) +
            	(lifeSupport.mod.conspElectricity[lifeSupport.mod.level-1] * lifeSupport.mod.power) +
            	(plantation.mod.conspElectricity[plantation.mod.level-1] * plantation.mod.power) -
            	(plantation.mod.power * plantation.multiplier / 4) +             
            	(o2Generator.mod.conspElectricity[o2Generator.mod.level-1] * o2Generator.mod.power) - 
            	(o2Generator.mod.power * o2Generator.multiplier / 4) +
            	(co2Reclaimer.mod.conspElectricity[co2Reclaimer.mod.level-1] * co2Reclaimer.mod.power) - 
            	(co2Reclaimer.mod.power * co2Reclaimer.multiplier / 4) -
            	((int)memTemp*500/ann.mod.efficiency[ann.mod.level-1]);
		
		// Above 85 memory the memory term is subtracted a second time. For example, memTemp 90.7
		// with efficiency 100 gives 90 * 500 / 100 = 450, so 900 in total.
		if (memTemp > 85)
		{
			electricityTotalCon = electricityTotalCon - ((int)memTemp*500/ann.mod.efficiency[ann.mod.level-1]);
		}
		
		// The net electricity stored is generation plus the consumption sum.
		UpdateResourceGen(memTemp, pointTemp, (electricityTotalGen+electricityTotalCon));
	}

	void ShowStorySequence()
	{
		// The objective blocks run in descending order, so an objective that UpdateObjective moves
		// to a higher number is not checked until the next call. Each objective has three
		// sub-goals, and each sub-goal's state flag goes from 0 to 1 only once.
		if (currentObjective == 24)
		{
			if (lifeSupport.mod.level > 4)
			{
				if (currentObjectiveState3 == 0)
				{
					currentObjectiveState3 = 1;
					UpdateObjective();
				}
			}
			
			if (bioMonitor.mod.level > 4)
			{
				// currentObjective is checked again here because the earlier UpdateObjective call
				// in this method may have changed it. That stops the later sub-goals of the old
				// objective from being marked against the new one.
				if (currentObjectiveState2 == 0 && currentObjective == 24)
				{
					currentObjectiveState2 = 1;
					UpdateObjective();
				}
			}
			
			if (electricity > 99000)
			{
				if (currentObjectiveState1 == 0 && currentObjective == 24)
				{
					currentObjectiveState1 = 1;
					UpdateObjective();
				}
			}
		}
		
		if (currentObjective == 21)
		{
			if (powerPlant1.mod.level > 3)
			{
				if (currentObjectiveState3 == 0)
				{
					currentObjectiveState3 = 1;
					UpdateObjective();
				}
			}
			
			if (powerdist.mod.level > 3)
			{
				if (currentObjectiveState2 == 0 && currentObjective == 21)
				{
					currentObjectiveState2 = 1;
					UpdateObjective();
				}
			}
			
			if (electricity > 79000)
			{
				if (currentObjectiveState1 == 0 && currentObjective == 21)
				{
					currentObjectiveState1 = 1;
					UpdateObjective();
				}
			}
		}
		
		if (currentObjective == 18)
		{
			if (lifeSupport.mod.level > 3)
			{
				if (currentObjectiveState3 == 0)
				{
					currentObjectiveState3 = 1;
					UpdateObjective();
				}
			}
			
			if (bioMonitor.mod.level > 3)
			{
				if (currentObjectiveState2 == 0 && currentObjective == 18)
				{
					currentObjectiveState2 = 1;
					UpdateObjective();
				}
			}
			
			if (storageControl.mod.level > 3)
			{
				if (currentObjectiveState1 == 0 && currentObjective == 18)
				{
					currentObjectiveState1 = 1;
					UpdateObjective();
				}
			}
		}
		
		if (currentObjective == 15)
		{
			if (powerPlant1.mod.level > 2)
			{
				if (currentObjectiveState3 == 0)
				{
					currentObjectiveState3 = 1;
					UpdateObjective();
				}
			}
			
			if (powerdist.mod.level > 2)
			{
				if (currentObjectiveState2 == 0 && currentObjective == 15)
				{
					currentObjectiveState2 = 1;
					UpdateObjective();
				}
			}
			
			if (electricity > 59000)
			{
				if (currentObjectiveState1 == 0 && currentObjective == 15)
				{
					currentObjectiveState1 = 1;
					UpdateObjective();
				}
			}
		}
		
		if (currentObjective == 12)
		{
			if (lifeSupport.mod.level > 2)
			{
				if (currentObjectiveState3 == 0)
				{
					currentObjectiveState3 = 1;
					UpdateObjective();
				}
			}
			
			if (bioMonitor.mod.level > 2)
			{
				if (currentObjectiveState2 == 0 && currentObjective == 12)
				{
					currentObjectiveState2 = 1;
					UpdateObjective();
				}
			}
			
			if (storageControl.mod.level > 2)
			{
				if (currentObjectiveState1 == 0 && currentObjective == 12)
				{
					currentObjectiveState1 = 1;
					UpdateObjective();
				}
			}
		}
		
		if (currentObjective == 9)
		{
			if (powerPlant1.mod.level > 1)
			{
				if (currentObjectiveState3 == 0)
				{
					currentObjectiveState3 = 1;
					UpdateObjective();
				}
			}
			
			if (powerdist.mod.level > 1)
			{
				if (currentObjectiveState2 == 0 && currentObjective == 9)
				{
					currentObjectiveState2 = 1;
					UpdateObjective();
				}
			}
			
			if (hullMonitor.mod.level > 1)
			{
				if (currentObjectiveState1 == 0 && currentObjective == 9)
				{
					currentObjectiveState1 = 1;
					UpdateObjective();
				}
			}
		}
		
		if (currentObjective == 6)
		{
			if (lifeSupport.mod.level > 1)
			{
				if (currentObjectiveState3 == 0)
				{
					currentObjectiveState3 = 1;
					UpdateObjective();
				}
			}
			
			if (bioMonitor.mod.level > 1)
			{
				if (currentObjectiveState2 == 0 && currentObjective == 6)
				{
					currentObjectiveState2 = 1;
					UpdateObjective();
				}
			}
			
			if (storageControl.mod.level > 1)
			{
				if (currentObjectiveState1 == 0 && currentObjective == 6)
				{
					currentObjectiveState1 = 1;
					UpdateObjective();
				}
			}
		}
		
		// Objectives 3 and 0 check whether a module is switched on, or whether the fuel cell
		// detail is open, rather than its upgrade level.
		if (currentObjective == 3)
		{
			if (plantation.mod.power == 1)
			{
				if (currentObjectiveState3 == 0)
				{
					currentObjectiveState3 = 1;
					UpdateObjective();
				}
			}
			
			if (currentDetail == "FUELCELLMONITOR")
			{
				if (currentObjectiveState2 == 0 && currentObjective == 3)
				{
					currentObjectiveState2 = 1;
					UpdateObjective();
				}
			}
			
			if (co2Reclaimer.mod.power == 1)
			{
				if (currentObjectiveState1 == 0 && currentObjective == 3)
				{
					currentObjectiveState1 = 1;
					UpdateObjective();
				}
			}
		}
		
		if (currentObjective == 0)
		{
			if (storageControl.mod.power == 1)
			{
				if (currentObjectiveState3 == 0)
				{
					currentObjectiveState3 = 1;
					UpdateObjective();
				}
			}
			
			if (powerdist.mod.power == 1)
			{
				if (currentObjectiveState2 == 0 && currentObjective == 0)
				{
					currentObjectiveState2 = 1;
					UpdateObjective();
				}
			}
			
			if (powerPlant1.mod.power == 1)
			{
				if (currentObjectiveState1 == 0 && currentObjective == 0)
				{
					currentObjectiveState1 = 1;
					UpdateObjective();
				}
			}
		}

		// The counter advances by one per call only while storyCountOK is set and no message box
		// is open. Steps 3, 5 and 7 clear storyCountOK and then wait for their condition.
		if (storyCountOK)
		{
			if (!storyOpenned)
			{
				storyCounter++;
			}
		}
		
		// The steps are checked from high to low, so a step that jumps the counter forward (3 to
		// 5, 5 to 7, 7 to 8) is not handled again in the same call. After step 7 the counter stays
		// at 8 because storyCountOK is off.
		if (storyCounter == 7)
		{
			if (tutorialOK)
			{
				storyCountOK = false;
				
				if (powerdist.mod.power == 1)
				{
					if (!storyOpenned)
					{
						ShowMessageBox(arrayMessage[currentMsgIndex], "OK");
						currentMsgIndex = currentMsgIndex + 1;
						storyCounter = storyCounter + 1;
					}
				}
			}
		}

		if (storyCounter == 5)
		{
			if (tutorialOK)
			{
				storyCountOK = false;
				
				if (powerPlant1.mod.power == 1)
				{
					if (!storyOpenned)
					{
						ShowMessageBox(arrayMessage[currentMsgIndex], "OK");
						currentMsgIndex = currentMsgIndex + 1;
						storyCounter = 7;
					}
				}
			}
		}

		// Step 3 waits until the player is on module index 0 before showing the next message and
		// jumping the counter to 5.
		if (storyCounter == 3)
		{
			if (tutorialOK)
			{
				storyCountOK = false;
				
				if (NavigationManager.instance.currentModuleIndex == 0)
				{
					if (!storyOpenned)
					{
						ShowMessageBox(arrayMessage[currentMsgIndex], "OK");
						currentMsgIndex = currentMsgIndex + 1;
						storyCounter = 5;
					}
				}
			}
		}

		// Step 2 does not clear storyCountOK. Once its box is closed, the counter carries on to 3
		// on a later call.
		if (storyCounter == 2)
		{
			if (!storyOpenned)
			{
				if (tutorialOK)
				{
					ShowMessageBox(arrayMessage[currentMsgIndex], "OK");
					currentMsgIndex = currentMsgIndex + 1;
				}
			}
		}

		// The first message uses the YN box; its answer is handled by EvaulateStoryResponse while
		// currentMsgIndex is 1.
		if (storyCounter == 1)
		{
			if (!storyOpenned)
			{
				ShowMessageBox(arrayMessage[currentMsgIndex], "YN");
				currentMsgIndex = currentMsgIndex + 1;
			}
		}
	}
	
	public void ShowDiaryButton()
	{
		pnlAnn.SetActive(true);
	}
	
	/// <summary>
	/// Awards 500 points and shows the next story message. Its sound key is built from
	/// currentMsgIndex minus 4, so index 6 plays suffix 2.
	/// </summary>
	public void ShowStoryBox()
	{
		pnlAnn.SetActive(false);
		point = point + 500;
		ShowMessageBox(arrayMessage[currentMsgIndex], "OK");
        SoundManager.instance.PlaySound("alison_" + (currentMsgIndex - 4));
		currentMsgIndex = currentMsgIndex + 1;
	}

	public void ShowMessageBox(string message, string type)
	{
		// storyOpenned pauses the story counter until CloseMessageBox clears it.
		waitingResponse = true;
		storyOpenned = true;
		
		// An open detail window is closed, but its two indicator animation states are saved and
		// detailInBg is set, so CloseMessageBox can reopen the window as it was. Otherwise the
		// shade panel covers the screen.
		if (detailOpen)
		{
			detailInBg = true;
			detailIndicatorState = animImgIndicator.GetInteger("State");
			detailIndicator2State = animImgIndicator2.GetInteger("State");
			CloseDetailWindow();
		}
		else
		{
			pnlShade.SetActive(true);
		}
		
		pnlMessage.SetActive(true);
		pnlMessageTxt.text = message;

		// A type other than "YN" or "OK" shows the text with no button panel.
		if (type == "YN")
		{
			pnlMessagePnlYN.SetActive(true);
		}
		else
		{
			if (type == "OK")
			{
				pnlMessagePnlOK.SetActive(true);
			}
		}
	}

	void ResponseBoxResultYs()
	{
		EvaulateStoryResponse(1);
	}

	void ResponseBoxResultNo()
	{
		EvaulateStoryResponse(0);
	}

	void EvaulateStoryResponse(int response)
	{
		// Only message index 1, the YN tutorial question, is handled. "No" skips the four messages
		// after it, so currentMsgIndex becomes 5. Either way storyCountOK is set again so the
		// counter resumes. With tutorialOK false, steps 2 to 7 show nothing and the counter keeps
		// counting.
		switch (currentMsgIndex)
		{
		case 1:
			if (response == 1)
			{
				tutorialOK = true;
			}
			else
			{
				tutorialOK = false;
				currentMsgIndex = currentMsgIndex + 4;
			}
			CloseMessageBox();
			break;
		}
		storyCountOK = true;
	}

	void CloseMessageBox()
	{
        SoundManager.instance.StopSound();
		
		pnlMessagePnlYN.SetActive(false);
		pnlMessagePnlOK.SetActive(false);
		pnlMessage.SetActive(false);
		
		// When the box had hidden a detail window, that window is reopened with its saved
		// indicator states. For module index 2, the five hull monitor switches are set again
		// before the module's animation states are loaded.
		if (detailInBg )
		{
			OpenDetailWindow();
			DetailIndicatorAnim(detailIndicatorState);
			DetailIndicator2Anim(detailIndicator2State);
			if (currentModuleIndex == 2)
			{
				animHullMonitor1.SetBool("On", animSwHullMonitor1);
				animHullMonitor2.SetBool("On", animSwHullMonitor2);
				animHullMonitor3.SetBool("On", animSwHullMonitor3);
				animHullMonitor4.SetBool("On", animSwHullMonitor4);
				animHullMonitor5.SetBool("On", animSwHullMonitor5);
			}
			LoadAnimStates(currentModuleIndex);
		}
		else
		{
			pnlShade.SetActive(false);
		}
		storyOpenned = false;
		
		// After ExitGame sets gameOver, closing the box reloads scene 0 instead of returning to
		// play.
		if (gameOver)
		{
			GoToScene();
		}

		waitingResponse = false;
	}
	
	void NavigateToO2Generator()
	{
		CloseDetailWindow();
		NavigationManager.instance.SwitchToGreenHouse();
		BtnO2GeneratorClick();
	}
	
	public void UpdateScore(int scoreType)
	{
		switch (scoreType)
		{
		// Score types other than 1 to 4 change no counter, but the mission text is still
		// refreshed.
		case 1:
			currentScore1++;
			break;
		case 2:
			currentScore2++;
			break;
		case 3:
			currentScore3++;
			break;
		case 4:
			currentScore4++;
			break;
		}
		
		string strVersion = " (44)";
		
		// The mission day is padded with zeros to three digits, for example 7 becomes "007" and 42
		// becomes "042".
		if (missionDay >= 100)
		{
			txtMission.text = "SCORE: " + CalculateScore() + " - " + DescriptionScript.getMissonDayLeft() + " " + missionDay.ToString() + strVersion;
		}
		else
		{
			if (missionDay >= 10) 
			{
				txtMission.text = "SCORE: " + CalculateScore() + " - " + DescriptionScript.getMissonDayLeft() + " 0" + missionDay.ToString() + strVersion;
			}
			else
			{
				txtMission.text = "SCORE: " + CalculateScore() + " - " + DescriptionScript.getMissonDayLeft() + " 00" + missionDay.ToString() + strVersion;
			}
		}
	}
	
	void ReportScore()
	{
		// The score is sent to the leaderboard through Unity's Social API, and the result of the
		// callback is ignored.
		Social.ReportScore(CalculateScore(), "LEADERBOARD_ID_PLACEHOLDER", (bool success) => {
		});
	}
		
	int CalculateScore()
	{
		// The weights match the breakdown lines in ExitGame. Type 4 events lower the score, so for
		// example 2, 1, 0, 1 scores 480 + 295 - 205 = 570. The score can be negative.
		int temp = (240 * currentScore1) + (295 * currentScore2) + (105 * currentScore3) + (-205 * currentScore4);
		
		return temp;
	}
	
	void ExitGame(string message)
	{
		waitingResponse = true;

		// The sound and music levels are read before ResetUserData, and then written back to
		// PlayerPrefs with the language after the save, so they survive the reset.
		float tempLevelSound = SoundManager.instance.levelSound;
		float tempLevelMusic = SoundManager.instance.levelMusic;

		ReportScore();

		// Only the win end of GameOverCheck counts as a win, so a failure on day 44 is a loss.
		if (message == DescriptionScript.getMsgEndWon())
		{
			pnlOverTxtTitle.text = "CONGRATULATIONS!";
			pnlOverTxtTitle.color = Color.green;
			pnlOverTxtDesc.text = message + " " + DescriptionScript.getMsgEnd1(currentObjective, CalculateScore());
		}
		else
		{
			pnlOverTxtTitle.text = "GAME OVER!";
			pnlOverTxtTitle.color = Color.red;
			pnlOverTxtDesc.text = message + DescriptionScript.getMsgEnd2(CalculateScore());
		}		

		pnlOverTxt1.text = currentScore1 + " X 240";
		pnlOverTxt2.text = currentScore2 + " X 295";
		pnlOverTxt3.text = currentScore3 + " X 105";
		pnlOverTxt4.text = currentScore4 + " X -205";

		if (detailOpen)
		{
			detailInBg = true;
			detailIndicatorState = animImgIndicator.GetInteger("State");
			detailIndicator2State = animImgIndicator2.GetInteger("State");
			CloseDetailWindow();
		}
		else
		{
			pnlShade.SetActive(true);
		}
		
		// The game-over panel replaces any message box. Setting gameOver makes the next
		// CloseMessageBox call load scene 0.
		pnlMessage.SetActive(false);
		pnlOver.SetActive(true);
		
		ResetUserData();
		SaveUserData();

		PlayerPrefs.SetString("LANGUAGE", language);
		// The saved current score is set to 0 after SaveUserData runs.
		PlayerPrefs.SetInt("CURRENT_SCORE", 0);
		PlayerPrefs.SetFloat("LEVEL_SOUND", tempLevelSound);
		PlayerPrefs.SetFloat("LEVEL_MUSIC", tempLevelMusic);

		gameOver = true;
	}
	
	void GoToScene()
	{
		// Loads the scene at build index 0.
		SceneManager.LoadScene(0);
	}
}
