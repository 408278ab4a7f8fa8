/*
 * Runs the station's detail window and the main game clock. A module is picked by the string in
 * currentDetail, and each switch maps that string to its panel or module object: unknown strings,
 * including "NULL" and "ALARMDET", fall through and do nothing. Opening, tab navigation and the
 * action and cancel buttons all route through that string to the chosen module's mod object.
 * Update counts frames into ticks and, on each tick, advances days, updates busy modules, sets
 * alarms, moves power between the batteries, refreshes the UI and checks for game over. The tick
 * pauses while gameOver or waitingResponse is set.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour 
{	
	/// <summary>
	/// currentDetail must already hold the module key before this runs, because OpenCloseDiagrams
	/// and CurrentDetailSchemeUpdate both read it to pick what to show.
	/// </summary>
	private void OpenDetailWindow()
	{
		pnlShade.SetActive(true);
		pnlDetailWindow.SetActive(true);
		SoundManager.instance.PlaySound("warning_efx");
		OpenCloseDiagrams(true);
		detailOpen = true;
		// Clearing detailInBg here makes the next CloseDetailWindow do the full teardown unless
		// something sets it again.
		detailInBg = false;
		CurrentDetailSchemeUpdate();
	}
	
	/// <summary>
	/// With detailInBg set, only the window frame is hidden: the shade, the diagram, the cost and
	/// status panels and the selected module stay as they are. Without it, the selection is also
	/// reset to "NULL", so later dispatches do nothing until a new module is chosen.
	/// </summary>
	private void CloseDetailWindow()
	{
		if(!detailInBg)
		{
			HideDetailPanels();
			
			// Runs before currentDetail is reset, because OpenCloseDiagrams needs the old key to
			// find which diagram to hide.
			OpenCloseDiagrams(false);
			pnlShade.SetActive(false);
			currentDetail = "NULL";
			currentDetailAction = "NULL";
			SoundManager.instance.PlaySound("warning_efx");
		}
		
		pnlDetailWindow.SetActive(false);
		detailOpen= false;
	}
	
	/// <summary>
	/// Several keys share one panel, for example BATTERY1 to BATTERY3 all toggle pnlDetailBattery,
	/// so the panel shows whichever battery is current.
	/// </summary>
	private void OpenCloseDiagrams(bool state)
	{
		switch(currentDetail)
		{
			case "POWERPLANT1":
			pnlDetailPowerPlant.SetActive(state);
			break;
			
			case "POWERPLANT2":
			pnlDetailPowerPlant.SetActive(state);
			break;
			
			case "POWERDIST":
			pnlDetailPowerDist.SetActive(state);
			break;
			
			case "ANN":
			pnlDetailAnn.SetActive(state);
			break;
			
			case "BATTERY1":
			pnlDetailBattery.SetActive(state);
			break;
			
			case "BATTERY2":
			pnlDetailBattery.SetActive(state);
			break;
			
			case "BATTERY3":
			pnlDetailBattery.SetActive(state);
			break;
			
			case "STORAGE":
			pnlDetailStorage.SetActive(state);
			break;
			
			case "BIOMONITOR":
			pnlDetailBioMonitor.SetActive(state);
			break;
			
			case "HULLMONITOR":
			pnlDetailHullMonitor.SetActive(state);
			break;
			
			case "TANKMONITOR":
			pnlDetailTankMonitor.SetActive(state);
			break;
			
			case "FUELCELLMONITOR":
			pnlDetailFuelCellMonitor.SetActive(state);
			break;
			
			case "LIFESUPPORT":
			pnlDetailLifeSupport.SetActive(state);
			break;
			
			case "CRYOCHAMBER1":
			pnlDetailCryoChamber.SetActive(state);
			break;
			
			case "CRYOCHAMBER2":
			pnlDetailCryoChamber.SetActive(state);
			break;
			
			case "CRYOCHAMBER3":
			pnlDetailCryoChamber.SetActive(state);
			break;
			
			case "PLANTATION":
			pnlDetailPlantation.SetActive(state);
			break;
			
			case "O2GENERATOR":
			pnlDetailO2Generator.SetActive(state);
			break;
			
			case "CO2RECLAIMER":
			pnlDetailCO2Reclaimer.SetActive(state);
			break;			
		}
	}
	
	/// <summary>
	/// Passes the value on to the animator's "State" integer parameter; what each value shows is
	/// decided by the animator's transitions.
	/// </summary>
	public void DetailIndicatorAnim(int val)
	{
		animImgIndicator.SetInteger("State", val);
	}
	
	public void DetailIndicator2Anim(int val)
	{
		animImgIndicator2.SetInteger("State", val);
	}
	
	/// <summary>
	/// The four wrappers fix the pairing of tab name and slot: INFO is 0, MCHECK is 1, ONOFF is 2
	/// and ADDON is 3, matching the order of the module's tabs array.
	/// </summary>
	private void ShowDetailInfo()
	{
		ShowDetailTab("INFO",0);
	}
	
	
	private void ShowDetailMaintenance()
	{
		ShowDetailTab("MCHECK",1);
	}
	
	
	private void ShowDetailOnOff()
	{
		ShowDetailTab("ONOFF",2);
	}
	
	
	private void ShowDetailAddon()
	{
		ShowDetailTab("ADDON",3);
	}
	
	
	/// <summary>
	/// tabsIndex holds one flag per tab slot, where 1 means the tab is available. The selected tab
	/// gets its Over sprite, each other tab gets its Up sprite if its flag is 1 and the Disabled
	/// sprite otherwise. Slot 0 is never checked, so Info always shows as available. The array
	/// needs at least four entries. An unknown tabName only records currentTab and shows the
	/// description panel.
	/// </summary>
	public void NavigateDetailTab(string tabName, int[] tabsIndex)
	{
		currentTab = tabName;
		pnlDetailDesc.SetActive(true);
		switch(tabName)
		{
			case ("INFO"):
				pnlDetailBtnTab1.image.overrideSprite = spBtnTabInfoOver;
				
				if(tabsIndex[1] == 1)
					pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
				else
					pnlDetailBtnTab2.image.overrideSprite = spBtnTabDisabled;
				
				if(tabsIndex[2] == 1)
					pnlDetailBtnTab3.image.overrideSprite = spBtnTabOnOffUp;
				else
					pnlDetailBtnTab3.image.overrideSprite = spBtnTabDisabled;
				
				if(tabsIndex[3] == 1)
					pnlDetailBtnTab4.image.overrideSprite = spBtnTabAddonUp;
				else
					pnlDetailBtnTab4.image.overrideSprite = spBtnTabDisabled;						
				break;
				
				
			case ("MCHECK"):
				pnlDetailBtnTab1.image.overrideSprite = spBtnTabInfoUp;
				pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckOver;

				if(tabsIndex[2] == 1)
					pnlDetailBtnTab3.image.overrideSprite = spBtnTabOnOffUp;
				else
					pnlDetailBtnTab3.image.overrideSprite = spBtnTabDisabled;
				
				if(tabsIndex[3] == 1)
					pnlDetailBtnTab4.image.overrideSprite = spBtnTabAddonUp;
				else
					pnlDetailBtnTab4.image.overrideSprite = spBtnTabDisabled;					
				break;
				
				
			case ("ONOFF"):
				pnlDetailBtnTab1.image.overrideSprite = spBtnTabInfoUp;

				if(tabsIndex[1] == 1)
					pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
				else
					pnlDetailBtnTab2.image.overrideSprite = spBtnTabDisabled;
				
				pnlDetailBtnTab3.image.overrideSprite = spBtnTabOnOffOver;
				
				if(tabsIndex[3] == 1)
					pnlDetailBtnTab4.image.overrideSprite = spBtnTabAddonUp;
				else
					pnlDetailBtnTab4.image.overrideSprite = spBtnTabDisabled;					
				break;
				
				
			case ("ADDON"):
				// The add-on tab is the one case that hides the description panel, which was shown
				// above for every tab.
				pnlDetailDesc.SetActive(false);
				pnlDetailBtnTab1.image.overrideSprite = spBtnTabInfoUp;
				
				if(tabsIndex[1] == 1)
					pnlDetailBtnTab2.image.overrideSprite = spBtnTabMcheckUp0;
				else
					pnlDetailBtnTab2.image.overrideSprite = spBtnTabDisabled;	

				if(tabsIndex[2] == 1)
					pnlDetailBtnTab3.image.overrideSprite = spBtnTabOnOffUp;
				else
					pnlDetailBtnTab3.image.overrideSprite = spBtnTabDisabled;	
				pnlDetailBtnTab4.image.overrideSprite = spBtnTabAddonOver;					
				break;
				
		}
	}
	
	
	
	
	/// <summary>
	/// index must be the slot of TabName in the module's tabs array. If that slot's flag is not 1,
	/// the click is ignored and neither the module nor the tab sprites change. Otherwise the module
	/// shows its own content first, and then the tab bar is redrawn from the same tabs array.
	/// </summary>
	public void ShowDetailTab(string TabName, int index)
	{
		switch(currentDetail)
		{
			case ("POWERPLANT1"):
				if(powerPlant1.mod.tabs[index] == 1)
				{
					powerPlant1.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,powerPlant1.mod.tabs);
				}
			break;	
			
			
			case ("POWERPLANT2"):
				if(powerPlant2.mod.tabs[index] == 1)
				{
					powerPlant2.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,powerPlant2.mod.tabs);
				}
			break;	
			
			
			case ("POWERDIST"):
				if(powerdist.mod.tabs[index] == 1)
				{
					powerdist.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,powerdist.mod.tabs);
				}
			break;
			
			
			case ("ANN"):
				if(ann.mod.tabs[index] == 1)
				{
					ann.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,ann.mod.tabs);
				}
			break;
			
			
			case ("BATTERY1"):
				if(battery1.mod.tabs[index] == 1)
				{
					battery1.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,battery1.mod.tabs);
				}
			break;
			
			
			case ("BATTERY2"):
				if(battery2.mod.tabs[index] == 1)
				{
					battery2.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,battery2.mod.tabs);
				}
			break;

			case ("BATTERY3"):
				if(battery3.mod.tabs[index] == 1)
				{
					battery3.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,battery3.mod.tabs);
				}
			break;
			
			
			case ("STORAGE"):
				if(storageControl.mod.tabs[index] == 1)
				{
					storageControl.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,storageControl.mod.tabs);
				}
			break;
	

			case ("BIOMONITOR"):
				if(bioMonitor.mod.tabs[index] == 1)
				{
					bioMonitor.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,bioMonitor.mod.tabs);
				}
			break;
			
			
			case ("HULLMONITOR"):
				if(hullMonitor.mod.tabs[index] == 1)
				{
					hullMonitor.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,hullMonitor.mod.tabs);
				}
			break;
			
			
			case ("TANKMONITOR"):
				if(tankMonitor.mod.tabs[index] == 1)
				{
					tankMonitor.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,tankMonitor.mod.tabs);
				}
			break;

			
			case ("FUELCELLMONITOR"):
				if(fuelCellMonitor.mod.tabs[index] == 1)
				{
					fuelCellMonitor.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,fuelCellMonitor.mod.tabs);
				}
			break;

			case ("CRYOCHAMBER1"):
				if(cryoChamber1.mod.tabs[index] == 1)
				{
					cryoChamber1.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,cryoChamber1.mod.tabs);
				}
			break;
			
			
			case ("CRYOCHAMBER2"):
				if(cryoChamber2.mod.tabs[index] == 1)
				{
					cryoChamber2.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,cryoChamber2.mod.tabs);
				}
			break;

			case ("CRYOCHAMBER3"):
				if(cryoChamber3.mod.tabs[index] == 1)
				{
					cryoChamber3.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,cryoChamber3.mod.tabs);
				}
			break;
			
			
			case ("LIFESUPPORT"):
				if(lifeSupport.mod.tabs[index] == 1)
				{
					lifeSupport.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,lifeSupport.mod.tabs);
				}
			break;
	

			case ("PLANTATION"):
				if(plantation.mod.tabs[index] == 1)
				{
					plantation.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,plantation.mod.tabs);
				}
			break;
			
			
			case ("O2GENERATOR"):
				if(o2Generator.mod.tabs[index] == 1)
				{
					o2Generator.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,o2Generator.mod.tabs);
				}
			break;
			
			
			case ("CO2RECLAIMER"):
				if(co2Reclaimer.mod.tabs[index] == 1)
				{
					co2Reclaimer.mod.ShowTab(TabName);
					NavigateDetailTab(TabName,co2Reclaimer.mod.tabs);
				}
			break;
		}					
	}
	

	
	/// <summary>
	/// Forwards the shared action button to the current module; the module decides what the click
	/// does.
	/// </summary>
	public void DetailActionBtnClick()
	{
		switch(currentDetail)
		{
			case ("POWERPLANT1"):
				powerPlant1.mod.ActionBtnClick();
			break;	
			
			
			case ("POWERPLANT2"):
				powerPlant2.mod.ActionBtnClick();
			break;	
			
			
			case ("POWERDIST"):
				powerdist.mod.ActionBtnClick();
			break;
			
			
			case ("ANN"):
				ann.mod.ActionBtnClick();
			break;
			
			
			case ("BATTERY1"):
				battery1.mod.ActionBtnClick();
			break;
			
			
			case ("BATTERY2"):
				battery2.mod.ActionBtnClick();
			break;

			case ("BATTERY3"):
				battery3.mod.ActionBtnClick();
			break;
			
			
			case ("STORAGE"):
				storageControl.mod.ActionBtnClick();
			break;
	

			case ("BIOMONITOR"):
				bioMonitor.mod.ActionBtnClick();
			break;
			
			
			case ("HULLMONITOR"):
				hullMonitor.mod.ActionBtnClick();
			break;
			
			
			case ("TANKMONITOR"):
				tankMonitor.mod.ActionBtnClick();
			break;

			
			case ("FUELCELLMONITOR"):
				fuelCellMonitor.mod.ActionBtnClick();
			break;

			case ("CRYOCHAMBER1"):
				cryoChamber1.mod.ActionBtnClick();
			break;
			
			
			case ("CRYOCHAMBER2"):
				cryoChamber2.mod.ActionBtnClick();
			break;

			case ("CRYOCHAMBER3"):
				cryoChamber3.mod.ActionBtnClick();
			break;
			
			
			case ("LIFESUPPORT"):
				lifeSupport.mod.ActionBtnClick();
			break;
	

			case ("PLANTATION"):
				plantation.mod.ActionBtnClick();
			break;
			
			
			case ("O2GENERATOR"):
				o2Generator.mod.ActionBtnClick();
			break;
			
			
			case ("CO2RECLAIMER"):
				co2Reclaimer.mod.ActionBtnClick();
			break;	
		}
	}
	
	
	/// <summary>
	/// Forwards the shared cancel button to the current module in the same way as
	/// DetailActionBtnClick.
	/// </summary>
	private void DetailCancelBtnClick()
	{
		switch(currentDetail)
		{
			case ("POWERPLANT1"):
				powerPlant1.mod.CancelBtnClick();
			break;	
			
			
			case ("POWERPLANT2"):
				powerPlant2.mod.CancelBtnClick();
			break;	
			
			
			case ("POWERDIST"):
				powerdist.mod.CancelBtnClick();
			break;
			
			
			case ("ANN"):
				ann.mod.CancelBtnClick();
			break;
			
			
			case ("BATTERY1"):
				battery1.mod.CancelBtnClick();
			break;
			
			
			case ("BATTERY2"):
				battery2.mod.CancelBtnClick();
			break;

			case ("BATTERY3"):
				battery3.mod.CancelBtnClick();
			break;
			
			
			case ("STORAGE"):
				storageControl.mod.CancelBtnClick();
			break;
	

			case ("BIOMONITOR"):
				bioMonitor.mod.CancelBtnClick();
			break;
			
			
			case ("HULLMONITOR"):
				hullMonitor.mod.CancelBtnClick();
			break;
			
			
			case ("TANKMONITOR"):
				tankMonitor.mod.CancelBtnClick();
			break;

			
			case ("FUELCELLMONITOR"):
				fuelCellMonitor.mod.CancelBtnClick();
			break;

			case ("CRYOCHAMBER1"):
				cryoChamber1.mod.CancelBtnClick();
			break;
			
			
			case ("CRYOCHAMBER2"):
				cryoChamber2.mod.CancelBtnClick();
			break;

			case ("CRYOCHAMBER3"):
				cryoChamber3.mod.CancelBtnClick();
			break;
			
			
			case ("LIFESUPPORT"):
				lifeSupport.mod.CancelBtnClick();
			break;
	

			case ("PLANTATION"):
				plantation.mod.CancelBtnClick();
			break;
			
			
			case ("O2GENERATOR"):
				o2Generator.mod.CancelBtnClick();
			break;
			
			
			case ("CO2RECLAIMER"):
				co2Reclaimer.mod.CancelBtnClick();
			break;			
		}
	}
	
	/// <summary>
	/// Setting waitingResponse pauses the game tick in Update until CloseHelpWindow clears it. The
	/// "ALARMDET" key matches no module case, so tab and button dispatch do nothing while the help
	/// text is open.
	/// </summary>
	public void OpenAlarmHelp()
	{
		waitingResponse = true;
		currentDetail = "ALARMDET";
		OpenHelpWindow();
		// The help body is a text resource whose name is "tips_" followed by the current language
		// value.
		TextAsset fileAsset = (TextAsset)Resources.Load("tips_" + language);
		pnlHelpTitle.text = DescriptionScript.getAlarmDetailTitle();
		pnlHelpTxt.text = fileAsset.text;		
	}
	
	public void OpenHelpWindow()
	{
		pnlShade.SetActive(true);
		pnlHelp.SetActive(true);
	}
	
	/// <summary>
	/// Hides the shade too, even if a detail window opened before the help window is still showing.
	/// </summary>
	public void CloseHelpWindow()
	{
		waitingResponse = false;
		pnlHelp.SetActive(false);
		pnlShade.SetActive(false);
	}
	
	/// <summary>
	/// Hides the cost, requirement, progress and status blocks together, so each module's Set calls
	/// can then turn on only the blocks it needs.
	/// </summary>
	public void HideDetailPanels()
	{
		pnlDetailCost.SetActive(false);
		pnlDetailReq.SetActive(false);
		pnlDetailProg.SetActive(false);
		pnlDetailStat.SetActive(false);
	}
	
	/// <summary>
	/// Each of the two rows is shown only when its flag is true, and its value text is written only
	/// then, so a hidden row keeps whatever text it had before.
	/// </summary>
	public void SetDetailReq(string title, bool pnl1, bool pnl2, string img1, string val1, string img2, string val2)
	{
		pnlDetailReq.SetActive(true);
		pnlDetailReqTitle.text = title;
		
		if(pnl1)
		{
			pnlDetailReqPnl1.SetActive(true);
			pnlDetailReqPnl1Val.text = val1;
		}
		else
		{
			pnlDetailReqPnl1.SetActive(false);
		}
		
		if(pnl2)
		{
			pnlDetailReqPnl2.SetActive(true);
			pnlDetailReqPnl2Val.text = val2;
		}
		else
		{
			pnlDetailReqPnl2.SetActive(false);
		}
		
		
	}
	
	//Circuit,Resource,Sensor,time
	public void SetDetailCost(string title, object[] val)
	{
		
		pnlDetailCost.SetActive(true);
		pnlDetailCostTitle.text = title;
		pnlDetailCostVal1.text = val[0].ToString();
		pnlDetailCostVal2.text = val[1].ToString();
		pnlDetailCostVal3.text = val[2].ToString();
		// The time entry is read through its text form, so it must convert to a plain integer
		// string, or int.Parse throws a FormatException.
		int time = int.Parse(val[3].ToString());
		pnlDetailCostVal4.text = DescriptionScript.getTimeReq(time);
	}
	
	public void SetDetailProg(string title)
	{
		pnlDetailProg.SetActive(true);
		pnlDetailProgTitle.text = title;
	}
	
	/// <summary>
	/// The bar fills with the share of the work that is done. For example, total 300 and remain 120
	/// give (300 - 120) / 300 = 0.6, and the whole minutes are 120 / 60 = 2, which goes to the text
	/// together with the raw remainder.
	/// </summary>
	public void UpdateDetailProgress(int total, int remain)
	{
		float fillAmnt = (float)(total - remain) / (float)total;
		int time = remain/60;
		pnlDetailProgVal.text = DescriptionScript.getTimeProgress(time, remain);

		pnlDetailProgImg.fillAmount = fillAmnt;
	}
	
	/// <summary>
	/// Each of the four status rows is shown only when its bin flag is 1, and its label and value
	/// are written only then. bin, param and val therefore each need at least four entries.
	/// </summary>
	public void SetDetailStat(string title, int[] bin, string[] param, object[] val)
	{
		pnlDetailStat.SetActive(true);
		pnlDetailStatTitle.text = title;
		
		if(bin[0]==1)
		{
			pnlDetailStatPnl1.SetActive(true);
			pnlDetailStatPnl1Param.text = param[0];
			pnlDetailStatPnl1Val.text = val[0].ToString();
		}
		else
		{
			pnlDetailStatPnl1.SetActive(false);
		}
		
		if(bin[1]==1)
		{
			pnlDetailStatPnl2.SetActive(true);
			pnlDetailStatPnl2Param.text = param[1];
			pnlDetailStatPnl2Val.text = val[1].ToString();
		}
		else
		{
			pnlDetailStatPnl2.SetActive(false);
		}
		
		if(bin[2]==1)
		{
			pnlDetailStatPnl3.SetActive(true);
			pnlDetailStatPnl3Param.text = param[2];
			pnlDetailStatPnl3Val.text = val[2].ToString();
		}
		else
		{
			pnlDetailStatPnl3.SetActive(false);
		}
		
		if(bin[3]==1)
		{
			pnlDetailStatPnl4.SetActive(true);
			pnlDetailStatPnl4Param.text = param[3];
			pnlDetailStatPnl4Val.text = val[3].ToString();
		}
		else
		{
			pnlDetailStatPnl4.SetActive(false);
		}
		
		
	}
	
	/// <summary>
	/// An objective is done only when all three of its parts are 1. The reward is 300 points, and
	/// currentObjective moves by 3 because arrayObjective stores three texts per objective. The
	/// part states go back to 0 for the next objective. The check marks and the score update run on
	/// every call, whether or not an objective was completed.
	/// </summary>
	private void UpdateObjective()
	{
		if((currentObjectiveState1 == 1)&&(currentObjectiveState2 == 1)&&(currentObjectiveState3 == 1))
		{
			SoundManager.instance.PlaySound("warning_objective");
			ShowMessageBox(DescriptionScript.getMsgObjectives(currentObjective), "OK");
			point += 300;
			UpdateReliability();
			currentObjective+=3;
			currentObjectiveState1 = 0;
			currentObjectiveState2 = 0;
			currentObjectiveState3 = 0;
			pnlObjTitle.text = DescriptionScript.getObjectiveTitle(currentObjective);
		}
		UpdateObjectiveStates();
		UpdateScore(2); //Objective points
	}

	private void UpdateObjectiveStates()
	{
		if(currentObjectiveState1 == 0)
			pnlObj1Img.overrideSprite = pnlObjSp0;
		else
			pnlObj1Img.overrideSprite = pnlObjSp1;
		// The three texts are read at currentObjective, +1 and +2, so the array must reach
		// currentObjective + 2.
		pnlObj1Txt.text = arrayObjective[currentObjective];
		
		
		if(currentObjectiveState2 == 0)
			pnlObj2Img.overrideSprite = pnlObjSp0;
		else
			pnlObj2Img.overrideSprite = pnlObjSp1;
		pnlObj2Txt.text = arrayObjective[currentObjective+1];
		
		
		if(currentObjectiveState3 == 0)
			pnlObj3Img.overrideSprite = pnlObjSp0;
		else
			pnlObj3Img.overrideSprite = pnlObjSp1;
		pnlObj3Txt.text = arrayObjective[currentObjective+2];
	}
	
	//Main timer and counter
	private void Update()
	{
		// A tick happens when secCounter reaches 30. It is reset to 0 and then counts up one per
		// frame, so after the first tick there is one tick every 31 frames. Update is a per-frame
		// callback, so the tick rate follows the frame rate.
		if(!gameOver && !waitingResponse)
		{
			if(secCounter == 30)
			{
				secCounter = 0;
				
				ShowStorySequence();
				
				// missionCounter is checked before it is incremented: after a reset to 0 it goes
				// straight to 1, so each later day takes 120 ticks.
				if(missionCounter == 120)
				{
					missionCounter = 0;
					missionDay++;
					
					UpdateScore(1); //Day points
					
					// The hazard step happens on days 7, 14, 21 and so on.
					if(missionDay % 7 == 0)
					{
						difficultyMultiplier++; //Hazard level increase every 7 days
					}
					
					#region PlayGames
					if(missionDay == 5)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_DAY_5", 100.0f, (bool success) => { });
					}
					
					// Days 10 and 30 also raise bioScale in addition to reporting progress.
					if(missionDay == 10)
					{
						bioScale++;
						
						Social.ReportProgress("ACHIEVEMENT_ID_DAY_10", 100.0f, (bool success) => { });
					}
					
					if(missionDay == 20)
					{						
						Social.ReportProgress("ACHIEVEMENT_ID_DAY_20", 100.0f, (bool success) => { });
					}
					
					if(missionDay == 30)
					{
						bioScale++;
						
						Social.ReportProgress("ACHIEVEMENT_ID_DAY_30", 100.0f, (bool success) => { });
					}
					
					if(missionDay == 40)
					{	
						Social.ReportProgress("ACHIEVEMENT_ID_DAY_40", 100.0f, (bool success) => { });
					}
					
					if(missionDay == 44)
					{
						Social.ReportProgress("ACHIEVEMENT_ID_DAY_44", 100.0f, (bool success) => { });
					}
					#endregion
					
					// Daily diary and reliability updates stop from day 44 on, but the game is
					// still saved every day.
					if(missionDay<44)	
					{
						ShowDiaryButton(); //Show diary button every day
						UpdateReliability(); //Reliablity check every day
					}
					SaveUserData();
				}
				missionCounter++;
				
				#region Module Updates
				// Only modules whose busy flag is 1 get a tick. The order is fixed, so modules
				// updated earlier change shared values before later ones read them.
				if(powerPlant1.mod.busy == 1)
				{
					powerPlant1.mod.UpdateModule();
				}
				
				if(powerPlant2.mod.busy == 1)
				{
					powerPlant2.mod.UpdateModule();
				}
				
				if(powerdist.mod.busy == 1)
				{
					powerdist.mod.UpdateModule();
				}
				
				if(ann.mod.busy == 1)
				{
					ann.mod.UpdateModule();
				}
				
				if(battery1.mod.busy == 1)
				{
					battery1.mod.UpdateModule();
				}
				
				if(battery2.mod.busy == 1)
				{
					battery2.mod.UpdateModule();
				}

				if(battery3.mod.busy == 1)
				{
					battery3.mod.UpdateModule();
				}
				
				if(storageControl.mod.busy == 1)
				{
					storageControl.mod.UpdateModule();
				}
				
				if(bioMonitor.mod.busy == 1)
				{
					bioMonitor.mod.UpdateModule();
				}
				
				if(hullMonitor.mod.busy == 1)
				{
					hullMonitor.mod.UpdateModule();
				}
				
				if(tankMonitor.mod.busy == 1)
				{
					tankMonitor.mod.UpdateModule();
				}
				
				if(fuelCellMonitor.mod.busy == 1)
				{
					fuelCellMonitor.mod.UpdateModule();
				}

				if(cryoChamber1.mod.busy == 1)
				{
					cryoChamber1.mod.UpdateModule();
				}
				
				if(cryoChamber2.mod.busy == 1)
				{
					cryoChamber2.mod.UpdateModule();
				}

				if(cryoChamber3.mod.busy == 1)
				{
					cryoChamber3.mod.UpdateModule();
				}
				
				if(lifeSupport.mod.busy == 1)
				{
					lifeSupport.mod.UpdateModule();
				}
				
				if(plantation.mod.busy == 1)
				{
					plantation.mod.UpdateModule();
				}
				
				if(o2Generator.mod.busy == 1)
				{
					o2Generator.mod.UpdateModule();
				}
				
				if(co2Reclaimer.mod.busy == 1)
				{
					co2Reclaimer.mod.UpdateModule();
				}
				#endregion
				
				#region Alarm Checks
				//Cryo chamber alarm & HP
				if((cryoChamber1.mod.reliability < 50) || (cryoChamber1.mod.health < 50))
				{
					NavigationManager.instance.SoundAlarm(9);
					if(!notifyAlarmCryo)
					{
						notifyAlarmCryo = true;
						ShowMessageBox(DescriptionScript.getMsgCryoChamber(), "OK");
					}
				}
				else
				{
					NavigationManager.instance.TurnOffAlarm(9);
				}
				
				if((cryoChamber2.mod.reliability < 50) || (cryoChamber2.mod.health < 50))
				{
					NavigationManager.instance.SoundAlarm(8);
					if(!notifyAlarmCryo)
					{
						notifyAlarmCryo = true;
						ShowMessageBox(DescriptionScript.getMsgCryoChamber(), "OK");
					}
				}
				else
				{
					NavigationManager.instance.TurnOffAlarm(8);
				}

				if((cryoChamber3.mod.reliability < 50) || (cryoChamber3.mod.health < 50))
				{
					NavigationManager.instance.SoundAlarm(7);
					if(!notifyAlarmCryo)
					{
						notifyAlarmCryo = true;
						ShowMessageBox(DescriptionScript.getMsgCryoChamber(), "OK");
					}
				}
				else
				{
					NavigationManager.instance.TurnOffAlarm(7);
				}
				//end cryo chamber
				
				//Oxygen LOW
				if(oxygen < 2000)
				{
					NavigationManager.instance.SoundAlarm(6);
					detailBioMonitorOxygenImg.overrideSprite = detailBioMonitorOuter3;
				}
				else
				{
					NavigationManager.instance.TurnOffAlarm(6);
					detailBioMonitorOxygenImg.overrideSprite = detailBioMonitorOuter1;
				}
				
				//Carbon HIGH
				if(carbondioxide > 500)
				{
					NavigationManager.instance.SoundAlarm(5);
					detailBioMonitorCarbonImg.overrideSprite = detailBioMonitorOuter3;
				}
				else
				{
					NavigationManager.instance.TurnOffAlarm(5);
					detailBioMonitorCarbonImg.overrideSprite = detailBioMonitorOuter1;
				}
				
				//Food LOW
				if(food < 2000)
				{
					NavigationManager.instance.SoundAlarm(4);	
					detailBioMonitorFoodImg.overrideSprite = detailBioMonitorOuter3;
				}
				else
				{
					NavigationManager.instance.TurnOffAlarm(4);
					detailBioMonitorFoodImg.overrideSprite = detailBioMonitorOuter1;
				}
				
				//Hull Breach
				if(alarmHullDmg > 0)
				{
					NavigationManager.instance.SoundAlarm(3);
					if(!notifyAlarmHullDmg)
					{
						notifyAlarmHullDmg = true;
						ShowMessageBox(DescriptionScript.getMsgHullDmg(), "OK");
					}
				} 
				else
				{
					NavigationManager.instance.TurnOffAlarm(3);
				}
				
				//Memory Overflow
				if(memory > 85)
				{
					NavigationManager.instance.SoundAlarm(2);
					if(!notifyAlarmMemory)
					{
						notifyAlarmMemory = true;
						ShowMessageBox(DescriptionScript.getMsgMemoryOverflow(), "OK");
						SoundManager.instance.PlaySound("warning_memory");
					}
				} 
				else
				{
					NavigationManager.instance.TurnOffAlarm(2);
				}
				
				//Power Failure
				if(powerdist.mod.power == 0)
				{
					 NavigationManager.instance.SoundAlarm(1);
				} 
				else
				{
					NavigationManager.instance.TurnOffAlarm(1);
				}
				//End Alarm and HP check;
				#endregion
				
				if(electricityGen<0)
				{
						battery1.mod.stored += electricityGen;
						if(battery1.mod.stored<0)
						{
							battery2.mod.stored += battery1.mod.stored;
							battery1.mod.stored = 0;
							if(battery2.mod.stored<0)
							{
								battery3.mod.stored += battery2.mod.stored;
								battery2.mod.stored = 0;
							}
						}
				}
				else if(storageControl.mod.power == 1)
				{
					AddToBattery3(electricityGen);
				}
				
				// electricity is recomputed from the three stores after the transfer, so the UI
				// and the game over check see this tick's totals.
				electricity = battery1.mod.stored + battery2.mod.stored + battery3.mod.stored;
				
				// pointGen is added once per tick, not once per frame.
				point = point + pointGen;
				#region UI update
				//Update TEXT on Module Panel
				txtMemory.text = memory.ToString("F") + "%";
				txtPoint.text = Math.Round(point, 0).ToString();
				txtPointGen.text = Math.Round(pointGen, 2).ToString();
				txtComponent.text = component.ToString();
				txtElectricity.text = electricity.ToString();
				txtElectricityGen.text = electricityGen.ToString();
				
				if(electricityGen > 0)
				{
					//Gen > 0
					txtElectricityGen.color = Color.green;
					NavigationManager.instance.TurnOffAlarm(0);
				}
				else
				{					
					// totalDaysRequired is the days left until 44 plus the stored charge divided
					// by the drain, divided by 10. For example, on day 40 with electricity 200 and
					// gen -10, it is 4 + (-20 / 10) = 2, which is positive, so the text turns red
					// and slot 0 sounds. A generation of exactly 0 gives 0, which shows yellow
					// with no alarm.
					double totalDaysRequired;
					
					if(electricityGen != 0)
						 totalDaysRequired = (44-missionDay) + ((electricity/electricityGen)/10);
					else
						totalDaysRequired = 0;
					
					if(totalDaysRequired > 0)
					{
						//Warning fail
						NavigationManager.instance.SoundAlarm(0);
						txtElectricityGen.color = Color.red;
					}
					else
					{
						//Display yellow to let user know, but no alert
						txtElectricityGen.color = Color.yellow;
						NavigationManager.instance.TurnOffAlarm(0);
					}
				}
				//Consumables text update
				UpdateOxygen();
				UpdateCarbonDioxide();
				UpdateFood();
				UpdateWater();
				UpdateHydrogen();

				//Reliability Update
				UpdateReliability();
				
				//If Detail Panel open
				CurrentDetailSchemeUpdate();
				#endregion
				
				
				// tenSecCounter runs 0, 1, 2 and fires on the tick where it equals 2, so this
				// block runs every third tick.
				if(tenSecCounter == 2)
				{
					tenSecCounter = 0;
					
					
					hullMonitor.RepairModules();
					
					//Cryo chambers Health check
					if(oxygen < 1500 || carbondioxide > 1000 || food == 0)
					{
						int chance = 0;
						int bio = 1;
						int carb = 1;
						// bio and carb are both fixed at 1, so chancefactor is always 3. Unity's
						// integer Random.Range excludes its upper bound, so each chamber
						// independently loses 0, 1 or 2 health.
						int chancefactor = 1;
						if(bio > 0)
							chancefactor += bio;
						if(carb > 0)
							chancefactor += carb;
						
						chance += UnityEngine.Random.Range(0,chancefactor);
						cryoChamber1.mod.health -= chance ;

						chance = 0; 
						chance += UnityEngine.Random.Range(0,chancefactor);
						cryoChamber2.mod.health -= chance;
					
						chance = 0;
						chance += UnityEngine.Random.Range(0,chancefactor);
						cryoChamber3.mod.health -= chance;
					}
					else
					{
						//Health boost if conditions are optimal
						if(cryoChamber1.mod.health<100)
							cryoChamber1.mod.health++;
						if(cryoChamber2.mod.health<100)
							cryoChamber2.mod.health++;
						if(cryoChamber3.mod.health<100)
							cryoChamber3.mod.health++;
					}
				}
				else
				{
					tenSecCounter++;
				}
				//Check if game over
				GameOverCheck();
			}
			else
			{
				//Update sec count
				secCounter++;
			}
			
			// Escape is polled on every frame, not only on ticks, but only while the game is
			// running and not waiting for a response.
			if(Input.GetKeyDown(KeyCode.Escape)) //Option window
			{
				OpenOptionWindow();
			}
		}
	}
}
