/*
 * Hides the game's UI panels, runs the options window, and keeps game state in PlayerPrefs. It
 * also routes each module's button to its detail view and keeps the module animators in step with
 * boolean mirror flags. LoadUserData reads each key, or writes its default if the key is missing,
 * and can trigger ResetUserData followed by SaveUserData partway through. SaveUserData writes back
 * the same keys and then asks each module object to save itself. For animations, UpdateAnim sets a
 * flag and its animator together; SaveAnimStates and LoadAnimStates copy between them in groups
 * chosen by a module index from 0 to 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Turns off each panel listed below, so the scene starts with no detail, shade, option, help
	/// or message panel showing until other code opens one.
	/// </summary>
	private void SetObjectStates() {
		// PANELS
		pnlDetailCost.SetActive (false);
		pnlDetailReq.SetActive (false);
		pnlDetailProg.SetActive (false);
		pnlDetailStat.SetActive (false);
		pnlShade.SetActive (false);
		pnlDetailPowerPlant.SetActive (false);
		pnlDetailPowerDist.SetActive (false);
		pnlDetailStorage.SetActive (false);
		pnlDetailBattery.SetActive (false);
		pnlDetailAnn.SetActive (false);
		pnlDetailBioMonitor.SetActive (false);
		pnlDetailHullMonitor.SetActive (false);
		pnlDetailFuelCellMonitor.SetActive (false);
		pnlDetailTankMonitor.SetActive (false);
		pnlDetailLifeSupport.SetActive (false);
		pnlDetailCryoChamber.SetActive (false);
		pnlDetailPlantation.SetActive (false);
		pnlDetailCO2Reclaimer.SetActive (false);
		pnlDetailO2Generator.SetActive (false);
		pnlDetailWindow.SetActive (false);
		pnlAnn.SetActive (false);
		pnlOption.SetActive (false);
		pnlOver.SetActive (false);
		pnlHelp.SetActive (false);
		pnlMessagePnlYN.SetActive (false);
		pnlMessagePnlOK.SetActive (false);
		pnlMessage.SetActive (false);
	}

	/*
	 * 	MENU OPTIONS
	 */

	// Open the option window and hide any other windows and pause everything
	private void OpenOptionWindow() {
		// Raised before the panel appears and cleared in CloseOptionWindow, so the flag brackets
		// the whole time the options panel is up.
		waitingResponse = true;
		SoundManager.instance.PauseAmbient ();
		pnlOption.SetActive (true);
		// An open detail window is closed but remembered in detailInBg, so CloseOptionWindow can
		// reopen it. With no detail open, the shade is shown here instead and hidden again on
		// close.
		if (detailOpen) {
			detailInBg = true;
			CloseDetailWindow ();
		} else {
			pnlShade.SetActive (true);
		}
		// Update the values for the sliders
		sliderOptionSound.value = SoundManager.instance.levelSound;
		sliderOptionMusic.value = SoundManager.instance.levelMusic;
	}

	// Close the option window and unpause any pauses
	private void CloseOptionWindow() {
		pnlOption.SetActive (false);
		// Mirrors the branch in OpenOptionWindow: reopen the remembered detail window, or hide the
		// shade that was shown for the options panel.
		if (detailInBg) {
			OpenDetailWindow ();
		} else {
			pnlShade.SetActive (false);
		}
		// The flag is cleared only after the panels are restored, and the ambient sound resumes
		// last.
		waitingResponse = false;
		SoundManager.instance.UnPauseAmbient();
	}

	// Back to the main menu
	private void BackToTheMainMenu() {
		// State is written to PlayerPrefs before LoadScene(0) replaces this scene with the one at
		// build index 0.
		SaveUserData ();
		SceneManager.LoadScene (0);
	}

	// Adjust the sound level based on the slider
	public void SoundSettingChange() {
		// The sound level is stored and saved on each slider change. Unlike MusicSettingChange,
		// nothing here applies the new level to playing audio.
		SoundManager.instance.levelSound = sliderOptionSound.value;
		SoundManager.instance.SaveSoundSettings ();
	}

	// Adjust the music level based on the slider
	public void MusicSettingChange() {
		SoundManager.instance.levelMusic = sliderOptionMusic.value;
		// Music is applied at once through UpdateMusicVolume before the settings are saved.
		SoundManager.instance.UpdateMusicVolume();
		SoundManager.instance.SaveSoundSettings ();
	}

	/*	DATA HANDLING	*/

	// Load game data
	private void LoadUserData() {
		// Load Game Conditions (CONDITIONS)
		string key = "BIO_SCALE";
		// Each key in this method follows one pattern: read it if present, otherwise use a default
		// and write it at once so the next load finds it. Defaults here must stay equal to those
		// in ResetUserData.
		if (PlayerPrefs.HasKey (key)) {
			bioScale = PlayerPrefs.GetInt (key);
		} else {
			bioScale = 4;
			PlayerPrefs.SetInt (key, bioScale);
		}
		key = "DIFFICULTY_MULTIPLIER";
		if (PlayerPrefs.HasKey (key)) {
			difficultyMultiplier = PlayerPrefs.GetInt (key);
		} else {
			difficultyMultiplier = 3;
			PlayerPrefs.SetInt (key, difficultyMultiplier);
		}
		// RESET_GAME is read after the two condition keys above, so a reset overwrites their
		// loaded values with 4 and 3.
		key = "RESET_GAME";
		if (PlayerPrefs.HasKey (key)) {
			reset_game = PlayerPrefs.GetInt (key);
		} else {
			reset_game = 0;
			PlayerPrefs.SetInt (key, reset_game);
		}
		// A stored flag of 1 resets every field and then saves, which writes all keys, including
		// RESET_GAME as 0, so the reset happens once. Keys read after this point return the reset
		// values: a stored CURRENT_SCORE1 of 50 is rewritten as 0 and loads as 0. SaveUserData
		// also calls ReportScore and each module's SaveUserData, so those module references must
		// be set before LoadUserData runs.
		if (reset_game == 1) {
			ResetUserData ();
			SaveUserData ();
		}

		key = "CURRENT_SCORE1";
		if (PlayerPrefs.HasKey (key)) {
			currentScore1 = PlayerPrefs.GetInt (key);
		} else {
			currentScore1 = 0;
			PlayerPrefs.SetInt (key, currentScore1);
		}
		key = "CURRENT_SCORE2";
		if (PlayerPrefs.HasKey (key)) {
			currentScore2 = PlayerPrefs.GetInt (key);
		} else {
			currentScore2 = 0;
			PlayerPrefs.SetInt (key, currentScore2);
		}
		key = "CURRENT_SCORE3";
		if (PlayerPrefs.HasKey (key)) {
			currentScore3 = PlayerPrefs.GetInt (key);
		} else {
			currentScore3 = 0;
			PlayerPrefs.SetInt (key, currentScore3);
		}
		key = "CURRENT_SCORE4";
		if (PlayerPrefs.HasKey (key)) {
			currentScore4 = PlayerPrefs.GetInt (key);
		} else {
			currentScore4 = 0;
			PlayerPrefs.SetInt (key, currentScore4);
		}

		key = "GAME_MODE";
		if (PlayerPrefs.HasKey (key)) {
			currentGameMode = PlayerPrefs.GetString (key);
		} else {
			currentGameMode = "STORY";
			PlayerPrefs.SetString (key, currentGameMode);
		}
		key = "CURRENT_OBJECTIVE";
		if (PlayerPrefs.HasKey (key)) {
			currentObjective = PlayerPrefs.GetInt (key);
		} else {
			currentObjective = 0;
			PlayerPrefs.SetInt (key, currentObjective);
		}
		key = "CURRENT_OBJECTIVE_STATE1";
		if (PlayerPrefs.HasKey (key)) {
			currentObjectiveState1 = PlayerPrefs.GetInt (key);
		} else {
			currentObjectiveState1 = 0;
			PlayerPrefs.SetInt (key, currentObjectiveState1);
		}
		key = "CURRENT_OBJECTIVE_STATE2";
		if (PlayerPrefs.HasKey (key)) {
			currentObjectiveState2 = PlayerPrefs.GetInt (key);
		} else {
			currentObjectiveState2 = 0;
			PlayerPrefs.SetInt (key, currentObjectiveState2);
		}
		key = "CURRENT_OBJECTIVE_STATE3";
		if (PlayerPrefs.HasKey (key)) {
			currentObjectiveState3 = PlayerPrefs.GetInt (key);
		} else {
			currentObjectiveState3 = 0;
			PlayerPrefs.SetInt (key, currentObjectiveState3);
		}
		key = "STORY_COUNTER";
		if (PlayerPrefs.HasKey (key)) {
			storyCounter = PlayerPrefs.GetInt (key);
			// The stored counter is stepped back by one on load, but not from 1 or 0. A saved 3
			// loads as 2; a saved 1 (question answered) stays 1, so the question is not asked again.
			if (storyCounter > 1) {
				storyCounter--;
			}
		} else {
			// A first run stores 0, the same value ResetUserData uses.
			storyCounter = 0;
			PlayerPrefs.SetInt (key, storyCounter);
		}
		key = "TUTORIAL_OK";
		if (PlayerPrefs.HasKey (key)) {
			// The flag is stored as an int; only 1 loads as true, and any other stored number
			// loads as false.
			tutorialOK = PlayerPrefs.GetInt (key) == 1;
		} else {
			tutorialOK = false;
			PlayerPrefs.SetInt (key, 0);
		}
		key = "CURRENT_TUTORIAL_MESSAGE";
		if (PlayerPrefs.HasKey (key)) {
			currentMsgIndex = PlayerPrefs.GetInt (key);
		} else {
			currentMsgIndex = 0;
			PlayerPrefs.SetInt (key, currentMsgIndex);
		}
		// load system messages
		key = "SYSTEM_MESSAGE0";
		// The four log lines load in order 0 to 3. The first two have text defaults and the last
		// two start empty.
		if (PlayerPrefs.HasKey (key)) {
			txtLogMsg0 = PlayerPrefs.GetString (key);
		} else {
			txtLogMsg0 = "Logging system ready!";
			PlayerPrefs.SetString (key, txtLogMsg0);
		}
		key = "SYSTEM_MESSAGE1";
		if (PlayerPrefs.HasKey (key)) {
			txtLogMsg1 = PlayerPrefs.GetString (key);
		} else {
			txtLogMsg1 = "Initiating log...";
			PlayerPrefs.SetString (key, txtLogMsg1);
		}
		key = "SYSTEM_MESSAGE2";
		if (PlayerPrefs.HasKey (key)) {
			txtLogMsg2 = PlayerPrefs.GetString (key);
		} else {
			txtLogMsg2 = string.Empty;
			PlayerPrefs.SetString (key, txtLogMsg2);
		}
		key = "SYSTEM_MESSAGE3";
		if (PlayerPrefs.HasKey (key)) {
			txtLogMsg3 = PlayerPrefs.GetString (key);
		} else {
			txtLogMsg3 = string.Empty;
			PlayerPrefs.SetString (key, txtLogMsg3);
		}

		// Load Public Game Data (RESOURCES)
		key = "MISSION_DAY";
		// Mission day counts from 1 while the mission counter counts from 0.
		if (PlayerPrefs.HasKey (key)) {
			missionDay = PlayerPrefs.GetInt (key);
		} else {
			missionDay = 1;
			PlayerPrefs.SetInt (key, missionDay);
		}
		key = "MISSION_COUNTER";
		if (PlayerPrefs.HasKey (key)) {
			missionCounter = PlayerPrefs.GetInt (key);
		} else {
			missionCounter = 0;
			PlayerPrefs.SetInt (key, missionCounter);
		}
		// Each Get call must use the same type as the matching Set in SaveUserData: memory, point,
		// oxygen, carbon dioxide, food, hydrogen and water are floats; component and electricity
		// values are ints.
		key = "RESOURCE_MEMORY";
		if (PlayerPrefs.HasKey (key)) {
			memory = PlayerPrefs.GetFloat (key);
		} else {
			memory = 0f;
			PlayerPrefs.SetFloat (key, memory);
		}
		key = "RESOURCE_POINT";
		if (PlayerPrefs.HasKey (key)) {
			point = PlayerPrefs.GetFloat (key);
		} else {
			point = 800f;
			PlayerPrefs.SetFloat (key, point);
		}
		key = "RESOURCE_COMPONENT";
		if (PlayerPrefs.HasKey (key)) {
			component = PlayerPrefs.GetInt (key);
		} else {
			component = 1000;
			PlayerPrefs.SetInt (key, component);
		}
		key = "RESOURCE_ELECTRICITY";
		if (PlayerPrefs.HasKey (key)) {
			electricity = PlayerPrefs.GetInt (key);
		} else {
			electricity = 0;
			PlayerPrefs.SetInt (key, electricity);
		}
		key = "RESOURCE_ELECTRICITY_GEN";
		if (PlayerPrefs.HasKey (key)) {
			electricityGen = PlayerPrefs.GetInt (key);
		} else {
			electricityGen = 0;
			PlayerPrefs.SetInt (key, electricityGen);
		}
		key = "RESOURCE_OXYGEN";
		if (PlayerPrefs.HasKey (key)) {
			oxygen = PlayerPrefs.GetFloat (key);
		} else {
			// These starting amounts (2070, 7000, 8000 and 6000) are repeated in ResetUserData and
			// must change together with it.
			oxygen = 2070f;
			PlayerPrefs.SetFloat (key, oxygen);
		}
		key = "RESOURCE_CARBONDIOXIDE";
		if (PlayerPrefs.HasKey (key)) {
			carbondioxide = PlayerPrefs.GetFloat (key);
		} else {
			carbondioxide = 0f;
			PlayerPrefs.SetFloat (key, carbondioxide);
		}
		key = "RESOURCE_FOOD";
		if (PlayerPrefs.HasKey (key)) {
			food = PlayerPrefs.GetFloat (key);
		} else {
			food = 7000f;
			PlayerPrefs.SetFloat (key, food);
		}
		key = "RESOURCE_HYDROGEN";
		if (PlayerPrefs.HasKey (key)) {
			hydrogen = PlayerPrefs.GetFloat (key);
		} else {
			hydrogen = 8000f;
			PlayerPrefs.SetFloat (key, hydrogen);
		}
		key = "RESOURCE_WATER";
		if (PlayerPrefs.HasKey (key)) {
			water = PlayerPrefs.GetFloat (key);
		} else {
			water = 6000f;
			PlayerPrefs.SetFloat (key, water);
		}
	}

	// Reset all game data
	private void ResetUserData() {
		// Game CONDITIONS
		bioScale = 4;
		// Together with bioScale above, these restore the first-run defaults used by LoadUserData.
		// Setting reset_game to 0 stops the reset repeating once SaveUserData writes it.
		difficultyMultiplier = 3;
		reset_game = 0;
		// Current Game SCORE
		currentScore1 = 0;
		currentScore2 = 0;
		currentScore3 = 0;
		currentScore4 = 0;
		// Game MODE (story, survival)
		currentGameMode = "STORY";
		currentObjective = 0;
		currentObjectiveState1 = 0;
		currentObjectiveState2 = 0;
		currentObjectiveState3 = 0;
		// Zeroing storyCounter and currentMsgIndex and clearing tutorialOK restarts the story and
		// tutorial progress on the next load.
		storyCounter = 0;
		currentMsgIndex = 0;
		tutorialOK = false;
		// LOG system messages
		txtLogMsg0 = "Logging system ready!";
		txtLogMsg1 = "Initiating log...";
		txtLogMsg2 = string.Empty;
		txtLogMsg3 = string.Empty;

		// RESOURCES
		missionDay = 1;
		// Same values as the defaults in LoadUserData's resource section.
		missionCounter = 0;
		memory = 0f;
		point = 800f;
		component = 1000;
		electricity = 0;
		electricityGen = 0;
		oxygen = 2070f;
		carbondioxide = 0f;
		food = 7000f;
		hydrogen = 8000f;
		water = 6000f;

		// MODULES
		powerPlant1.ResetUserData ();
		// Each module object resets its own fields through its own ResetUserData; the manager only
		// holds the references, listed in the same order as in SaveUserData.
		powerPlant2.ResetUserData ();
		powerdist.ResetUserData ();
		ann.ResetUserData ();
		battery1.ResetUserData ();
		battery2.ResetUserData ();
		battery3.ResetUserData ();
		storageControl.ResetUserData ();
		bioMonitor.ResetUserData ();
		hullMonitor.ResetUserData ();
		tankMonitor.ResetUserData ();
		fuelCellMonitor.ResetUserData ();
		cryoChamber1.ResetUserData ();
		cryoChamber2.ResetUserData ();
		cryoChamber3.ResetUserData ();
		lifeSupport.ResetUserData ();
		plantation.ResetUserData ();
		o2Generator.ResetUserData ();
		co2Reclaimer.ResetUserData ();
	}

	// SAVE all data
	private void SaveUserData() {
		// Save the score first
		ReportScore();
		// SAVE Game Data
		PlayerPrefs.SetInt ("BIO_SCALE", bioScale);
		// Key strings must match those read in LoadUserData exactly; a mismatch would make the
		// next load write and use the default instead.
		PlayerPrefs.SetInt ("DIFFICULTY_MULTIPLIER", difficultyMultiplier);
		PlayerPrefs.SetInt ("RESET_GAME", reset_game);
		PlayerPrefs.SetInt ("CURRENT_SCORE1", currentScore1);
		PlayerPrefs.SetInt ("CURRENT_SCORE2", currentScore2);
		PlayerPrefs.SetInt ("CURRENT_SCORE3", currentScore3);
		PlayerPrefs.SetInt ("CURRENT_SCORE4", currentScore4);
		PlayerPrefs.SetString ("GAME_MODE", currentGameMode);
		PlayerPrefs.SetInt ("CURRENT_OBJECTIVE", currentObjective);
		PlayerPrefs.SetInt ("CURRENT_OBJECTIVE_STATE1", currentObjectiveState1);
		PlayerPrefs.SetInt ("CURRENT_OBJECTIVE_STATE2", currentObjectiveState2);
		PlayerPrefs.SetInt ("CURRENT_OBJECTIVE_STATE3", currentObjectiveState3);
		PlayerPrefs.SetInt ("STORY_COUNTER", storyCounter);
		PlayerPrefs.SetInt ("CURRENT_TUTORIAL_MESSAGE", currentMsgIndex);
		// Stored as 1 or 0 to match the == 1 check used on load.
		PlayerPrefs.SetInt ("TUTORIAL_OK", tutorialOK ? 1 : 0);
		PlayerPrefs.SetString ("SYSTEM_MESSAGE0", txtLogMsg0);
		PlayerPrefs.SetString ("SYSTEM_MESSAGE1", txtLogMsg1);
		PlayerPrefs.SetString ("SYSTEM_MESSAGE2", txtLogMsg2);
		PlayerPrefs.SetString ("SYSTEM_MESSAGE3", txtLogMsg3);

		// SAVE RESOURCES
		PlayerPrefs.SetInt ("MISSION_DAY", missionDay);
		PlayerPrefs.SetInt ("MISSION_COUNTER", missionCounter);
		// Float and int setters follow the same per-key types as LoadUserData.
		PlayerPrefs.SetFloat ("RESOURCE_MEMORY", memory);
		PlayerPrefs.SetFloat ("RESOURCE_POINT", point);
		PlayerPrefs.SetInt ("RESOURCE_COMPONENT", component);
		PlayerPrefs.SetInt ("RESOURCE_ELECTRICITY", electricity);
		PlayerPrefs.SetInt ("RESOURCE_ELECTRICITY_GEN", electricityGen);
		PlayerPrefs.SetFloat ("RESOURCE_OXYGEN", oxygen);
		PlayerPrefs.SetFloat ("RESOURCE_CARBONDIOXIDE", carbondioxide);
		PlayerPrefs.SetFloat ("RESOURCE_FOOD", food);
		PlayerPrefs.SetFloat ("RESOURCE_HYDROGEN", hydrogen);
		PlayerPrefs.SetFloat ("RESOURCE_WATER", water);

		// SAVE MODULES
		powerPlant1.SaveUserData ();
		// Module state is saved by each module object after the manager's own keys.
		powerPlant2.SaveUserData ();
		powerdist.SaveUserData ();
		ann.SaveUserData ();
		battery1.SaveUserData ();
		battery2.SaveUserData ();
		battery3.SaveUserData ();
		storageControl.SaveUserData ();
		bioMonitor.SaveUserData ();
		hullMonitor.SaveUserData ();
		tankMonitor.SaveUserData ();
		fuelCellMonitor.SaveUserData ();
		cryoChamber1.SaveUserData ();
		cryoChamber2.SaveUserData ();
		cryoChamber3.SaveUserData ();
		lifeSupport.SaveUserData ();
		plantation.SaveUserData ();
		o2Generator.SaveUserData ();
		co2Reclaimer.SaveUserData ();
	}

	/*
	 * 	MODULE CONTROL
	 * 	----------------
	 * 	BUTTON CLICKS
	 */
	private void BtnPowerPlant1Click () {
		// Each click handler sets currentDetail first, so it already names this module when
		// OpenDetailWindow and ShowDetailInfo run, and fills the description text before the
		// window opens.
		currentDetail = "POWERPLANT1";
		pnlDetailDescTxt.text = powerPlant1.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnPowerPlant2Click () {
		currentDetail = "POWERPLANT2";
		pnlDetailDescTxt.text = powerPlant2.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnPowerDistClick () {
		currentDetail = "POWERDIST";
		pnlDetailDescTxt.text = powerdist.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnAnnClick () {
		currentDetail = "ANN";
		pnlDetailDescTxt.text = ann.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnBattery1Click () {
		currentDetail = "BATTERY1";
		pnlDetailDescTxt.text = battery1.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnBattery2Click () {
		currentDetail = "BATTERY2";
		pnlDetailDescTxt.text = battery2.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnBattery3Click () {
		currentDetail = "BATTERY3";
		pnlDetailDescTxt.text = battery3.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnStorageControlClick () {
		currentDetail = "STORAGE";
		pnlDetailDescTxt.text = storageControl.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}

	private void BtnBioMonitorClick () {
		currentDetail = "BIOMONITOR";
		pnlDetailDescTxt.text = bioMonitor.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnHullMonitorClick () {
		currentDetail = "HULLMONITOR";
		pnlDetailDescTxt.text = hullMonitor.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
		// After the window opens, the five hull sub-animators are re-driven from their stored
		// flags, so each lamp shows the state last set through UpdateAnim.
		animHullMonitor1.SetBool ("On", animSwHullMonitor1);
		animHullMonitor2.SetBool ("On", animSwHullMonitor2);
		animHullMonitor3.SetBool ("On", animSwHullMonitor3);
		animHullMonitor4.SetBool ("On", animSwHullMonitor4);
		animHullMonitor5.SetBool ("On", animSwHullMonitor5);
	}
	private void BtnTankMonitorClick () {
		currentDetail = "TANKMONITOR";
		pnlDetailDescTxt.text = tankMonitor.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnFuelCellMonitorClick () {
		currentDetail = "FUELCELLMONITOR";
		pnlDetailDescTxt.text = fuelCellMonitor.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	// Change the state of the fuel cell
	private void ChangeStateFuelCell1 () {
		// Toggles the cell: 1 becomes 0, and any other value, such as 0 or 2, becomes 1.
		// UpdateResources then runs with the new cell state.
		if (fuelCellMonitor.cell1 == 1) {
			fuelCellMonitor.cell1 = 0;
		} else {
			fuelCellMonitor.cell1 = 1;
		}
		UpdateResources ();
	}
	private void ChangeStateFuelCell2 () {
		if (fuelCellMonitor.cell2 == 1) {
			fuelCellMonitor.cell2 = 0;
		} else {
			fuelCellMonitor.cell2 = 1;
		}
		UpdateResources ();
	}
	private void ChangeStateFuelCell3 () {
		if (fuelCellMonitor.cell3 == 1) {
			fuelCellMonitor.cell3 = 0;
		} else {
			fuelCellMonitor.cell3 = 1;
		}
		UpdateResources ();
	}
	private void ChangeStateFuelCell4 () {
		if (fuelCellMonitor.cell4 == 1) {
			fuelCellMonitor.cell4 = 0;
		} else {
			fuelCellMonitor.cell4 = 1;
		}
		UpdateResources ();
	}
	private void BtnCryoChamber1Click () {
		currentDetail = "CRYOCHAMBER1";
		pnlDetailDescTxt.text = cryoChamber1.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnCryoChamber2Click () {
		currentDetail = "CRYOCHAMBER2";
		pnlDetailDescTxt.text = cryoChamber2.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnCryoChamber3Click () {
		currentDetail = "CRYOCHAMBER3";
		pnlDetailDescTxt.text = cryoChamber3.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnLifeSupportClick () {
		currentDetail = "LIFESUPPORT";
		pnlDetailDescTxt.text = lifeSupport.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
	}
	private void BtnPlantationClick () {
		currentDetail = "PLANTATION";
		pnlDetailDescTxt.text = plantation.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
		// A multiplier of 40 sets the slider to 0.4. Assigning the value here can also raise the
		// slider's onValueChanged event.
		pnlDetailPlantationSlider.value = plantation.multiplier / 100f;	// Set the slider (range 0 - 1 relative to 0 - 100)
	}
	private void BtnO2GeneratorClick () {
		currentDetail = "O2GENERATOR";
		pnlDetailDescTxt.text = o2Generator.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
		// Same 0 to 1 mapping as the plantation slider, applied after ShowDetailInfo.
		pnlDetailO2GeneratorSlider.value = o2Generator.multiplier / 100f;	// Set the slider (range 0 - 1 relative to 0 - 100)
	}
	private void BtnCo2ReclaimerClick () {
		currentDetail = "CO2RECLAIMER";
		pnlDetailDescTxt.text = co2Reclaimer.mod.desc;
		OpenDetailWindow();
		ShowDetailInfo ();
		pnlDetailCO2ReclaimerSlider.value = co2Reclaimer.multiplier / 100f;	// Set the slider (range 0 - 1 relative to 0 - 100)
	}

	// Initial animation states
	private void SetInitialAnimStates() {
		// A power value of exactly 1 means on, and anything else means off. Each mod.id is matched
		// against UpdateAnim's case labels; an id with no matching case changes nothing.
		if (powerPlant1.mod.power == 1) UpdateAnim (powerPlant1.mod.id, true); else UpdateAnim (powerPlant1.mod.id, false);
		if (powerPlant2.mod.power == 1) UpdateAnim (powerPlant2.mod.id, true); else UpdateAnim (powerPlant2.mod.id, false);
		if (powerdist.mod.power == 1) UpdateAnim (powerdist.mod.id, true); else UpdateAnim (powerdist.mod.id, false);
		 // The ANN animator is switched on whatever its power value is.
		 UpdateAnim (ann.mod.id, true);
		if (battery1.mod.power == 1) UpdateAnim (battery1.mod.id, true); else UpdateAnim (battery1.mod.id, false);
		if (battery2.mod.power == 1) UpdateAnim (battery2.mod.id, true); else UpdateAnim (battery2.mod.id, false);
		if (battery3.mod.power == 1) UpdateAnim (battery3.mod.id, true); else UpdateAnim (battery3.mod.id, false);
		if (storageControl.mod.power == 1) UpdateAnim (storageControl.mod.id, true); else UpdateAnim (storageControl.mod.id, false);
		if (bioMonitor.mod.power == 1) UpdateAnim (bioMonitor.mod.id, true); else UpdateAnim (bioMonitor.mod.id, false);
		// Calling HULLMONITOR with true pushes the five stored sub-lamp flags to their animators
		// before the next line sets the monitor itself from its power value.
		UpdateAnim ("HULLMONITOR", true);
		if (hullMonitor.mod.power == 1) UpdateAnim (hullMonitor.mod.id, true); else UpdateAnim (hullMonitor.mod.id, false);
		// A sub-lamp is on only at health exactly 100; a health of 99 turns it off.
		if (hullMonitor.module1_health == 100) UpdateAnim ("HULLMONITOR1", true); else UpdateAnim ("HULLMONITOR1", false);
		if (hullMonitor.module2_health == 100) UpdateAnim ("HULLMONITOR2", true); else UpdateAnim ("HULLMONITOR2", false);
		if (hullMonitor.module3_health == 100) UpdateAnim ("HULLMONITOR3", true); else UpdateAnim ("HULLMONITOR3", false);
		if (hullMonitor.module4_health == 100) UpdateAnim ("HULLMONITOR4", true); else UpdateAnim ("HULLMONITOR4", false);
		if (hullMonitor.module5_health == 100) UpdateAnim ("HULLMONITOR5", true); else UpdateAnim ("HULLMONITOR5", false);
		if (lifeSupport.mod.power == 1) UpdateAnim (lifeSupport.mod.id, true); else UpdateAnim (lifeSupport.mod.id, false);
		if (plantation.mod.power == 1) UpdateAnim (plantation.mod.id, true); else UpdateAnim (plantation.mod.id, false);
		if (o2Generator.mod.power == 1) UpdateAnim (o2Generator.mod.id, true); else UpdateAnim (o2Generator.mod.id, false);
		if (co2Reclaimer.mod.power == 1) UpdateAnim (co2Reclaimer.mod.id, true); else UpdateAnim (co2Reclaimer.mod.id, false);
	}

	// Save the current animation states
	public void SaveAnimStates (int moduleIndex) {
		// Copies each animator's current "On" parameter into its flag, for the group picked by
		// moduleIndex, so LoadAnimStates with the same index can restore it. An index outside 0 to
		// 4 matches no case and changes nothing.
		switch (moduleIndex) {
		case 0:
			animSwPowerPlant1 = animPowerPlant1.GetBool ("On");
			animSwPowerPlant2 = animPowerPlant2.GetBool ("On");
			animSwPowerDist = animPowerDist.GetBool ("On");
			break;
		case 1:
			animSwAnn = animAnn.GetBool ("On");
			animSwBattery1 = animBattery1.GetBool ("On");
			animSwBattery2 = animBattery2.GetBool ("On");
			animSwBattery3 = animBattery3.GetBool ("On");
			animSwStorage = animStorageControl.GetBool ("On");
			break;
		case 2:
			animSwBioMonitor = animBioMonitor.GetBool ("On");
			// Only the main hull monitor animator is captured here; the five sub-lamp flags change
			// only through UpdateAnim.
			animSwHullMonitor = animHullMonitor.GetBool ("On");
			break;
		case 3:
			animSwLifeSupport = animLifeSupport.GetBool ("On");
			break;
		case 4:
			animSwPlantation = animPlantation.GetBool ("On");
			animSwO2Generator = animO2Generator.GetBool ("On");
			animSwCO2Claimer = animCO2Claimer.GetBool ("On");
			break;
		}
	}

	// Load the states from the animation states
	public void LoadAnimStates (int moduleIndex) {
		// The index is recorded before the switch, so it is stored even when it matches no case
		// and no animator is touched.
		currentModuleIndex = moduleIndex;
		switch (moduleIndex) {
		case 0:
			animPowerPlant1.SetBool ("On", animSwPowerPlant1);
			animPowerPlant2.SetBool ("On", animSwPowerPlant2);
			animPowerDist.SetBool ("On", animSwPowerDist);
			break;
		case 1:
			animAnn.SetBool ("On", animSwAnn);
			animBattery1.SetBool ("On", animSwBattery1);
			animBattery2.SetBool ("On", animSwBattery2);
			animBattery3.SetBool ("On", animSwBattery3);
			animStorageControl.SetBool ("On", animSwStorage);
			break;
		case 2:
			animBioMonitor.SetBool ("On", animSwBioMonitor);
			animHullMonitor.SetBool ("On", animSwHullMonitor);
			break;
		case 3:
			animLifeSupport.SetBool ("On", animSwLifeSupport);
			break;
		case 4:
			animPlantation.SetBool ("On", animSwPlantation);
			animO2Generator.SetBool ("On", animSwO2Generator);
			animCO2Claimer.SetBool ("On", animSwCO2Claimer);
			break;
		}
	}

	// Update the Animation state
	public void UpdateAnim(string system, bool state) {
		// Each case sets the flag first and then drives the animator from it, keeping the two
		// equal. A system string with no matching case changes nothing.
		switch (system) {
		case "POWERPLANT1":
			animSwPowerPlant1 = state;
			animPowerPlant1.SetBool ("On", animSwPowerPlant1);
			break;
		case "POWERPLANT2":
			animSwPowerPlant2 = state;
			animPowerPlant2.SetBool ("On", animSwPowerPlant2);
			break;
		case "POWERDIST":
			animSwPowerDist = state;
			animPowerDist.SetBool("On", animSwPowerDist);
			break;
		case "ANN":
			animSwAnn = state;
			animAnn.SetBool ("On", animSwAnn);
			break;
		case "BATTERY1":
			animSwBattery1 = state;
			animBattery1.SetBool ("On", animSwBattery1);
			break;
		case "BATTERY2":
			animSwBattery2 = state;
			animBattery2.SetBool ("On", animSwBattery2);
			break;
		case "BATTERY3":
			animSwBattery3 = state;
			animBattery3.SetBool ("On", animSwBattery3);
			break;
		case "STORAGE":
			animSwStorage = state;
			animStorageControl.SetBool ("On", animSwStorage);
			break;
		case "BIOMONITOR":
			animSwBioMonitor = state;
			animBioMonitor.SetBool ("On", animSwBioMonitor);
			break;
		case "HULLMONITOR":
			// Besides its own state, this case re-applies the five sub-lamp flags unchanged, which
			// is how SetInitialAnimStates and the hull click refresh them.
			animSwHullMonitor = state;
			animHullMonitor.SetBool ("On", animSwHullMonitor);
			animHullMonitor1.SetBool ("On", animSwHullMonitor1);
			animHullMonitor2.SetBool ("On", animSwHullMonitor2);
			animHullMonitor3.SetBool ("On", animSwHullMonitor3);
			animHullMonitor4.SetBool ("On", animSwHullMonitor4);
			animHullMonitor5.SetBool ("On", animSwHullMonitor5);
			break;
		case "HULLMONITOR1":
			animSwHullMonitor1 = state;
			animHullMonitor1.SetBool ("On", animSwHullMonitor1);
			break;
		case "HULLMONITOR2":
			animSwHullMonitor2 = state;
			animHullMonitor2.SetBool ("On", animSwHullMonitor2);
			break;
		case "HULLMONITOR3":
			animSwHullMonitor3 = state;
			animHullMonitor3.SetBool ("On", animSwHullMonitor3);
			break;
		case "HULLMONITOR4":
			animSwHullMonitor4 = state;
			animHullMonitor4.SetBool ("On", animSwHullMonitor4);
			break;
		case "HULLMONITOR5":
			animSwHullMonitor5 = state;
			animHullMonitor5.SetBool ("On", animSwHullMonitor5);
			break;
		case "LIFESUPPORT":
			animSwLifeSupport = state;
			animLifeSupport.SetBool ("On", animSwLifeSupport);
			break;
		case "PLANTATION":
			animSwPlantation = state;
			animPlantation.SetBool ("On", animSwPlantation);
			break;
		case "O2GENERATOR":
			animSwO2Generator = state;
			animO2Generator.SetBool ("On", animSwO2Generator);
			break;
		case "CO2RECLAIMER":
			animSwCO2Claimer = state;
			animCO2Claimer.SetBool ("On", animSwCO2Claimer);
			break;
		}
	}
}
