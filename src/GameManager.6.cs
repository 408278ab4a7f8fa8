/*
 * Refreshes the detail panel for the module the player has selected, keyed by the string
 * currentDetail, by writing the panel's texts, colours, fill bars and sprites from the shared
 * module objects and resource fields of GameManager. Each case writes a title and a reliability
 * label, then fills that module's own widgets from live values when the module's power flag is 1.
 * When the power flag is not 1, most cases write placeholders and red indicators instead. For
 * several modules, an unpowered module whose reliability has reached 0 also flips swBtnRepair and
 * swaps the sprite on the second tab button on every call, unless the current tab is "MCHECK".
 * Nothing is computed or kept between calls except that toggle, so the method has to be called
 * again each time the panel should change.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Reads the selection in currentDetail and redraws only that module's widgets. Several modules
	/// share the same panel controls (both power plants, all three cryo chambers), so whichever
	/// case ran last decides what they show.
	/// </summary>
	private void CurrentDetailSchemeUpdate()  
	{
		// "NULL" is a string sentinel for "no module selected", not a null reference. Any other
		// value that matches no case falls through the switch and leaves the panel as it was.
		if (currentDetail != "NULL") 
		{
			switch(currentDetail)
			{
			// The title is the module title, the label returned by DescriptionScript.getLevel()
			// and the numeric level, each separated by a space. For example, a title T at level 2
			// gives "T <label> 2".
			case "POWERPLANT1":
				pnlDetailTitle.text = powerPlant1.mod.title + " " + DescriptionScript.getLevel() + " " + powerPlant1.mod.level;
				// Power is tested as a 0/1 flag, and only the exact value 1 counts as on.
				// Reliability is printed as the raw value followed by "%".
				if (powerPlant1.mod.power == 1) 
				{ 
					pnlDetailTxtRel.text = powerPlant1.mod.reliability+"%";
					// The "On" bool on the shared plant animator mirrors the power flag. Both
					// plant cases drive the same animator, so it shows whichever plant is
					// currently selected.
					pnlDetailPowerPlantImgAnim.SetBool ("On", true);
				} else 
				{
					pnlDetailTxtRel.text = "--%";
					pnlDetailPowerPlantImgAnim.SetBool ("On", false);
					// Repair cue: it is skipped while the "MCHECK" tab is open, so the button
					// keeps its normal look there. It is also skipped unless reliability is
					// exactly 0, so a module that is merely unpowered gives no cue.
					if (currentTab != "MCHECK") 
					{
						if(powerPlant1.mod.reliability == 0)
						{
							// Each call inverts swBtnRepair and shows the matching sprite, so
							// repeated calls alternate between spBtnTabMcheckUp0 and
							// spBtnTabMcheckUp1. swBtnRepair is shared by every case, so switching
							// modules continues the same alternation.
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
				}
				break;
			// Same logic as POWERPLANT1, but read from powerPlant2 and drawn into the same shared
			// widgets and animator.
			case "POWERPLANT2":
				pnlDetailTitle.text = powerPlant2.mod.title + " " + DescriptionScript.getLevel() + " " + powerPlant2.mod.level;
				if (powerPlant2.mod.power == 1) 
				{ 
					pnlDetailTxtRel.text = powerPlant2.mod.reliability+"%";
					pnlDetailPowerPlantImgAnim.SetBool ("On", true);
				} else 
				{
					pnlDetailTxtRel.text = "--%";
					pnlDetailPowerPlantImgAnim.SetBool ("On", false);
					if (currentTab != "MCHECK")
					{
						if(powerPlant2.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
				}
				break;
			// The power distribution view shows its own reliability, the grid totals and the state
			// of both plants, the storage controller and the four fuel cells. When the distributor
			// is unpowered, every entry is blanked.
			case "POWERDIST":
				pnlDetailTitle.text = powerdist.mod.title + " " + DescriptionScript.getLevel() + " " + powerdist.mod.level;
				if (powerdist.mod.power == 1) 
				{
					pnlDetailTxtRel.text = powerdist.mod.reliability+"%";
					powerDistTxt0.text = "R+"+powerdist.mod.reliability+"%";
					// The generation and consumption totals are shown as stored. Consumption gets
					// a leading space here but reads "-NA" when blanked.
					powerDistTxt00.text = "+"+electricityTotalGen;
					powerDistTxt01.text = " "+electricityTotalCon;
					powerDistTxt1.text = "R+"+powerPlant1.mod.reliability+"%";
					// A plant's output is conspElectricity[level-1] * power * efficiency[level-1]
					// / 100. The arrays are indexed by level-1, so level 1 reads index 0 and level
					// must stay between 1 and the array length. Example: 50 at that index, power 1
					// and efficiency 80 give 50*1*80/100 = 40, shown as "+40". An unpowered plant
					// (power 0) shows "+0".
					powerDistTxt11.text = "+"+powerPlant1.mod.conspElectricity[powerPlant1.mod.level-1] * powerPlant1.mod.power * powerPlant1.mod.efficiency[powerPlant1.mod.level-1]/100;
					powerDistTxt2.text = "R+"+powerPlant2.mod.reliability+"%";
					powerDistTxt22.text = "+"+powerPlant2.mod.conspElectricity[powerPlant2.mod.level-1] * powerPlant2.mod.power * powerPlant2.mod.efficiency[powerPlant2.mod.level-1]/100;
					powerDistTxt3.text = "R+"+storageControl.mod.reliability+"%";

					// Each status light turns red when the matching module's power flag is 0 and
					// green for any other value.
					if (powerdist.mod.power == 0) 
						{powerDistImg0.color = Color.red;}
					else
						{powerDistImg0.color = Color.green;}
					if (powerPlant1.mod.power == 0) 
						{powerDistImg1.color = Color.red;}
					else
						{powerDistImg1.color = Color.green;}
					if (powerPlant2.mod.power == 0) 
						{powerDistImg2.color = Color.red;}
					else
						{powerDistImg2.color = Color.green;}
					if (storageControl.mod.power == 0) 
						{powerDistImg3.color = Color.red;}
					else
						{powerDistImg3.color = Color.green;}

					// A fuel cell flag of exactly 1 paints its button green. Any other value
					// paints it red, which is the reverse test from the power lights above.
					if (fuelCellMonitor.cell1 == 1) 
						{powerDistCellBtn1.image.color = Color.green;}
					else
						{powerDistCellBtn1.image.color = Color.red;}
					if (fuelCellMonitor.cell2 == 1) 
						{powerDistCellBtn2.image.color = Color.green;}
					else
						{powerDistCellBtn2.image.color = Color.red;}
					if (fuelCellMonitor.cell3 == 1) 
						{powerDistCellBtn3.image.color = Color.green;}
					else
						{powerDistCellBtn3.image.color = Color.red;}
					if (fuelCellMonitor.cell4 == 1) 
						{powerDistCellBtn4.image.color = Color.green;}
					else
						{powerDistCellBtn4.image.color = Color.red;}
				}else
				{
					// Unpowered distributor: the reliability reads "--%" and the repair cue below
					// may blink.
					pnlDetailTxtRel.text = "--%";
					if (currentTab != "MCHECK") 
					{
						if(powerdist.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
					// Every distribution label is overwritten with a placeholder so that figures
					// from an earlier powered state do not stay on screen.
					powerDistTxt0.text = "--%";
					powerDistTxt00.text = "+NA";
					powerDistTxt01.text = "-NA";
					powerDistTxt1.text = "--%";
					powerDistTxt11.text = "+NA";
					powerDistTxt2.text = "--%";
					powerDistTxt22.text = "+NA";
					powerDistTxt3.text = "--%";

					// All lights and cell buttons go red whatever the real state of the plants and
					// cells, because the distributor itself reports nothing.
					powerDistImg0.color = Color.red;
					powerDistImg1.color = Color.red;
					powerDistImg2.color = Color.red;
					powerDistImg3.color = Color.red;

					powerDistCellBtn1.image.color = Color.red;
					powerDistCellBtn2.image.color = Color.red;
					powerDistCellBtn3.image.color = Color.red;
					powerDistCellBtn4.image.color = Color.red;
				}
				break;
			// The ANN case always shows "--%" and reads no power or reliability value.
			case "ANN":
				pnlDetailTitle.text = ann.mod.title + " " + DescriptionScript.getLevel() + " " + ann.mod.level;
				pnlDetailTxtRel.text = "--%";
				break;
			// The battery cases only show reliability when powered. When unpowered they show "--%"
			// and may trigger the repair cue. They have no extra widgets.
			case "BATTERY1":
				pnlDetailTitle.text = battery1.mod.title + " " + DescriptionScript.getLevel() + " " + battery1.mod.level;
				if (battery1.mod.power == 1) 
				{
					pnlDetailTxtRel.text = battery1.mod.reliability+"%";
				}else
				{
					pnlDetailTxtRel.text = "--%";
					if (currentTab != "MCHECK") 
					{
						if(battery1.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
				}
				break;
			// Same as BATTERY1, read from battery2.
			case "BATTERY2":
				pnlDetailTitle.text = battery2.mod.title + " " + DescriptionScript.getLevel() + " " + battery2.mod.level;
				if (battery2.mod.power == 1) 
				{ 
					pnlDetailTxtRel.text = battery2.mod.reliability+"%";
				}else
				{
					pnlDetailTxtRel.text = "--%";
					if (currentTab != "MCHECK") 
					{
						if(battery2.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
				}
				break;
			// Same as BATTERY1, read from battery3.
			case "BATTERY3":
				pnlDetailTitle.text = battery3.mod.title + " " + DescriptionScript.getLevel() + " " + battery3.mod.level;
				if (battery3.mod.power == 1) 
				{ 
					pnlDetailTxtRel.text = battery3.mod.reliability+"%";
				}else
				{
					pnlDetailTxtRel.text = "--%";
					if (currentTab != "MCHECK") 
					{
						if(battery3.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
				}
				break;
			// The storage view combines the controller's reliability with the total usable
			// capacity and a charge icon for each of the three batteries.
			case "STORAGE":
				pnlDetailTitle.text = storageControl.mod.title + " " + DescriptionScript.getLevel() + " " + storageControl.mod.level;
				if (storageControl.mod.power == 1) 
				{ 
					pnlDetailTxtRel.text = storageControl.mod.reliability+"%";
					// Total capacity adds capacity[level-1] * power for each battery, so an
					// unpowered battery adds nothing. Example: capacities 100, 200 and 300 with
					// battery2 off give 100 + 0 + 300 = 400.
					detailStorageTxtX.text = "" + (battery1.mod.capacity[battery1.mod.level-1] * battery1.mod.power + battery2.mod.capacity[battery2.mod.level-1] * battery2.mod.power + battery3.mod.capacity[battery3.mod.level-1] * battery3.mod.power);
					detailStorageTxt0.text = "R+"+storageControl.mod.reliability+"%";
					detailStorageTxt1.text = "R+"+battery1.mod.reliability+"%";
					detailStorageTxt2.text = "R+"+battery2.mod.reliability+"%";
					detailStorageTxt3.text = "R+"+battery3.mod.reliability+"%";

					if (storageControl.mod.power == 0) 
					{detailStorageImg0.color = Color.red;}
					else
					{detailStorageImg0.color = Color.green;}
					// An unpowered battery shows icon 00. Otherwise the charge rate is stored /
					// capacity * 100, computed in double so integer division cannot truncate it to
					// 0. The rate picks one of ten 10% buckets, icons 01 to 10. Example: stored 45
					// of capacity 100 gives 45.0, which falls under 50 and shows icon 05. A
					// capacity of 0 yields infinity or NaN, and both fail every comparison and
					// land on icon 10.
					if (battery1.mod.power == 0) {detailStorageImg1.overrideSprite = detailBatteryIcon00;} else 
					{
						double rate = (Convert.ToDouble(battery1.mod.stored)/Convert.ToDouble(battery1.mod.capacity[battery1.mod.level-1]) * 100.0 );
						if (rate < 10.0) {detailStorageImg1.overrideSprite = detailBatteryIcon01;}
						else if (rate < 20.0) {detailStorageImg1.overrideSprite = detailBatteryIcon02;}
						else if (rate < 30.0) {detailStorageImg1.overrideSprite = detailBatteryIcon03;}
						else if (rate < 40.0) {detailStorageImg1.overrideSprite = detailBatteryIcon04;}
						else if (rate < 50.0) {detailStorageImg1.overrideSprite = detailBatteryIcon05;}
						else if (rate < 60.0) {detailStorageImg1.overrideSprite = detailBatteryIcon06;}
						else if (rate < 70.0) {detailStorageImg1.overrideSprite = detailBatteryIcon07;}
						else if (rate < 80.0) {detailStorageImg1.overrideSprite = detailBatteryIcon08;}
						else if (rate < 90.0) {detailStorageImg1.overrideSprite = detailBatteryIcon09;}
						else {detailStorageImg1.overrideSprite = detailBatteryIcon10;}
					}
					// Same bucket mapping for battery2 into its own image.
					if (battery2.mod.power == 0) {detailStorageImg2.overrideSprite = detailBatteryIcon00;} else 
					{
						double rate = (Convert.ToDouble(battery2.mod.stored)/Convert.ToDouble(battery2.mod.capacity[battery2.mod.level-1]) * 100.0 );
						if (rate < 10.0) {detailStorageImg2.overrideSprite = detailBatteryIcon01;}
						else if (rate < 20.0) {detailStorageImg2.overrideSprite = detailBatteryIcon02;}
						else if (rate < 30.0) {detailStorageImg2.overrideSprite = detailBatteryIcon03;}
						else if (rate < 40.0) {detailStorageImg2.overrideSprite = detailBatteryIcon04;}
						else if (rate < 50.0) {detailStorageImg2.overrideSprite = detailBatteryIcon05;}
						else if (rate < 60.0) {detailStorageImg2.overrideSprite = detailBatteryIcon06;}
						else if (rate < 70.0) {detailStorageImg2.overrideSprite = detailBatteryIcon07;}
						else if (rate < 80.0) {detailStorageImg2.overrideSprite = detailBatteryIcon08;}
						else if (rate < 90.0) {detailStorageImg2.overrideSprite = detailBatteryIcon09;}
						else {detailStorageImg2.overrideSprite = detailBatteryIcon10;}
					}
					// Same bucket mapping for battery3 into its own image.
					if (battery3.mod.power == 0) {detailStorageImg3.overrideSprite = detailBatteryIcon00;}else
					{
						double rate = (Convert.ToDouble(battery3.mod.stored)/Convert.ToDouble(battery3.mod.capacity[battery3.mod.level-1]) * 100.0 );
						if (rate < 10.0) {detailStorageImg3.overrideSprite = detailBatteryIcon01;}
						else if (rate < 20.0) {detailStorageImg3.overrideSprite = detailBatteryIcon02;}
						else if (rate < 30.0) {detailStorageImg3.overrideSprite = detailBatteryIcon03;}
						else if (rate < 40.0) {detailStorageImg3.overrideSprite = detailBatteryIcon04;}
						else if (rate < 50.0) {detailStorageImg3.overrideSprite = detailBatteryIcon05;}
						else if (rate < 60.0) {detailStorageImg3.overrideSprite = detailBatteryIcon06;}
						else if (rate < 70.0) {detailStorageImg3.overrideSprite = detailBatteryIcon07;}
						else if (rate < 80.0) {detailStorageImg3.overrideSprite = detailBatteryIcon08;}
						else if (rate < 90.0) {detailStorageImg3.overrideSprite = detailBatteryIcon09;}
						else {detailStorageImg3.overrideSprite = detailBatteryIcon10;}
					}
				}else
				{
					// Unpowered storage controller: the repair cue may run, then every label is
					// blanked.
					pnlDetailTxtRel.text = "--%";
					if (currentTab != "MCHECK") 
					{
						if(storageControl.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
					// The capacity total in detailStorageTxtX is not cleared here, so it keeps its
					// last powered value.
					detailStorageTxt0.text = "--%";
					detailStorageTxt1.text = "--%";
					detailStorageTxt2.text = "--%";
					detailStorageTxt3.text = "--%";

					detailStorageImg0.color = Color.red;
					// Every battery shows the empty icon, whatever the batteries' own power or
					// charge.
					detailStorageImg1.overrideSprite = detailBatteryIcon00;
					detailStorageImg2.overrideSprite = detailBatteryIcon00;
					detailStorageImg3.overrideSprite = detailBatteryIcon00;
				}
				break;
			// The bio monitor view lists the reliability and power state of the bio modules and
			// gauges for oxygen, carbon dioxide and food.
			case "BIOMONITOR":
				pnlDetailTitle.text = bioMonitor.mod.title + " " + DescriptionScript.getLevel() + " " + bioMonitor.mod.level;
				if (bioMonitor.mod.power == 1) 
				{ 
					pnlDetailTxtRel.text = bioMonitor.mod.reliability+"%";
					detailBioMonitorTxt0.text = "R+"+bioMonitor.mod.reliability+"%";
					detailBioMonitorTxt1.text = "R+"+o2Generator.mod.reliability+"%";
					detailBioMonitorTxt2.text = "R+"+co2Reclaimer.mod.reliability+"%";
					detailBioMonitorTxt3.text = "R+"+plantation.mod.reliability+"%";

					if (bioMonitor.mod.power == 0) {detailBioMonitorImg0.color = Color.red;}
					else
					{detailBioMonitorImg0.color = Color.green;}
					if (o2Generator.mod.power == 0) {detailBioMonitorImg1.color = Color.red;}
					else
					{detailBioMonitorImg1.color = Color.green;}
					if (co2Reclaimer.mod.power == 0) {detailBioMonitorImg2.color = Color.red;}
					else
					{detailBioMonitorImg2.color = Color.green;}
					if (plantation.mod.power == 0) {detailBioMonitorImg3.color = Color.red;}
					else
					{detailBioMonitorImg3.color = Color.green;}

					// Resources are treated as a 0 to 10000 scale: dividing by 10000 gives the 0
					// to 1 fill, and dividing by 100 gives a percentage. Example: oxygen 7500
					// gives a fill of 0.75 and the text "75.00%". "F" uses the current culture's
					// default two decimals.
					detailBioMonitorOxygenImg.fillAmount = oxygen/10000f;
					detailBioMonitorCarbonImg.fillAmount = carbondioxide/10000f;
					detailBioMonitorFoodImg.fillAmount = food/10000f;
					detailBioMonitorOxygenTxt.text = (oxygen/100f).ToString("F")+"%";
					detailBioMonitorCarbonTxt.text = (carbondioxide/100f).ToString("F")+"%";
					detailBioMonitorFoodTxt.text = (food/100f).ToString("F")+"%";

				}else
				{
					pnlDetailTxtRel.text = "--%";
					if (currentTab != "MCHECK") 
					{
						if(bioMonitor.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
					// Unpowered bio monitor: all labels show placeholders, lights go red and the
					// gauges empty, so no resource level is revealed.
					detailBioMonitorTxt0.text = "--%";
					detailBioMonitorTxt1.text = "--%";
					detailBioMonitorTxt2.text = "--%";
					detailBioMonitorTxt3.text = "--%";

					detailBioMonitorImg0.color = Color.red;
					detailBioMonitorImg1.color = Color.red;
					detailBioMonitorImg2.color = Color.red;
					detailBioMonitorImg3.color = Color.red;

					detailBioMonitorOxygenImg.fillAmount = 0;
					detailBioMonitorCarbonImg.fillAmount = 0;
					detailBioMonitorFoodImg.fillAmount = 0;
					detailBioMonitorOxygenTxt.text = "--";
					detailBioMonitorCarbonTxt.text = "--";
					detailBioMonitorFoodTxt.text = "--";
				}
				break;
			// The hull monitor shows each of its five module_health values as "H+n%" and passes
			// each one to UpdateAnim.
			case "HULLMONITOR":
				pnlDetailTitle.text = hullMonitor.mod.title + " " + DescriptionScript.getLevel() + " " + hullMonitor.mod.level;
				if (hullMonitor.mod.power == 1) 
				{
					pnlDetailTxtRel.text = hullMonitor.mod.reliability+"%";
					pnlDetailHullMonitorTxt1.text = "H+"+hullMonitor.module1_health+"%";
					pnlDetailHullMonitorTxt2.text = "H+"+hullMonitor.module2_health+"%";
					pnlDetailHullMonitorTxt3.text = "H+"+hullMonitor.module3_health+"%";
					pnlDetailHullMonitorTxt4.text = "H+"+hullMonitor.module4_health+"%";
					pnlDetailHullMonitorTxt5.text = "H+"+hullMonitor.module5_health+"%";
					// UpdateAnim gets true only when a module's health is exactly 100; 99 and any
					// other value pass false.
					if (hullMonitor.module1_health == 100) {
						this.UpdateAnim ("HULLMONITOR1", true);
					} else {
						this.UpdateAnim ("HULLMONITOR1", false);
					}
					if (hullMonitor.module2_health == 100) {
						this.UpdateAnim ("HULLMONITOR2", true);
					} else {
						this.UpdateAnim ("HULLMONITOR2", false);
					}
					if (hullMonitor.module3_health == 100) {
						this.UpdateAnim ("HULLMONITOR3", true);
					} else {
						this.UpdateAnim ("HULLMONITOR3", false);
					}
					if (hullMonitor.module4_health == 100) {
						this.UpdateAnim ("HULLMONITOR4", true);
					} else {
						this.UpdateAnim ("HULLMONITOR4", false);
					}
					if (hullMonitor.module5_health == 100) {
						this.UpdateAnim ("HULLMONITOR5", true);
					} else {
						this.UpdateAnim ("HULLMONITOR5", false);
					}
				}else
				{
					// Unlike the other modules, an unpowered hull monitor still prints its real
					// reliability and never runs the repair cue. UpdateAnim is not called here, so
					// the five animations keep the state from the last powered call.
					pnlDetailTxtRel.text = hullMonitor.mod.reliability+"%";
					pnlDetailHullMonitorTxt1.text = "--%";
					pnlDetailHullMonitorTxt2.text = "--%";
					pnlDetailHullMonitorTxt3.text = "--%";
					pnlDetailHullMonitorTxt4.text = "--%";
					pnlDetailHullMonitorTxt5.text = "--%";
				}
				break;
			// The tank monitor has no power check and shows only its title, with no level.
			// Hydrogen and water use the same 0 to 10000 scale as the bio gauges, so 2500 shows a
			// quarter fill and "25.00%".
			case "TANKMONITOR":
				pnlDetailTitle.text = tankMonitor.mod.title;
				pnlDetailTxtRel.text = "--%";
				pnlDetailTankMonitorImg4.fillAmount = hydrogen/10000f;
				pnlDetailTankMonitorImg5.fillAmount = water/10000f;
				pnlDetailTankMonitorTxt4.text = (hydrogen/100f).ToString("F")+"%";
				pnlDetailTankMonitorTxt5.text = (water/100f).ToString("F")+"%";
				break;
			// The fuel cell monitor has no power check, so cell colours and ratings are always
			// live. Only the output total below depends on the power flag.
			case "FUELCELLMONITOR":
				pnlDetailTitle.text = fuelCellMonitor.mod.title;
				pnlDetailTxtRel.text = "--%";
				if (fuelCellMonitor.cell1 == 1) 
					{pnlDetailFuelCellMonitorBtn1.image.color = Color.green;}
					else
					{pnlDetailFuelCellMonitorBtn1.image.color = Color.red;}
				if (fuelCellMonitor.cell2 == 1) 
					{pnlDetailFuelCellMonitorBtn2.image.color = Color.green;}
					else
					{pnlDetailFuelCellMonitorBtn2.image.color = Color.red;}  
				if (fuelCellMonitor.cell3 == 1) 
					{pnlDetailFuelCellMonitorBtn3.image.color = Color.green;}
					else
					{pnlDetailFuelCellMonitorBtn3.image.color = Color.red;}  
				if (fuelCellMonitor.cell4 == 1) 
					{pnlDetailFuelCellMonitorBtn4.image.color = Color.green;}
					else
					{pnlDetailFuelCellMonitorBtn4.image.color = Color.red;}
				// Each diff is rated "GOOD" when strictly positive, and "LOW" when zero or
				// negative.
				if(waterDiff > 0)
				{pnlDetailFuelCellMonitorTxt3.text = "GOOD";}
				else
				{pnlDetailFuelCellMonitorTxt3.text = "LOW";}
				if(oxygenDiff > 0)
				{pnlDetailFuelCellMonitorTxt1.text = "GOOD";}
				else
				{pnlDetailFuelCellMonitorTxt1.text = "LOW";}
				if(hydrogenDiff > 0)
				{pnlDetailFuelCellMonitorTxt2.text = "GOOD";}
				else
				{pnlDetailFuelCellMonitorTxt2.text = "LOW";}
				// Output is the sum of 100 * power * cell over the four cells. Example: power 1
				// with cells 1, 0, 1, 1 gives 300, shown as "300.00". With power 0 the total is
				// always 0, shown as "0.00".
				pnlDetailFuelCellMonitorTxt4.text = (100*(fuelCellMonitor.mod.power*fuelCellMonitor.cell1)+100*(fuelCellMonitor.mod.power*fuelCellMonitor.cell2)+100*(fuelCellMonitor.mod.power*fuelCellMonitor.cell3)+100*(fuelCellMonitor.mod.power*fuelCellMonitor.cell4)).ToString("F");
				break;
			// The cryo chamber cases share one set of widgets and have no power check. Health
			// above 60 is green, above 40 is yellow and anything else is red, so 50 shows yellow
			// and 40 shows red.
			case "CRYOCHAMBER1":
				pnlDetailTitle.text = cryoChamber1.mod.title;
				pnlDetailTxtRel.text = cryoChamber1.mod.reliability+"%";
				pnlDetailCryoTxt1.text = cryoChamber1.mod.health+"%";
				if (cryoChamber1.mod.health > 60) {pnlDetailCryoImg1.color = Color.green;}
				else if (cryoChamber1.mod.health > 40) {pnlDetailCryoImg1.color = Color.yellow;}
				else {pnlDetailCryoImg1.color = Color.red;}
				// Oxygen above 2000 is GOOD and above 1500 is LOW. Example: 1800 is LOW, and 1500
				// exactly is DANGER.
				if (oxygen > 2000) 
				{
					pnlDetailCryoTxt2.text = "GOOD";
					pnlDetailCryoImg2.color = Color.green;
				}else if (oxygen > 1500) 
				{
					pnlDetailCryoTxt2.text = "LOW";
					pnlDetailCryoImg2.color = Color.yellow;
				}else 
				{
					pnlDetailCryoTxt2.text = "DANGER";
					pnlDetailCryoImg2.color = Color.red;
				}
				// Food has a wider LOW band: anything above 0 up to 2000 is LOW, and only 0 or
				// less is DANGER.
				if (food > 2000) 
				{
					pnlDetailCryoTxt3.text = "GOOD";
					pnlDetailCryoImg3.color = Color.green;
				}else if (food > 0) 
				{
					pnlDetailCryoTxt3.text = "LOW";
					pnlDetailCryoImg3.color = Color.yellow;
				}else 
				{
					pnlDetailCryoTxt3.text = "DANGER";
					pnlDetailCryoImg3.color = Color.red;
				}
				// Carbon dioxide is rated the other way round, because a higher value is worse:
				// under 500 is GOOD, under 1000 is LOW, and 1000 or more is DANGER.
				if (carbondioxide < 500) 
				{
					pnlDetailCryoTxt4.text = "GOOD";
					pnlDetailCryoImg4.color = Color.green;
				}else if (carbondioxide < 1000) 
				{
					pnlDetailCryoTxt4.text = "LOW";
					pnlDetailCryoImg4.color = Color.yellow;
				}else 
				{
					pnlDetailCryoTxt4.text = "DANGER";
					pnlDetailCryoImg4.color = Color.red;
				}
				// Reliability is printed twice, in the header and in this row. Here it is also
				// coloured: above 70 green, above 50 yellow, else red, so 70 shows yellow.
				pnlDetailCryoTxt5.text = cryoChamber1.mod.reliability+"%";
				if (cryoChamber1.mod.reliability > 70) {pnlDetailCryoImg5.color = Color.green;}
				else if (cryoChamber1.mod.reliability > 50) {pnlDetailCryoImg5.color = Color.yellow;}
				else {pnlDetailCryoImg5.color = Color.red;}
				break;
			// Identical to CRYOCHAMBER1, with the same thresholds, read from cryoChamber2 and
			// drawn into the same widgets.
			case "CRYOCHAMBER2":
				pnlDetailTitle.text = cryoChamber2.mod.title;
				pnlDetailTxtRel.text = cryoChamber2.mod.reliability+"%";
				pnlDetailCryoTxt1.text = cryoChamber2.mod.health+"%";
				if (cryoChamber2.mod.health > 60) {pnlDetailCryoImg1.color = Color.green;}
				else if (cryoChamber2.mod.health > 40) {pnlDetailCryoImg1.color = Color.yellow;}
				else {pnlDetailCryoImg1.color = Color.red;}
				if (oxygen > 2000) 
				{
					pnlDetailCryoTxt2.text = "GOOD";
					pnlDetailCryoImg2.color = Color.green;
				}else if (oxygen > 1500) 
				{
					pnlDetailCryoTxt2.text = "LOW";
					pnlDetailCryoImg2.color = Color.yellow;
				}else 
				{
					pnlDetailCryoTxt2.text = "DANGER";
					pnlDetailCryoImg2.color = Color.red;
				}
				if (food > 2000) 
				{
					pnlDetailCryoTxt3.text = "GOOD";
					pnlDetailCryoImg3.color = Color.green;
				}else if (food > 0) 
				{
					pnlDetailCryoTxt3.text = "LOW";
					pnlDetailCryoImg3.color = Color.yellow;
				}else 
				{
					pnlDetailCryoTxt3.text = "DANGER";
					pnlDetailCryoImg3.color = Color.red;
				}
				if (carbondioxide < 500) 
				{
					pnlDetailCryoTxt4.text = "GOOD";
					pnlDetailCryoImg4.color = Color.green;
				}else if (carbondioxide < 1000) 
				{
					pnlDetailCryoTxt4.text = "LOW";
					pnlDetailCryoImg4.color = Color.yellow;
				}else 
				{
					pnlDetailCryoTxt4.text = "DANGER";
					pnlDetailCryoImg4.color = Color.red;
				}
				pnlDetailCryoTxt5.text = cryoChamber2.mod.reliability+"%";
				if (cryoChamber2.mod.reliability > 70) {pnlDetailCryoImg5.color = Color.green;}
				else if (cryoChamber2.mod.reliability > 50) {pnlDetailCryoImg5.color = Color.yellow;}
				else {pnlDetailCryoImg5.color = Color.red;}
				break;
			// Identical to CRYOCHAMBER1, with the same thresholds, read from cryoChamber3 and
			// drawn into the same widgets.
			case "CRYOCHAMBER3":
				pnlDetailTitle.text = cryoChamber3.mod.title;
				pnlDetailTxtRel.text = cryoChamber3.mod.reliability+"%";
				pnlDetailCryoTxt1.text = cryoChamber3.mod.health+"%";
				if (cryoChamber3.mod.health > 60) {pnlDetailCryoImg1.color = Color.green;}
				else if (cryoChamber3.mod.health > 40) {pnlDetailCryoImg1.color = Color.yellow;}
				else {pnlDetailCryoImg1.color = Color.red;}
				if (oxygen > 2000) 
				{
					pnlDetailCryoTxt2.text = "GOOD";
					pnlDetailCryoImg2.color = Color.green;
				}else if (oxygen > 1500) 
				{
					pnlDetailCryoTxt2.text = "LOW";
					pnlDetailCryoImg2.color = Color.yellow;
				}else 
				{
					pnlDetailCryoTxt2.text = "DANGER";
					pnlDetailCryoImg2.color = Color.red;
				}
				if (food > 2000) 
				{
					pnlDetailCryoTxt3.text = "GOOD";
					pnlDetailCryoImg3.color = Color.green;
				}else if (food > 0) 
				{
					pnlDetailCryoTxt3.text = "LOW";
					pnlDetailCryoImg3.color = Color.yellow;
				}else 
				{
					pnlDetailCryoTxt3.text = "DANGER";
					pnlDetailCryoImg3.color = Color.red;
				}
				if (carbondioxide < 500) 
				{
					pnlDetailCryoTxt4.text = "GOOD";
					pnlDetailCryoImg4.color = Color.green;
				}else if (carbondioxide < 1000) 
				{
					pnlDetailCryoTxt4.text = "LOW";
					pnlDetailCryoImg4.color = Color.yellow;
				}else 
				{
					pnlDetailCryoTxt4.text = "DANGER";
					pnlDetailCryoImg4.color = Color.red;
				}
				pnlDetailCryoTxt5.text = cryoChamber3.mod.reliability+"%";
				if (cryoChamber3.mod.reliability > 70) {pnlDetailCryoImg5.color = Color.green;}
				else if (cryoChamber3.mod.reliability > 50) {pnlDetailCryoImg5.color = Color.yellow;}
				else {pnlDetailCryoImg5.color = Color.red;}
				break;
			// The life support view shows its own reliability, the reliability and power state of
			// the three cryo chambers, and a health bar for each chamber.
			case "LIFESUPPORT":
				pnlDetailTitle.text = lifeSupport.mod.title + " " + DescriptionScript.getLevel() + " " + lifeSupport.mod.level;
				if (lifeSupport.mod.power == 1) 
				{ 
					pnlDetailTxtRel.text = lifeSupport.mod.reliability+"%";
					detailSupportTxt0.text = "R+"+lifeSupport.mod.reliability+"%";
					detailSupportTxt1.text = "R+"+cryoChamber1.mod.reliability+" % ";
					detailSupportTxt2.text = "R+"+cryoChamber2.mod.reliability+" % ";
					detailSupportTxt3.text = "R+"+cryoChamber3.mod.reliability+"%";

					if (lifeSupport.mod.power == 0) {detailSupportImg0.color = Color.red;}
					else
					{detailSupportImg0.color = Color.green;}
					if (cryoChamber1.mod.power == 0) {detailSupportImg1.color = Color.red;}
					else
					{detailSupportImg1.color = Color.green;}
					if (cryoChamber2.mod.power == 0) {detailSupportImg2.color = Color.red;}
					else
					{detailSupportImg2.color = Color.green;}
					if (cryoChamber3.mod.power == 0) {detailSupportImg3.color = Color.red;}
					else
					{detailSupportImg3.color = Color.green;}

					// Chamber health is on a 0 to 100 scale, so dividing by 100 gives the fill.
					// Example: health 80 fills 0.8 of the bar.
					detailSupportCryo1Img.fillAmount = cryoChamber1.mod.health/100f;
					detailSupportCryo2Img.fillAmount = cryoChamber2.mod.health/100f;
					detailSupportCryo3Img.fillAmount = cryoChamber3.mod.health/100f;
					detailSupportCryo1Txt.text = "H+"+cryoChamber1.mod.health+"%";
					detailSupportCryo2Txt.text = "H+"+cryoChamber2.mod.health+"%";
					detailSupportCryo3Txt.text = "H+"+cryoChamber3.mod.health+"%";
				}else
				{
					pnlDetailTxtRel.text = "--%";
					if (currentTab != "MCHECK") 
					{
						if(lifeSupport.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
					// Unpowered life support blanks every row, reds every light and empties every
					// bar, even when the chambers themselves are powered.
					detailSupportTxt0.text = "--%";
					detailSupportTxt1.text = "--%";
					detailSupportTxt2.text = "--%";
					detailSupportTxt3.text = "--%";

					detailSupportImg0.color = Color.red;
					detailSupportImg1.color = Color.red;
					detailSupportImg2.color = Color.red;
					detailSupportImg3.color = Color.red;

					detailSupportCryo1Img.fillAmount = 0;
					detailSupportCryo2Img.fillAmount = 0;
					detailSupportCryo3Img.fillAmount = 0;
					detailSupportCryo1Txt.text = "H+--%";
					detailSupportCryo2Txt.text = "H+--%";
					detailSupportCryo3Txt.text = "H+--%";
				}
				break;
			// The plantation title has no level suffix. The resource rows are only filled when the
			// plantation is powered.
			case "PLANTATION":
				pnlDetailTitle.text = plantation.mod.title;
				if (plantation.mod.power == 1) 
				{
					pnlDetailTxtRel.text = plantation.mod.reliability+"%";
					pnlDetailPlantationImg.color = Color.green;
					pnlDetailPlantationTxt0.text = "R+"+plantation.mod.reliability+"%";
					// carbonDiff is read the opposite way to the other diffs: a positive value
					// shows "HIGH" and zero or below shows "GOOD".
					if (carbonDiff > 0) {pnlDetailPlantationTxt1.text = "HIGH";} else {pnlDetailPlantationTxt1.text = "GOOD";}
					if (waterDiff > 0) {pnlDetailPlantationTxt4.text = "GOOD";} else {pnlDetailPlantationTxt4.text = "LOW";}
					if (oxygenDiff > 0) {pnlDetailPlantationTxt2.text = "GOOD";} else {pnlDetailPlantationTxt2.text = "LOW";}
					if (foodDiff > 0) {pnlDetailPlantationTxt3.text = "GOOD";} else {pnlDetailPlantationTxt3.text = "LOW";}
				}else
				{
					// Placeholders are written before the repair cue, but both only write separate
					// controls and swBtnRepair, so their order has no effect on the result.
					pnlDetailTxtRel.text = "--%";
					pnlDetailPlantationImg.color = Color.red;
					pnlDetailPlantationTxt0.text = "--%";
					pnlDetailPlantationTxt1.text = "-.--";
					pnlDetailPlantationTxt2.text = "-.--";
					pnlDetailPlantationTxt3.text = "-.--";
					pnlDetailPlantationTxt4.text = "-.--";
					if (currentTab != "MCHECK") 
					{
						if(plantation.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
				}
				break;
			// The O2 generator view rates water, oxygen and hydrogen from their diffs, using the
			// same strictly-positive test as elsewhere.
			case "O2GENERATOR":
				pnlDetailTitle.text = o2Generator.mod.title;
				if (o2Generator.mod.power == 1) 
				{
					pnlDetailTxtRel.text = o2Generator.mod.reliability+"%";
					pnlDetailO2GeneratorImg.color = Color.green;
					pnlDetailO2GeneratorTxt0.text = "R+"+o2Generator.mod.reliability+"%";
					if (waterDiff > 0) {pnlDetailO2GeneratorTxt1.text = "GOOD";} else {pnlDetailO2GeneratorTxt1.text = "LOW";}
					if (oxygenDiff > 0) {pnlDetailO2GeneratorTxt2.text = "GOOD";} else {pnlDetailO2GeneratorTxt2.text = "LOW";}
					if (hydrogenDiff > 0) {pnlDetailO2GeneratorTxt3.text = "GOOD";} else {pnlDetailO2GeneratorTxt3.text = "LOW";}
				}else
				{
					// Unpowered O2 generator: red light, placeholders and the shared repair cue
					// when its reliability is 0.
					pnlDetailTxtRel.text = "--%";
					pnlDetailO2GeneratorImg.color = Color.red;
					pnlDetailO2GeneratorTxt0.text = "--%";
					pnlDetailO2GeneratorTxt1.text = "-.--";
					pnlDetailO2GeneratorTxt2.text = "-.--";
					pnlDetailO2GeneratorTxt3.text = "-.--";
					if (currentTab != "MCHECK") 
					{
						if(o2Generator.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
				}
				break;
			// The CO2 reclaimer view rates carbon dioxide with the inverted "HIGH"/"GOOD" sense,
			// and rates hydrogen and water with the usual "GOOD"/"LOW" test.
			case "CO2RECLAIMER":
				pnlDetailTitle.text = co2Reclaimer.mod.title;
				if (co2Reclaimer.mod.power == 1) 
				{
					pnlDetailTxtRel.text = co2Reclaimer.mod.reliability+"%";
					pnlDetailCO2ReclaimerImg.color = Color.green;
					pnlDetailCO2ReclaimerTxt0.text = "R+"+co2Reclaimer.mod.reliability+"%";
					if (carbonDiff > 0) {pnlDetailCO2ReclaimerTxt1.text = "HIGH";} else {pnlDetailCO2ReclaimerTxt1.text = "GOOD";}
					if (hydrogenDiff > 0) {pnlDetailCO2ReclaimerTxt2.text = "GOOD";} else {pnlDetailCO2ReclaimerTxt2.text = "LOW";}
					if (waterDiff > 0) {pnlDetailCO2ReclaimerTxt3.text = "GOOD";} else {pnlDetailCO2ReclaimerTxt3.text = "LOW";}
				}else
				{
					// Unpowered CO2 reclaimer: same placeholder and repair cue pattern as the
					// other unpowered modules.
					pnlDetailTxtRel.text = "--%";
					pnlDetailCO2ReclaimerImg.color = Color.red;
					pnlDetailCO2ReclaimerTxt0.text = "--%";
					pnlDetailCO2ReclaimerTxt1.text = "-.--";
					pnlDetailCO2ReclaimerTxt2.text = "-.--";
					pnlDetailCO2ReclaimerTxt3.text = "-.--";
					if (currentTab != "MCHECK") 
					{
						if(co2Reclaimer.mod.reliability == 0)
						{
							if (swBtnRepair) 
							{
								swBtnRepair = false;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
							} else 
							{
								swBtnRepair = true;
								pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp1;
							}
						}
					}
				}
				break;
			}
		}
	}
}
