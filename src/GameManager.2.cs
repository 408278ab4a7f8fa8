/*
 * Builds the whole game screen once, at start-up. It looks up each named scene object and stores
 * its Text, Button, Image, Slider or Animator in a field. It also wires click and slider events to
 * handler methods, creates one model object per ship system, and loads tab, icon and objective
 * sprites from Resources. With every field in place, it runs the start-up sequence: navigation
 * setup, user data, score, objectives, object states, resources, then the game start. Finally it
 * fills the readouts with placeholders, sets the first animation states, and logs texture memory
 * use. The lookups must come first, because the later lines and calls in this method read the
 * fields assigned here.
 */
using UnityEngine; 
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Registers listeners with AddListener, and UnityEvent listeners add up rather than replace
	/// one another. Each extra call of this method would therefore make every button and slider
	/// fire its handler once more per click, and would also recreate all the system model objects.
	/// </summary>
	public void InitGame() {
		// These three fields are reset to the literal text "NULL", which is a real string and not
		// a null reference. A check for "nothing selected" has to compare against that text.
		this.currentDetail = "NULL";
		this.currentTab = "NULL";
		this.currentDetailAction = "NULL";

		// GameObject.Find matches the exact name and returns only active objects. If a name is
		// misspelled or its object is inactive, Find returns null and the chained GetComponent
		// throws. That stops InitGame at that line and leaves every later field unassigned, so
		// every panel looked up here must be active in the scene when this runs.
		this.txtLog = GameObject.Find ("TxtLog").GetComponent<Text>();
		this.txtMission = GameObject.Find ("TxtMissionDay").GetComponent<Text>();
		this.txtMemory = GameObject.Find ("TxtMemory").GetComponent<Text>();
		this.txtPoint = GameObject.Find ("TxtPoint").GetComponent<Text>();
		this.txtPointGen = GameObject.Find ("TxtPointGen").GetComponent<Text>();
		this.txtComponent = GameObject.Find ("TxtComponent").GetComponent<Text>();
		this.txtElectricity = GameObject.Find ("TxtElectricity").GetComponent<Text>();
		this.txtElectricityGen = GameObject.Find ("TxtElectricityGen").GetComponent<Text>();

		// The three power buttons are found here, and the next block reads their Animators from
		// the same GameObjects. The buttons must be assigned before those GetComponent calls.
		this.btnPowerPlant1 = GameObject.Find ("BtnPowerPlant1").GetComponent<Button>();
		this.btnPowerPlant2 = GameObject.Find ("BtnPowerPlant2").GetComponent<Button>();
		this.btnPowerDist = GameObject.Find ("BtnPowerDist").GetComponent<Button> ();

		// Each Animator is read from the button's own GameObject. If a button has no Animator, the
		// field is left null without an error at this point.
		this.animPowerPlant1 = btnPowerPlant1.GetComponent<Animator> ();
		this.animPowerPlant2 = btnPowerPlant2.GetComponent<Animator> ();
		this.animPowerDist = btnPowerDist.GetComponent<Animator> ();

		// Each method group is wrapped in a UnityAction before it is added. Later blocks pass the
		// method directly, which compiles to the same kind of listener.
		this.btnPowerPlant1.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnPowerPlant1Click));
		this.btnPowerPlant2.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnPowerPlant2Click));
		this.btnPowerDist.onClick.AddListener (new UnityEngine.Events.UnityAction (this.BtnPowerDistClick));

		// Each power plant gets its own model instance, and the number passed matches the digit in
		// its button name. Two model objects are built for the two plant buttons, and one for the
		// distribution button.
		this.powerPlant1 = new PowerPlantScript (1);
		this.powerPlant2 = new PowerPlantScript (2);
		this.powerdist = new PowerDistScript ();

		// Storage and control buttons follow the same three-step pattern as the power block: find
		// the Button, take its Animator, then attach a click handler.
		this.btnAnn = GameObject.Find ("BtnAnn").GetComponent<Button>();
		this.btnBattery1 = GameObject.Find ("BtnBattery1").GetComponent<Button>();
		this.btnBattery2 = GameObject.Find ("BtnBattery2").GetComponent<Button>();
		this.btnBattery3 = GameObject.Find ("BtnBattery3").GetComponent<Button>();
		this.btnStorageControl = GameObject.Find ("BtnStorageControl").GetComponent<Button>();
		this.animAnn = btnAnn.GetComponent<Animator> ();
		this.animBattery1 = btnBattery1.GetComponent<Animator> ();
		this.animBattery2 = btnBattery2.GetComponent<Animator> ();
		this.animBattery3= btnBattery3.GetComponent<Animator> ();
		this.animStorageControl = btnStorageControl.GetComponent<Animator> ();

		this.btnAnn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnAnnClick));
		this.btnBattery1.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnBattery1Click));
		this.btnBattery2.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnBattery2Click));
		this.btnBattery3.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnBattery3Click));
		this.btnStorageControl.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnStorageControlClick));

		// The three batteries are separate instances, numbered 1 to 3 to match BtnBattery1 to
		// BtnBattery3.
		this.ann = new AnnScript ();
		this.battery1 = new BatteryScript (1);
		this.battery2 = new BatteryScript (2);
		this.battery3 = new BatteryScript (3);
		this.storageControl= new StorageControlScript ();

		// Four monitor buttons are found and all four get click handlers below. Only the bio and
		// hull buttons have their Animators cached, so the tank and fuel cell monitors have no
		// button animation field.
		this.btnBioMonitor = GameObject.Find ("BtnBioMonitor").GetComponent<Button>();
		this.btnHullMonitor = GameObject.Find ("BtnHullMonitor").GetComponent<Button>();
		this.btnTankMonitor = GameObject.Find ("BtnTankMonitor").GetComponent<Button>();
		this.btnFuelCellMonitor = GameObject.Find ("BtnFuelCellMonitor").GetComponent<Button>();

		this.bioMonitor = new BioMonitorScript ();
		this.hullMonitor = new HullMonitorScript ();
		this.tankMonitor = new ExternalTankMonitor ();
		this.fuelCellMonitor = new FuelCellMonitor();

		this.animBioMonitor = btnBioMonitor.GetComponent<Animator> ();
		this.animHullMonitor = btnHullMonitor.GetComponent<Animator> ();

		// The hull monitor detail uses five image and text pairs. Their Animators are taken from
		// the images, not from a button.
		this.pnlDetailHullMonitorImg1 = GameObject.Find ("PnlDetailHullMonitorImg1").GetComponent<Image>();
		this.pnlDetailHullMonitorImg2 = GameObject.Find ("PnlDetailHullMonitorImg2").GetComponent<Image>();
		this.pnlDetailHullMonitorImg3 = GameObject.Find ("PnlDetailHullMonitorImg3").GetComponent<Image>();
		this.pnlDetailHullMonitorImg4 = GameObject.Find ("PnlDetailHullMonitorImg4").GetComponent<Image>();
		this.pnlDetailHullMonitorImg5 = GameObject.Find ("PnlDetailHullMonitorImg5").GetComponent<Image>();

		this.pnlDetailHullMonitorTxt1 = GameObject.Find ("PnlDetailHullMonitorTxt1").GetComponent<Text>();
		this.pnlDetailHullMonitorTxt2 = GameObject.Find ("PnlDetailHullMonitorTxt2").GetComponent<Text>();
		this.pnlDetailHullMonitorTxt3 = GameObject.Find ("PnlDetailHullMonitorTxt3").GetComponent<Text>();
		this.pnlDetailHullMonitorTxt4 = GameObject.Find ("PnlDetailHullMonitorTxt4").GetComponent<Text>();
		this.pnlDetailHullMonitorTxt5 = GameObject.Find ("PnlDetailHullMonitorTxt5").GetComponent<Text>();

		this.animHullMonitor1 = pnlDetailHullMonitorImg1.GetComponent<Animator> ();
		this.animHullMonitor2 = pnlDetailHullMonitorImg2.GetComponent<Animator> ();
		this.animHullMonitor3 = pnlDetailHullMonitorImg3.GetComponent<Animator> ();
		this.animHullMonitor4 = pnlDetailHullMonitorImg4.GetComponent<Animator> ();
		this.animHullMonitor5 = pnlDetailHullMonitorImg5.GetComponent<Animator> ();

		this.btnBioMonitor.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnBioMonitorClick));
		this.btnHullMonitor.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnHullMonitorClick));
		this.btnTankMonitor.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnTankMonitorClick));
		this.btnFuelCellMonitor.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnFuelCellMonitorClick));

		// The three cryo chamber buttons get click handlers but no Animator field; only the life
		// support button has its Animator cached.
		this.btnCryoChamber1 = GameObject.Find ("BtnCryoChamber1").GetComponent<Button>();
		this.btnCryoChamber2 = GameObject.Find ("BtnCryoChamber2").GetComponent<Button>();
		this.btnCryoChamber3 = GameObject.Find ("BtnCryoChamber3").GetComponent<Button>();
		this.btnLifeSupport= GameObject.Find ("BtnLifeSupport").GetComponent<Button>();

		this.animLifeSupport = btnLifeSupport.GetComponent<Animator> ();

		this.btnCryoChamber1.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnCryoChamber1Click));
		this.btnCryoChamber2.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnCryoChamber2Click));
		this.btnCryoChamber3.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnCryoChamber3Click));
		this.btnLifeSupport.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnLifeSupportClick));

		// Chambers are numbered 1 to 3. The objects must exist before the end of this method,
		// which reads each one's mod.name into the support panel labels.
		this.cryoChamber1 = new CryoChamberScript (1);
		this.cryoChamber2 = new CryoChamberScript (2);
		this.cryoChamber3 = new CryoChamberScript (3);
		this.lifeSupport = new LifeSupportScript ();

		// Plantation, O2 generator and CO2 reclaimer each get a button, a model object, an
		// Animator and a click handler.
		this.btnPlantation = GameObject.Find ("BtnPlantation").GetComponent<Button>();
		this.btnO2Generator = GameObject.Find ("BtnO2Generator").GetComponent<Button>();
		this.btnCO2Reclaimer = GameObject.Find ("BtnCO2Reclaimer").GetComponent<Button>();

		this.plantation = new PlantationScript ();
		this.o2Generator = new O2GeneratorScript ();
		this.co2Reclaimer = new CO2ReclaimerScript ();

		this.animPlantation = btnPlantation.GetComponent<Animator> ();
		this.animO2Generator = btnO2Generator.GetComponent<Animator> ();
		// This field is named animCO2Claimer and the handler is BtnCo2ReclaimerClick; both
		// spellings are used as they stand, so searches must allow for them.
		this.animCO2Claimer = btnCO2Reclaimer.GetComponent<Animator> ();

		this.btnPlantation.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnPlantationClick));
		this.btnO2Generator.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnO2GeneratorClick));
		this.btnCO2Reclaimer.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BtnCo2ReclaimerClick));

		// Two indicator images, each with its own Animator taken from the image's GameObject.
		this.imgIndicator = GameObject.Find ("ImgIndicator").GetComponent<Image>();
		this.animImgIndicator = imgIndicator.GetComponent<Animator> ();

		this.imgIndicator2 = GameObject.Find ("ImgIndicator2").GetComponent<Image>();
		this.animImgIndicator2 = imgIndicator2.GetComponent<Animator> ();

		// The shade panel is kept as a bare GameObject, not as a component.
		this.pnlShade = GameObject.Find ("PanelShade");

		// The detail window and its description area are stored as GameObjects; the title,
		// reliability and description texts are stored as Text components.
		this.pnlDetailWindow = GameObject.Find ("PanelDetail");
		this.pnlDetailTitle = GameObject.Find ("PnlDetailTitle").GetComponent<Text>();
		this.pnlDetailTxtRel = GameObject.Find ("PnlDetailTxtRel").GetComponent<Text>();
		this.pnlDetailDesc = GameObject.Find ("PnlDetailDesc");
		this.pnlDetailDescTxt = GameObject.Find ("PnlDetailDescTxt").GetComponent<Text>();

		// All three close buttons call the same CloseDetailWindow handler.
		this.pnlDetailBtnClose = GameObject.Find ("PnlDetailBtnClose").GetComponent<Button>();
		this.pnlDetailBtnClose2 = GameObject.Find ("PnlDetailBtnClose2").GetComponent<Button>();
		this.pnlDetailBtnClose3 = GameObject.Find ("PnlDetailBtnClose3").GetComponent<Button>();

		// The four tab buttons open, in order, the info, maintenance, on/off and add-on views.
		this.pnlDetailBtnTab1 = GameObject.Find ("PnlDetailBtnTab1").GetComponent<Button>();
		this.pnlDetailBtnTab2 = GameObject.Find ("PnlDetailBtnTab2").GetComponent<Button>();
		this.pnlDetailBtnTab3 = GameObject.Find ("PnlDetailBtnTab3").GetComponent<Button>();
		this.pnlDetailBtnTab4 = GameObject.Find ("PnlDetailBtnTab4").GetComponent<Button>();

		this.pnlDetailBtnClose.onClick.AddListener(new UnityEngine.Events.UnityAction(this.CloseDetailWindow));
		this.pnlDetailBtnClose2.onClick.AddListener(new UnityEngine.Events.UnityAction(this.CloseDetailWindow));
		this.pnlDetailBtnClose3.onClick.AddListener(new UnityEngine.Events.UnityAction(this.CloseDetailWindow));

		this.pnlDetailBtnTab1.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ShowDetailInfo));
		this.pnlDetailBtnTab2.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ShowDetailMaintenance));
		this.pnlDetailBtnTab3.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ShowDetailOnOff));
		this.pnlDetailBtnTab4.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ShowDetailAddon));

		// Cost section: a title, four value texts and one action button wired to
		// DetailActionBtnClick.
		this.pnlDetailCost = GameObject.Find ("PnlDetailCost");
		this.pnlDetailCostTitle = GameObject.Find ("PnlDetailCostTitle").GetComponent<Text>();
		this.pnlDetailCostVal1 = GameObject.Find ("PnlDetailCostVal1").GetComponent<Text>();
		this.pnlDetailCostVal2 = GameObject.Find ("PnlDetailCostVal2").GetComponent<Text>();
		this.pnlDetailCostVal3 = GameObject.Find ("PnlDetailCostVal3").GetComponent<Text>();
		this.pnlDetailCostVal4 = GameObject.Find ("PnlDetailCostVal4").GetComponent<Text>();
		this.pnlDetailCostBtn = GameObject.Find ("PnlDetailCostBtn").GetComponent<Button>();
		this.pnlDetailCostBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.DetailActionBtnClick));

		// Requirement section: two rows, each kept as a GameObject with its value Text found
		// separately.
		this.pnlDetailReq = GameObject.Find ("PnlDetailReq");
		this.pnlDetailReqTitle = GameObject.Find ("PnlDetailReqTitle").GetComponent<Text>();
		this.pnlDetailReqPnl1 = GameObject.Find ("PnlDetailReqPnl1");
		this.pnlDetailReqPnl1Val = GameObject.Find ("PnlDetailReqPnl1Val").GetComponent<Text>();
		this.pnlDetailReqPnl2 = GameObject.Find ("PnlDetailReqPnl2");
		this.pnlDetailReqPnl2Val = GameObject.Find ("PnlDetailReqPnl2Val").GetComponent<Text>();

		// Progress section: a title, an image, a value text, and a button wired to
		// DetailCancelBtnClick.
		this.pnlDetailProg = GameObject.Find ("PnlDetailProg");
		this.pnlDetailProgTitle = GameObject.Find ("PnlDetailProgTitle").GetComponent<Text>();
		this.pnlDetailProgImg = GameObject.Find ("PnlDetailProgImg").GetComponent<Image>();
		this.pnlDetailProgVal = GameObject.Find ("PnlDetailProgVal").GetComponent<Text>();
		this.pnlDetailProgBtn = GameObject.Find ("PnlDetailProgBtn").GetComponent<Button>();
		this.pnlDetailProgBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.DetailCancelBtnClick));

		// Stat section: four rows, each stored as a GameObject with its own parameter Text and
		// value Text.
		this.pnlDetailStat = GameObject.Find ("PnlDetailStat");
		this.pnlDetailStatTitle = GameObject.Find ("PnlDetailStatTitle").GetComponent<Text>();

		this.pnlDetailStatPnl1 = GameObject.Find ("PnlDetailStatPnl1");
		this.pnlDetailStatPnl1Param = GameObject.Find ("PnlDetailStatPnl1Param").GetComponent<Text>();
		this.pnlDetailStatPnl1Val = GameObject.Find ("PnlDetailStatPnl1Val").GetComponent<Text>();

		this.pnlDetailStatPnl2 = GameObject.Find ("PnlDetailStatPnl2");
		this.pnlDetailStatPnl2Param = GameObject.Find ("PnlDetailStatPnl2Param").GetComponent<Text>();
		this.pnlDetailStatPnl2Val = GameObject.Find ("PnlDetailStatPnl2Val").GetComponent<Text>();

		this.pnlDetailStatPnl3 = GameObject.Find ("PnlDetailStatPnl3");
		this.pnlDetailStatPnl3Param = GameObject.Find ("PnlDetailStatPnl3Param").GetComponent<Text>();
		this.pnlDetailStatPnl3Val = GameObject.Find ("PnlDetailStatPnl3Val").GetComponent<Text>();

		this.pnlDetailStatPnl4 = GameObject.Find ("PnlDetailStatPnl4");
		this.pnlDetailStatPnl4Param = GameObject.Find ("PnlDetailStatPnl4Param").GetComponent<Text>();
		this.pnlDetailStatPnl4Val = GameObject.Find ("PnlDetailStatPnl4Val").GetComponent<Text>();

		// The power plant detail image also carries an Animator, which is cached from the same
		// object.
		this.pnlDetailPowerPlant = GameObject.Find ("PnlDetailPowerPlant");
		this.pnlDetailPowerPlantImg = GameObject.Find ("PnlDetailPowerPlantImg").GetComponent<Image>();
		this.pnlDetailPowerPlantImgAnim = pnlDetailPowerPlantImg.GetComponent<Animator> ();

		// One subpanel per system type is stored as a GameObject.
		this.pnlDetailPowerDist = GameObject.Find ("PnlDetailPowerDist");
		this.pnlDetailStorage = GameObject.Find ("PnlDetailStorage");
		this.pnlDetailBattery = GameObject.Find ("PnlDetailBattery");
		this.pnlDetailAnn = GameObject.Find ("PnlDetailAnn");
		this.pnlDetailBioMonitor = GameObject.Find ("PnlDetailBioMonitor");
		this.pnlDetailHullMonitor = GameObject.Find ("PnlDetailHullMonitor");
		this.pnlDetailTankMonitor = GameObject.Find ("PnlDetailTankMonitor");
		this.pnlDetailFuelCellMonitor = GameObject.Find ("PnlDetailFuelCellMonitor");
		this.pnlDetailLifeSupport = GameObject.Find ("PnlDetailLifeSupport");
		this.pnlDetailCryoChamber = GameObject.Find ("PnlDetailCryoChamber");
		this.pnlDetailPlantation = GameObject.Find ("PnlDetailPlantation");
		this.pnlDetailCO2Reclaimer = GameObject.Find ("PnlDetailCO2Reclaimer");
		this.pnlDetailO2Generator = GameObject.Find ("PnlDetailO2Generator");

		// Resources.Load takes a path under a Resources folder without the file extension. A
		// missing asset returns null instead of throwing, so a wrong path only shows up later as a
		// blank or default image.
		this.spBtnTabInfoUp = Resources.Load<Sprite> ("Sprites/btn_tab_info_up");
		this.spBtnTabInfoOver = Resources.Load<Sprite> ("Sprites/btn_tab_info_over");
		// The maintenance tab has two normal-state sprites, up0 and up1, plus one hover sprite.
		// Every other tab has one of each. The disabled sprite is shared by all tabs.
		this.spBtnTabMcheckUp0 = Resources.Load<Sprite> ("Sprites/btn_tab_mcheck_up0");
		this.spBtnTabMcheckUp1 = Resources.Load<Sprite> ("Sprites/btn_tab_mcheck_up1");
		this.spBtnTabMcheckOver = Resources.Load<Sprite> ("Sprites/btn_tab_mcheck_over");
		this.spBtnTabOnOffUp = Resources.Load<Sprite> ("Sprites/btn_tab_onoff_up");
		this.spBtnTabOnOffOver = Resources.Load<Sprite> ("Sprites/btn_tab_onoff_over");
		this.spBtnTabAddonUp = Resources.Load<Sprite> ("Sprites/btn_tab_addon_up");
		this.spBtnTabAddonOver = Resources.Load<Sprite> ("Sprites/btn_tab_addon_over");
		this.spBtnTabDisabled= Resources.Load<Sprite> ("Sprites/btn_tab_disabled");

		// Power distribution readout: four images and seven texts. Their starting placeholders are
		// written near the end of this method.
		this.powerDistImg0 = GameObject.Find ("PowerDistImg0").GetComponent<Image>();
		this.powerDistImg1 = GameObject.Find ("PowerDistImg1").GetComponent<Image>();
		this.powerDistImg2 = GameObject.Find ("PowerDistImg2").GetComponent<Image>();
		this.powerDistImg3 = GameObject.Find ("PowerDistImg3").GetComponent<Image>();

		this.powerDistTxt0 = GameObject.Find ("PowerDistTxt0").GetComponent<Text>();
		this.powerDistTxt00 = GameObject.Find ("PowerDistTxt00").GetComponent<Text>();
		this.powerDistTxt01 = GameObject.Find ("PowerDistTxt01").GetComponent<Text>();

		this.powerDistTxt1 = GameObject.Find ("PowerDistTxt1").GetComponent<Text>();
		this.powerDistTxt11 = GameObject.Find ("PowerDistTxt11").GetComponent<Text>();

		this.powerDistTxt2 = GameObject.Find ("PowerDistTxt2").GetComponent<Text>();
		this.powerDistTxt22 = GameObject.Find ("PowerDistTxt22").GetComponent<Text>();

		this.powerDistTxt3 = GameObject.Find ("PowerDistTxt3").GetComponent<Text>();

		// The four power distribution cell buttons are only looked up and stored here.
		this.powerDistCellBtn1 = GameObject.Find ("PowerDistCellBtn1").GetComponent<Button>();
		this.powerDistCellBtn2 = GameObject.Find ("PowerDistCellBtn2").GetComponent<Button>();
		this.powerDistCellBtn3 = GameObject.Find ("PowerDistCellBtn3").GetComponent<Button>();
		this.powerDistCellBtn4 = GameObject.Find ("PowerDistCellBtn4").GetComponent<Button>();

		// Storage detail: four images and five texts. DetailStorageTxtX stands apart from the four
		// numbered texts.
		this.detailStorageImg0 = GameObject.Find ("DetailStorageImg0").GetComponent<Image>();
		this.detailStorageImg1 = GameObject.Find ("DetailStorageImg1").GetComponent<Image>();
		this.detailStorageImg2 = GameObject.Find ("DetailStorageImg2").GetComponent<Image>();
		this.detailStorageImg3 = GameObject.Find ("DetailStorageImg3").GetComponent<Image>();

		this.detailStorageTxtX = GameObject.Find ("DetailStorageTxtX").GetComponent<Text>();
		this.detailStorageTxt0 = GameObject.Find ("DetailStorageTxt0").GetComponent<Text>();
		this.detailStorageTxt1 = GameObject.Find ("DetailStorageTxt1").GetComponent<Text>();
		this.detailStorageTxt2= GameObject.Find ("DetailStorageTxt2").GetComponent<Text>();
		this.detailStorageTxt3 = GameObject.Find ("DetailStorageTxt3").GetComponent<Text>();

		// Eleven scheme icons, numbered 00 to 10. Icon 00 is used below as the starting sprite for
		// storage images 1 to 3.
		this.detailBatteryIcon00 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon00");
		this.detailBatteryIcon01 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon01");
		this.detailBatteryIcon02 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon02");
		this.detailBatteryIcon03 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon03");
		this.detailBatteryIcon04 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon04");
		this.detailBatteryIcon05 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon05");
		this.detailBatteryIcon06 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon06");
		this.detailBatteryIcon07 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon07");
		this.detailBatteryIcon08 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon08");
		this.detailBatteryIcon09 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon09");
		this.detailBatteryIcon10 = Resources.Load<Sprite> ("Sprites/detail_scheme_icon10");

		// Life support detail: four status images and texts, then one fill image and two texts for
		// each of the three cryo chambers.
		this.detailSupportImg0 = GameObject.Find ("DetailSupportImg0").GetComponent<Image>();
		this.detailSupportImg1 = GameObject.Find ("DetailSupportImg1").GetComponent<Image>();
		this.detailSupportImg2 = GameObject.Find ("DetailSupportImg2").GetComponent<Image>();
		this.detailSupportImg3 = GameObject.Find ("DetailSupportImg3").GetComponent<Image>();

		this.detailSupportTxt0 = GameObject.Find ("DetailSupportTxt0").GetComponent<Text>();
		this.detailSupportTxt1 = GameObject.Find ("DetailSupportTxt1").GetComponent<Text>();
		this.detailSupportTxt2 = GameObject.Find ("DetailSupportTxt2").GetComponent<Text>();
		this.detailSupportTxt3 = GameObject.Find ("DetailSupportTxt3").GetComponent<Text>();

		this.detailSupportCryo1Img = GameObject.Find ("DetailSupportCryo1Img").GetComponent<Image>();
		this.detailSupportCryo1Txt = GameObject.Find ("DetailSupportCryo1Txt").GetComponent<Text>();
		this.detailSupportCryo1Txt1 = GameObject.Find ("DetailSupportCryo1Txt1").GetComponent<Text>();

		this.detailSupportCryo2Img= GameObject.Find ("DetailSupportCryo2Img").GetComponent<Image>();
		this.detailSupportCryo2Txt = GameObject.Find ("DetailSupportCryo2Txt").GetComponent<Text>();
		this.detailSupportCryo2Txt1 = GameObject.Find ("DetailSupportCryo2Txt1").GetComponent<Text>();

		this.detailSupportCryo3Img = GameObject.Find ("DetailSupportCryo3Img").GetComponent<Image>();
		this.detailSupportCryo3Txt = GameObject.Find ("DetailSupportCryo3Txt").GetComponent<Text>();
		this.detailSupportCryo3Txt1 = GameObject.Find ("DetailSupportCryo3Txt1").GetComponent<Text>();

		// Bio monitor detail: four status images and texts, then fill images and value texts for
		// oxygen, carbon and food.
		this.detailBioMonitorImg0 = GameObject.Find ("DetailBioMonitorImg0").GetComponent<Image>();
		this.detailBioMonitorImg1 = GameObject.Find ("DetailBioMonitorImg1").GetComponent<Image>();
		this.detailBioMonitorImg2 = GameObject.Find ("DetailBioMonitorImg2").GetComponent<Image>();
		this.detailBioMonitorImg3 = GameObject.Find ("DetailBioMonitorImg3").GetComponent<Image>();

		this.detailBioMonitorTxt0= GameObject.Find ("DetailBioMonitorTxt0").GetComponent<Text>();
		this.detailBioMonitorTxt1 = GameObject.Find ("DetailBioMonitorTxt1").GetComponent<Text>();
		this.detailBioMonitorTxt2 = GameObject.Find ("DetailBioMonitorTxt2").GetComponent<Text>();
		this.detailBioMonitorTxt3 = GameObject.Find ("DetailBioMonitorTxt3").GetComponent<Text>();

		// Only the outer sprites numbered 1 and 3 are loaded.
		this.detailBioMonitorOuter1 = Resources.Load<Sprite> ("Sprites/detail_biomonitor_outerc1");
		this.detailBioMonitorOuter3 = Resources.Load<Sprite> ("Sprites/detail_biomonitor_outerc3");

		this.detailBioMonitorOxygenImg= GameObject.Find ("DetailBioMonitorOxygenImg").GetComponent<Image>();
		this.detailBioMonitorOxygenTxt = GameObject.Find ("DetailBioMonitorOxygenTxt").GetComponent<Text>();
		this.detailBioMonitorCarbonImg = GameObject.Find ("DetailBioMonitorCarbonImg").GetComponent<Image>();
		this.detailBioMonitorCarbonTxt = GameObject.Find ("DetailBioMonitorCarbonTxt").GetComponent<Text>();
		this.detailBioMonitorFoodImg = GameObject.Find ("DetailBioMonitorFoodImg").GetComponent<Image>();
		this.detailBioMonitorFoodTxt = GameObject.Find ("DetailBioMonitorFoodTxt").GetComponent<Text>();

		// Tank monitor detail uses five image and text pairs, the same layout as the hull monitor.
		this.pnlDetailTankMonitorImg1 = GameObject.Find ("PnlDetailTankMonitorImg1").GetComponent<Image>();
		this.pnlDetailTankMonitorImg2 = GameObject.Find ("PnlDetailTankMonitorImg2").GetComponent<Image>();
		this.pnlDetailTankMonitorImg3 = GameObject.Find ("PnlDetailTankMonitorImg3").GetComponent<Image>();
		this.pnlDetailTankMonitorImg4 = GameObject.Find ("PnlDetailTankMonitorImg4").GetComponent<Image>();
		this.pnlDetailTankMonitorImg5 = GameObject.Find ("PnlDetailTankMonitorImg5").GetComponent<Image>();

		this.pnlDetailTankMonitorTxt1 = GameObject.Find ("PnlDetailTankMonitorTxt1").GetComponent<Text>();
		this.pnlDetailTankMonitorTxt2 = GameObject.Find ("PnlDetailTankMonitorTxt2").GetComponent<Text>();
		this.pnlDetailTankMonitorTxt3 = GameObject.Find ("PnlDetailTankMonitorTxt3").GetComponent<Text>();
		this.pnlDetailTankMonitorTxt4 = GameObject.Find ("PnlDetailTankMonitorTxt4").GetComponent<Text>();
		this.pnlDetailTankMonitorTxt5 = GameObject.Find ("PnlDetailTankMonitorTxt5").GetComponent<Text>();

		// Each fuel cell button calls its own handler, ChangeStateFuelCell1 to 4, so the button
		// index is fixed by which method it calls.
		this.pnlDetailFuelCellMonitorBtn1 = GameObject.Find ("PnlDetailFuelCellMonitorBtn1").GetComponent<Button>();
		this.pnlDetailFuelCellMonitorBtn2 = GameObject.Find ("PnlDetailFuelCellMonitorBtn2").GetComponent<Button>();
		this.pnlDetailFuelCellMonitorBtn3 = GameObject.Find ("PnlDetailFuelCellMonitorBtn3").GetComponent<Button>();
		this.pnlDetailFuelCellMonitorBtn4 = GameObject.Find ("PnlDetailFuelCellMonitorBtn4").GetComponent<Button>();

		this.pnlDetailFuelCellMonitorTxt1 = GameObject.Find ("PnlDetailFuelCellMonitorTxt1").GetComponent<Text>();
		this.pnlDetailFuelCellMonitorTxt2 = GameObject.Find ("PnlDetailFuelCellMonitorTxt2").GetComponent<Text>();
		this.pnlDetailFuelCellMonitorTxt3 = GameObject.Find ("PnlDetailFuelCellMonitorTxt3").GetComponent<Text>();
		this.pnlDetailFuelCellMonitorTxt4 = GameObject.Find ("PnlDetailFuelCellMonitorTxt4").GetComponent<Text>();

		this.pnlDetailFuelCellMonitorBtn1.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ChangeStateFuelCell1));
		this.pnlDetailFuelCellMonitorBtn2.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ChangeStateFuelCell2));
		this.pnlDetailFuelCellMonitorBtn3.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ChangeStateFuelCell3));
		this.pnlDetailFuelCellMonitorBtn4.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ChangeStateFuelCell4));

		// Cryo chamber detail uses five image and text pairs.
		this.pnlDetailCryoImg1 = GameObject.Find ("PnlDetailCryoImg1").GetComponent<Image>();
		this.pnlDetailCryoImg2 = GameObject.Find ("PnlDetailCryoImg2").GetComponent<Image>();
		this.pnlDetailCryoImg3 = GameObject.Find ("PnlDetailCryoImg3").GetComponent<Image>();
		this.pnlDetailCryoImg4 = GameObject.Find ("PnlDetailCryoImg4").GetComponent<Image>();
		this.pnlDetailCryoImg5 = GameObject.Find ("PnlDetailCryoImg5").GetComponent<Image>();

		this.pnlDetailCryoTxt1 = GameObject.Find ("PnlDetailCryoTxt1").GetComponent<Text>();
		this.pnlDetailCryoTxt2 = GameObject.Find ("PnlDetailCryoTxt2").GetComponent<Text>();
		this.pnlDetailCryoTxt3 = GameObject.Find ("PnlDetailCryoTxt3").GetComponent<Text>();
		this.pnlDetailCryoTxt4 = GameObject.Find ("PnlDetailCryoTxt4").GetComponent<Text>();
		this.pnlDetailCryoTxt5 = GameObject.Find ("PnlDetailCryoTxt5").GetComponent<Text>();

		// The plantation, O2 generator and CO2 reclaimer details each have one image, several
		// texts and one Slider; the plantation has five texts, the other two four each.
		this.pnlDetailPlantationImg = GameObject.Find ("PnlDetailPlantationImg").GetComponent<Image>();
		this.pnlDetailPlantationTxt0 = GameObject.Find ("PnlDetailPlantationTxt0").GetComponent<Text>();
		this.pnlDetailPlantationTxt1 = GameObject.Find ("PnlDetailPlantationTxt1").GetComponent<Text>();
		this.pnlDetailPlantationTxt2 = GameObject.Find ("PnlDetailPlantationTxt2").GetComponent<Text>();
		this.pnlDetailPlantationTxt3 = GameObject.Find ("PnlDetailPlantationTxt3").GetComponent<Text>();
		this.pnlDetailPlantationTxt4 = GameObject.Find ("PnlDetailPlantationTxt4").GetComponent<Text>();
		this.pnlDetailPlantationSlider = GameObject.Find ("PnlDetailPlantationSlider").GetComponent<Slider>();

		this.pnlDetailO2GeneratorImg = GameObject.Find ("PnlDetailO2GeneratorImg").GetComponent<Image>();
		this.pnlDetailO2GeneratorTxt0 = GameObject.Find ("PnlDetailO2GeneratorTxt0").GetComponent<Text>();
		this.pnlDetailO2GeneratorTxt1 = GameObject.Find ("PnlDetailO2GeneratorTxt1").GetComponent<Text>();
		this.pnlDetailO2GeneratorTxt2 = GameObject.Find ("PnlDetailO2GeneratorTxt2").GetComponent<Text>();
		this.pnlDetailO2GeneratorTxt3 = GameObject.Find ("PnlDetailO2GeneratorTxt3").GetComponent<Text>();
		this.pnlDetailO2GeneratorSlider = GameObject.Find ("PnlDetailO2GeneratorSlider").GetComponent<Slider>();

		this.pnlDetailCO2ReclaimerImg= GameObject.Find ("PnlDetailCO2ReclaimerImg").GetComponent<Image>();
		this.pnlDetailCO2ReclaimerTxt0 = GameObject.Find ("PnlDetailCO2ReclaimerTxt0").GetComponent<Text>();
		this.pnlDetailCO2ReclaimerTxt1 = GameObject.Find ("PnlDetailCO2ReclaimerTxt1").GetComponent<Text>();
		this.pnlDetailCO2ReclaimerTxt2 = GameObject.Find ("PnlDetailCO2ReclaimerTxt2").GetComponent<Text>();
		this.pnlDetailCO2ReclaimerTxt3 = GameObject.Find ("PnlDetailCO2ReclaimerTxt3").GetComponent<Text>();
		this.pnlDetailCO2ReclaimerSlider = GameObject.Find ("PnlDetailCO2ReclaimerSlider").GetComponent<Slider>();

		// Each lambda throws away the new slider value a and calls a handler with no arguments.
		// Setting Slider.value from code also raises onValueChanged, so code that moves these
		// sliders runs the Change...Output handlers too.
		this.pnlDetailPlantationSlider.onValueChanged.AddListener ((float a) => {ChangePlantationOutput(); });
		this.pnlDetailO2GeneratorSlider.onValueChanged.AddListener ((float a) => {ChangeO2GeneratorOutput(); });
		this.pnlDetailCO2ReclaimerSlider.onValueChanged.AddListener ((float a) => {ChangeCO2ReclaimerOutput(); });

		///////////////////////////////////
		/// PNL ANN
		///////////////////////////////////
		this.pnlAnn = GameObject.Find ("PanelAnn");
		// The announcement panel's message button is wired to ShowStoryBox further down, after the
		// message box fields exist.
		this.btnAnnMsg = GameObject.Find ("BtnAnnMsg").GetComponent<Button>();

		///////////////////////////////////
		/// PNL MESSAGE
		///////////////////////////////////
		this.pnlMessage = GameObject.Find ("PanelMessage");
		// The message box has two button rows kept as GameObjects: a yes/no row and an OK row.
		this.pnlMessageTxt = GameObject.Find ("PnlMessageTxt").GetComponent<Text>();
		this.pnlMessagePnlYN = GameObject.Find ("PnlMessagePnlYN");
		this.pnlMessageBtnYs= GameObject.Find ("PnlMessageBtnYs").GetComponent<Button>();
		this.pnlMessageBtnNo = GameObject.Find ("PnlMessageBtnNo").GetComponent<Button>();
		this.pnlMessagePnlOK = GameObject.Find ("PnlMessagePnlOK");
		this.pnlMessageBtnOk = GameObject.Find ("PnlMessageBtnOk").GetComponent<Button>();


		// Yes and No go to separate result handlers, while OK only closes the box.
		this.btnAnnMsg.onClick.AddListener (this.ShowStoryBox);
		this.pnlMessageBtnYs.onClick.AddListener (this.ResponseBoxResultYs);
		this.pnlMessageBtnNo.onClick.AddListener (this.ResponseBoxResultNo);
		this.pnlMessageBtnOk.onClick.AddListener (this.CloseMessageBox);

		//////////////////////////////////
		/// PNL OPTION
		//////////////////////////////////
		this.pnlOption= GameObject.Find ("PanelOption");
		// The option panel's sound and music sliders use the same lambda pattern as the system
		// sliders: the float is dropped and the setting handler is called.
		this.btnOptionBackTo = GameObject.Find ("BtnOptionBackTo").GetComponent<Button>();
		this.btnOptionClose = GameObject.Find ("BtnOptionClose").GetComponent<Button>();

		this.sliderOptionSound = GameObject.Find ("SliderSound").GetComponent<Slider>();
		this.sliderOptionMusic = GameObject.Find ("SliderMusic").GetComponent<Slider>();

		this.sliderOptionSound.onValueChanged.AddListener ((float a) => {SoundSettingChange(); });
		this.sliderOptionMusic.onValueChanged.AddListener ((float a) => {MusicSettingChange(); });

		this.btnOptionClose.onClick.AddListener (this.CloseOptionWindow);
		// The options back button and the game-over button both call BackToTheMainMenu.
		this.btnOptionBackTo.onClick.AddListener (this.BackToTheMainMenu);

		//////////////////////////////////
		/// PNL OVER
		//////////////////////////////////
		this.pnlOver = GameObject.Find ("PanelOver");
		// Game-over panel: a title, a description, four numbered texts, and a single button.
		this.btnOver= GameObject.Find ("BtnOver").GetComponent<Button>();

		this.pnlOverTxtTitle= GameObject.Find ("PnlOverTxtTitle").GetComponent<Text>();
		this.pnlOverTxtDesc = GameObject.Find ("PnlOverTxtDesc").GetComponent<Text>();

		this.pnlOverTxt1 = GameObject.Find ("PnlOverTxt1").GetComponent<Text>();
		this.pnlOverTxt2 = GameObject.Find ("PnlOverTxt2").GetComponent<Text>();
		this.pnlOverTxt3 = GameObject.Find ("PnlOverTxt3").GetComponent<Text>();
		this.pnlOverTxt4 = GameObject.Find ("PnlOverTxt4").GetComponent<Text>();

		this.btnOver.onClick.AddListener (this.BackToTheMainMenu);

		//////////////////////////////////
		/// PNL HELP
		//////////////////////////////////
		this.pnlHelp = GameObject.Find ("PanelHelp");
		// The help panel has a title, body text and a close button wired to CloseHelpWindow.
		this.pnlHelpTitle = GameObject.Find ("PnlHelpTitle").GetComponent<Text>();
		this.pnlHelpTxt = GameObject.Find ("PnlHelpTxt").GetComponent<Text>();
		this.pnlHelpBtn = GameObject.Find ("PnlHelpBtn").GetComponent<Button>();

		this.pnlHelpBtn.onClick.AddListener (this.CloseHelpWindow);


		// Three objective rows, each with a text and an image, plus the two objective sprites
		// rs_obj0 and rs_obj1.
		this.pnlObjTitle = GameObject.Find ("TxtTitleObjectives").GetComponent<Text>();

		this.pnlObj1Txt = GameObject.Find ("PnlObj1Txt").GetComponent<Text>();
		this.pnlObj1Img= GameObject.Find ("PnlObj1Img").GetComponent<Image>();
		this.pnlObj2Txt = GameObject.Find ("PnlObj2Txt").GetComponent<Text>();
		this.pnlObj2Img= GameObject.Find ("PnlObj2Img").GetComponent<Image>();
		this.pnlObj3Txt = GameObject.Find ("PnlObj3Txt").GetComponent<Text>();
		this.pnlObj3Img= GameObject.Find ("PnlObj3Img").GetComponent<Image>();

		this.pnlObjSp0 = Resources.Load<Sprite> ("Sprites/rs_obj0");
		this.pnlObjSp1 = Resources.Load<Sprite> ("Sprites/rs_obj1");

		// NavigationManager is reached through its static instance. Its InitManager runs before
		// user data is loaded, and its StartGame runs only after every field above and the setup
		// calls below have finished.
		NavigationManager.instance.InitManager ();

		// The calls run in this order: load saved data, update the score with 0, refresh objective
		// states, set object states, then initialise resources.
		this.LoadUserData ();
		this.UpdateScore (0);

		this.UpdateObjectiveStates ();

		this.SetObjectStates ();
		this.InitResources ();

		NavigationManager.instance.StartGame ();

		// update objectives
		this.pnlObjTitle.text = DescriptionScript.getObjectiveTitle (this.currentObjective);

		// update log
		this.txtLog.text = this.txtLogMsg0 + "\n" + 
			this.txtLogMsg1 + "\n" + 
			this.txtLogMsg2 + "\n" + 
			this.txtLogMsg3; 

		// Placeholder readouts are written after InitResources and StartGame. Any text those calls
		// put into these fields is replaced with "--%", "+NA" or "-NA" at this point.
		this.powerDistTxt0.text = "--%"; this.powerDistTxt00.text = "+NA"; this.powerDistTxt01.text = "-NA";
		this.powerDistTxt1.text = "--%"; this.powerDistTxt11.text = "+NA"; 
		this.powerDistTxt2.text = "--%"; this.powerDistTxt22.text = "+NA";
		this.powerDistTxt3.text = "--%"; 

		// All four power distribution images start red.
		this.powerDistImg0.color = Color.red;
		this.powerDistImg1.color = Color.red;
		this.powerDistImg2.color = Color.red;
		this.powerDistImg3.color = Color.red;

		// The storage texts start as "--" for the X text and "R--%" for the numbered ones.
		this.detailStorageTxtX.text = "--";this.detailStorageTxt0.text = "R--%";this.detailStorageTxt1.text = "R--%";
		this.detailStorageTxt2.text = "R--%";this.detailStorageTxt3.text = "R--%";

		// Image 0 is tinted red, while images 1 to 3 get icon 00 through overrideSprite. That
		// changes what is drawn without changing each Image's own sprite field.
		this.detailStorageImg0.color = Color.red;
		this.detailStorageImg1.overrideSprite = this.detailBatteryIcon00;
		this.detailStorageImg2.overrideSprite = this.detailBatteryIcon00;
		this.detailStorageImg3.overrideSprite = this.detailBatteryIcon00;

		// The four bio monitor status texts start as "R--%" and their images start red.
		this.detailBioMonitorTxt0.text = "R--%";this.detailBioMonitorTxt1.text = "R--%";this.detailBioMonitorTxt2.text = "R--%";this.detailBioMonitorTxt3.text = "R--%";

		this.detailBioMonitorImg0.color = Color.red;
		this.detailBioMonitorImg1.color = Color.red;
		this.detailBioMonitorImg2.color = Color.red;
		this.detailBioMonitorImg3.color = Color.red;

		// A fillAmount of 0 draws nothing of an image set to the Filled type, so the oxygen,
		// carbon and food bars start empty.
		this.detailBioMonitorOxygenImg.fillAmount = 0.0F;
		this.detailBioMonitorCarbonImg.fillAmount = 0.0F;
		this.detailBioMonitorFoodImg.fillAmount = 0.0F;

		this.detailBioMonitorOxygenTxt.text = "--";
		this.detailBioMonitorCarbonTxt.text = "--";
		this.detailBioMonitorFoodTxt.text = "--";

		// Life support status texts and images get the same "R--%" and red starting state as the
		// bio monitor.
		this.detailSupportTxt0.text = "R--%";
		this.detailSupportTxt1.text = "R--%";
		this.detailSupportTxt2.text = "R--%";
		this.detailSupportTxt3.text = "R--%";

		this.detailSupportImg0.color = Color.red;
		this.detailSupportImg1.color = Color.red;
		this.detailSupportImg2.color = Color.red;
		this.detailSupportImg3.color = Color.red;

		// The three cryo fill bars start empty and their texts read "H---%".
		this.detailSupportCryo1Img.fillAmount = 0.0F;
		this.detailSupportCryo2Img.fillAmount = 0.0F;
		this.detailSupportCryo3Img.fillAmount = 0.0F;

		this.detailSupportCryo1Txt.text = "H---%";
		this.detailSupportCryo2Txt.text = "H---%";
		this.detailSupportCryo3Txt.text = "H---%";

		// Each label reads mod.name from its chamber object. This needs the chambers created
		// earlier in this method and a non-null mod on each, or the line throws.
		this.detailSupportCryo1Txt1.text = this.cryoChamber1.mod.name;
		this.detailSupportCryo2Txt1.text = this.cryoChamber2.mod.name;
		this.detailSupportCryo3Txt1.text = this.cryoChamber3.mod.name;

		// Animation states are set last, after all the Animators above have been cached.
		this.SetInitialAnimStates ();

		// Adds up the runtime size in bytes of every loaded Texture that FindObjectsOfTypeAll
		// returns, which can include hidden and not-in-scene objects. A texture is logged by name
		// only when its size is over 5,000,000 bytes. For example, a 6,000,000-byte texture is
		// logged, and a 4,000,000-byte one is only counted in the total.
		int totalMemory = 0;
		UnityEngine.Object[] texList = Resources.FindObjectsOfTypeAll(typeof(Texture));
		foreach(Texture tex in texList)
		{
			if (Profiler.GetRuntimeMemorySize(tex) > 5000000)
			{
				UnityEngine.Debug.Log("Texture object " + tex.name + " using: " + Profiler.GetRuntimeMemorySize(tex) + "Bytes");
			}
			totalMemory += Profiler.GetRuntimeMemorySize(tex);
		}
			
		// Integer division truncates to whole mebibytes. A total of 10,000,000 bytes divided by
		// 1,048,576 prints 9, not 9.54.
		UnityEngine.Debug.Log("#### Total Memory= " + totalMemory / (1024*1024) + " ####");
	}

}
