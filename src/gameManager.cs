/*
 * GameManager is a Unity MonoBehaviour that keeps one shared static instance and holds fields for
 * the running game: counters, flags, module script references, animators and UI widgets used
 * across the partial class. On Awake it claims the static instance slot, fixes the frame rate and
 * sleep behaviour, and records the screen size. It then loads three text resources. The first is a
 * description file with no language suffix, parsed into parallel key and value arrays. The other
 * two are a message file and an objective file picked by the current language, kept line by line.
 * Only after all of that is loaded does it call InitGame, so that step can rely on the arrays
 * being filled.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;


public partial class GameManager : MonoBehaviour {

    public bool gameOver;
    public int currentModuleIndex;

    private int detailIndicatorState;
    private int detailIndicator2State;

    public string currentGameMode;
    public string language;
    /// <summary>
    /// These are parallel arrays filled in Awake. For each index i, arrayLangParam[i] is the text
    /// before the first '=' on a description line, and arrayLangVal[i] is the text after it, up to
    /// any second '='. Both get one slot per non-blank line, so their lengths always match.
    /// </summary>
    public string[] arrayLangParam;
    public string[] arrayLangVal;
    
    private int bioScale;
    private int difficultyMultiplier;
    private int reset_game = 0;

    /// <summary>
    /// Four separate score counters, all starting at zero.
    /// </summary>
    private int currentScore1 = 0;
    private int currentScore2 = 0;
    private int currentScore3 = 0;
    private int currentScore4 = 0;

    /// <summary>
    /// Public and filled in Awake from the current language's objectives file, one entry per line
    /// with blank lines kept. The currentObjective fields below get no value in Awake and start at
    /// the int default of 0.
    /// </summary>
    public string[] arrayObjective;
    private int currentObjective;
    private int currentObjectiveState1;
    private int currentObjectiveState2;
    private int currentObjectiveState3;

    /// <summary>
    /// Four log strings beside one Text, txtLog. None of them is set in Awake, so the strings start
    /// null until assigned.
    /// </summary>
    private string txtLogMsg0;
    private string txtLogMsg1;
    private string txtLogMsg2;
    private string txtLogMsg3;
    private Text txtLog;
    private bool notifyAlarmCryo = false;
    private bool notifyAlarmMemory = false;
    private bool notifyLowReliability = false;
    private bool notifyAlarmHullDmg = false;
    public int alarmHullDmg = 0;
    private bool waitingResponse = false;
    private bool tutorialOK = false;



    /// <summary>
    /// Static, so one reference is shared by every GameManager and can be reached without a scene
    /// lookup. The first instance whose Awake runs stores itself here.
    /// </summary>
    public static GameManager instance = null;
    /// <summary>
    /// Static screen size, captured once in Awake. Nothing in Awake refreshes it if the window size
    /// or orientation changes later.
    /// </summary>
    public static int screenWidth, screenHeight;
    /// <summary>
    /// The timing and story counters start at zero. storyCountOK alone starts true, while
    /// storyOpenned starts false.
    /// </summary>
    private int secCounter = 0;
    private int tenSecCounter = 0;
    private int storyCounter = 0;
    private bool storyCountOK = true;
    private bool storyOpenned = false;
    /// <summary>
    /// Holds the lines of the current language's message file with blank lines kept, so an index
    /// counts every line of the file. currentMsgIndex starts at 0.
    /// </summary>
    private string[] arrayMessage;
    private int currentMsgIndex = 0;

    /// <summary>
    /// The generation and consumption totals both start at 0.
    /// </summary>
    private int electricityTotalGen = 0;
    private int electricityTotalCon = 0;

    /// <summary>
    /// Per-module animation switches, each starting false.
    /// </summary>
    bool animSwPowerPlant1 = false;
    bool animSwPowerPlant2 = false;
    bool animSwPowerDist = false;
    bool animSwStorage = false;
    bool animSwAnn = false;

    bool animSwBattery1 = false;
    bool animSwBattery2 = false;
    bool animSwBattery3 = false;

    bool animSwBioMonitor = false;
    bool animSwHullMonitor = false;
    bool animSwHullMonitor1 = false;
    bool animSwHullMonitor2 = false;
    bool animSwHullMonitor3 = false;
    bool animSwHullMonitor4 = false;
    bool animSwHullMonitor5 = false;

    bool animSwLifeSupport = false;
    bool animSwCO2Claimer = false;
    bool animSwO2Generator = false;
    bool animSwPlantation = false;
    bool swBtnRepair = false;
    public string returnMessage;

    private int missionCounter;
    private float memory;
    private float point;
    private float pointGen;
    private int component;
    private int electricity;
    private int electricityGen;
    private float oxygen;
    private float carbondioxide;
    private float food;
    private float hydrogen;
    private float water;
    private float oxygenDiff;
    private float carbonDiff;
    private float foodDiff;
    private float hydrogenDiff;
    private float waterDiff;
    public bool hullDamageExist;
    public int missionDay;

    private Text txtMission;
    private Text txtMemory;
    private Text txtPoint;
    private Text txtPointGen;
    private Text txtComponent;
    private Text txtElectricity;
    private Text txtElectricityGen;

    private Button btnPowerPlant1;
    private Button btnPowerPlant2;
    private Button btnPowerDist;
    private Button btnAnn;
    private Button btnBattery1;
    private Button btnBattery2;
    private Button btnBattery3;
    private Button btnStorageControl;
    private Button btnBioMonitor;
    private Button btnHullMonitor;
    private Button btnTankMonitor;
    private Button btnFuelCellMonitor;
    private Button btnCryoChamber1;
    private Button btnCryoChamber2;
    private Button btnCryoChamber3;
    private Button btnLifeSupport;
    private Button btnPlantation;
    private Button btnO2Generator;
    private Button btnCO2Reclaimer;

    private Animator animPowerPlant1;
    private Animator animPowerPlant2;
    private Animator animPowerDist;
    private Animator animAnn;
    private Animator animBattery1;
    private Animator animBattery2;
    private Animator animBattery3;
    private Animator animStorageControl;
    private Animator animBioMonitor;
    private Animator animHullMonitor;
    private Animator animLifeSupport;
    private Animator animPlantation;
    private Animator animCO2Claimer;
    private Animator animO2Generator;

    /// <summary>
    /// The public module script references can be set in the Inspector, since Unity serializes
    /// public fields. The private ones below can only be assigned from code.
    /// </summary>
    public PowerPlantScript powerPlant1;
    public PowerPlantScript powerPlant2;
    public PowerDistScript powerdist;
    public AnnScript ann;
    public BatteryScript battery1;
    public BatteryScript battery2;
    public BatteryScript battery3;
    public StorageControlScript storageControl;
    private BioMonitorScript bioMonitor;
    private HullMonitorScript hullMonitor;
    private ExternalTankMonitor tankMonitor;
    private FuelCellMonitor fuelCellMonitor;
    private CryoChamberScript cryoChamber1;
    private CryoChamberScript cryoChamber2;
    private CryoChamberScript cryoChamber3;
    private LifeSupportScript lifeSupport;
    private PlantationScript plantation;
    private O2GeneratorScript o2Generator;
    private CO2ReclaimerScript co2Reclaimer;

    public string currentDetail;
    public string currentTab;
    public string currentDetailAction;
    public bool detailOpen;
    public bool detailInBg;

    private Image imgIndicator;
    private Animator animImgIndicator;
    private Image imgIndicator2;
    private Animator animImgIndicator2;

    private GameObject pnlShade;
    private GameObject pnlDetailWindow;
    private Text pnlDetailTitle;
    private Text pnlDetailTxtRel;
    private GameObject pnlDetailDesc;
    private Text pnlDetailDescTxt;
    private Button pnlDetailBtnClose;
    private Button pnlDetailBtnClose2;
    private Button pnlDetailBtnClose3;
    private Button pnlDetailBtnTab1;
    private Button pnlDetailBtnTab2;
    private Button pnlDetailBtnTab3;
    private Button pnlDetailBtnTab4;
    private GameObject pnlDetailCost;
    private Text pnlDetailCostTitle;
    private Text pnlDetailCostVal1;
    private Text pnlDetailCostVal2;
    private Text pnlDetailCostVal3;
    private Text pnlDetailCostVal4;
    private Button pnlDetailCostBtn;
    private GameObject pnlDetailReq;
    private Text pnlDetailReqTitle;
    private GameObject pnlDetailReqPnl1;
    private Text pnlDetailReqPnl1Val;
    private GameObject pnlDetailReqPnl2;
    private Text pnlDetailReqPnl2Val;
    private GameObject pnlDetailProg;
    private Text pnlDetailProgTitle;
    private Image pnlDetailProgImg;
    private Text pnlDetailProgVal;
    private Button pnlDetailProgBtn;
    private GameObject pnlDetailStat;
    private Text pnlDetailStatTitle;
    private GameObject pnlDetailStatPnl1;
    private Text pnlDetailStatPnl1Param;
    private Text pnlDetailStatPnl1Val;
    private GameObject pnlDetailStatPnl2;
    private Text pnlDetailStatPnl2Param;
    private Text pnlDetailStatPnl2Val;
    private GameObject pnlDetailStatPnl3;
    private Text pnlDetailStatPnl3Param;
    private Text pnlDetailStatPnl3Val;
    private GameObject pnlDetailStatPnl4;
    private Text pnlDetailStatPnl4Param;
    private Text pnlDetailStatPnl4Val;
    private GameObject pnlDetailPowerPlant;
    private Image pnlDetailPowerPlantImg;
    private Animator pnlDetailPowerPlantImgAnim;
    private GameObject pnlDetailPowerDist;
    private GameObject pnlDetailStorage;
    private GameObject pnlDetailBattery;
    private GameObject pnlDetailAnn;
    private GameObject pnlDetailBioMonitor;
    private GameObject pnlDetailHullMonitor;
    private GameObject pnlDetailTankMonitor;
    private GameObject pnlDetailFuelCellMonitor;
    private GameObject pnlDetailLifeSupport;
    private GameObject pnlDetailCryoChamber;
    private GameObject pnlDetailPlantation;
    private GameObject pnlDetailCO2Reclaimer;
    private GameObject pnlDetailO2Generator;

    private Sprite spBtnTabInfoOver;
    private Sprite spBtnTabInfoUp;
    private Sprite spBtnTabMcheckOver;
    private Sprite spBtnTabMcheckUp0;
    private Sprite spBtnTabMcheckUp1;
    private Sprite spBtnTabOnOffOver;
    private Sprite spBtnTabOnOffUp;
    private Sprite spBtnTabAddonOver;
    private Sprite spBtnTabAddonUp;
    private Sprite spBtnTabDisabled;

    private Image powerDistImg0;
    private Image powerDistImg1;
    private Image powerDistImg2;
    private Image powerDistImg3;
    private Text powerDistTxt0;
    private Text powerDistTxt00;
    private Text powerDistTxt01;
    private Text powerDistTxt1;
    private Text powerDistTxt11;
    private Text powerDistTxt2;
    private Text powerDistTxt22;
    private Text powerDistTxt3;
    private Button powerDistCellBtn1;
    private Button powerDistCellBtn2;
    private Button powerDistCellBtn3;
    private Button powerDistCellBtn4;

    private Image detailStorageImg0;
    private Image detailStorageImg1;
    private Image detailStorageImg2;
    private Image detailStorageImg3;
    private Text detailStorageTxtX;
    private Text detailStorageTxt0;
    private Text detailStorageTxt1;
    private Text detailStorageTxt2;
    private Text detailStorageTxt3;

    private Sprite detailBatteryIcon00;
    private Sprite detailBatteryIcon01;
    private Sprite detailBatteryIcon02;
    private Sprite detailBatteryIcon03;
    private Sprite detailBatteryIcon04;
    private Sprite detailBatteryIcon05;
    private Sprite detailBatteryIcon06;
    private Sprite detailBatteryIcon07;
    private Sprite detailBatteryIcon08;
    private Sprite detailBatteryIcon09;
    private Sprite detailBatteryIcon10;

    private Image detailBioMonitorImg0;
    private Image detailBioMonitorImg1;
    private Image detailBioMonitorImg2;
    private Image detailBioMonitorImg3;
    private Text detailBioMonitorTxt0;
    private Text detailBioMonitorTxt1;
    private Text detailBioMonitorTxt2;
    private Text detailBioMonitorTxt3;
    private Sprite detailBioMonitorOuter1;
    private Sprite detailBioMonitorOuter3;
    private Image detailBioMonitorOxygenImg;
    private Text detailBioMonitorOxygenTxt;
    private Image detailBioMonitorCarbonImg;
    private Text detailBioMonitorCarbonTxt;
    private Image detailBioMonitorFoodImg;
    private Text detailBioMonitorFoodTxt;

    private Image pnlDetailHullMonitorImg1;
    private Image pnlDetailHullMonitorImg2;
    private Image pnlDetailHullMonitorImg3;
    private Image pnlDetailHullMonitorImg4;
    private Image pnlDetailHullMonitorImg5;
    private Text pnlDetailHullMonitorTxt1;
    private Text pnlDetailHullMonitorTxt2;
    private Text pnlDetailHullMonitorTxt3;
    private Text pnlDetailHullMonitorTxt4;
    private Text pnlDetailHullMonitorTxt5;
    private Animator animHullMonitor1;
    private Animator animHullMonitor2;
    private Animator animHullMonitor3;
    private Animator animHullMonitor4;
    private Animator animHullMonitor5;

    private Image detailSupportImg0;
    private Image detailSupportImg1;
    private Image detailSupportImg2;
    private Image detailSupportImg3;
    private Text detailSupportTxt0;
    private Text detailSupportTxt1;
    private Text detailSupportTxt2;
    private Text detailSupportTxt3;
    private Image detailSupportCryo1Img;
    private Text detailSupportCryo1Txt;
    private Text detailSupportCryo1Txt1;
    private Image detailSupportCryo2Img;
    private Text detailSupportCryo2Txt;
    private Text detailSupportCryo2Txt1;
    private Image detailSupportCryo3Img;
    private Text detailSupportCryo3Txt;
    private Text detailSupportCryo3Txt1;

    private Image pnlDetailTankMonitorImg1;
    private Image pnlDetailTankMonitorImg2;
    private Image pnlDetailTankMonitorImg3;
    private Image pnlDetailTankMonitorImg4;
    private Image pnlDetailTankMonitorImg5;
    private Text pnlDetailTankMonitorTxt1;
    private Text pnlDetailTankMonitorTxt2;
    private Text pnlDetailTankMonitorTxt3;
    private Text pnlDetailTankMonitorTxt4;
    private Text pnlDetailTankMonitorTxt5;

    private Button pnlDetailFuelCellMonitorBtn1;
    private Button pnlDetailFuelCellMonitorBtn2;
    private Button pnlDetailFuelCellMonitorBtn3;
    private Button pnlDetailFuelCellMonitorBtn4;
    private Text pnlDetailFuelCellMonitorTxt1;
    private Text pnlDetailFuelCellMonitorTxt2;
    private Text pnlDetailFuelCellMonitorTxt3;
    private Text pnlDetailFuelCellMonitorTxt4;

    private Image pnlDetailCryoImg1;
    private Image pnlDetailCryoImg2;
    private Image pnlDetailCryoImg3;
    private Image pnlDetailCryoImg4;
    private Image pnlDetailCryoImg5;
    private Text pnlDetailCryoTxt1;
    private Text pnlDetailCryoTxt2;
    private Text pnlDetailCryoTxt3;
    private Text pnlDetailCryoTxt4;
    private Text pnlDetailCryoTxt5;

    private Image pnlDetailPlantationImg;
    private Text pnlDetailPlantationTxt0;
    private Text pnlDetailPlantationTxt1;
    private Text pnlDetailPlantationTxt2;
    private Text pnlDetailPlantationTxt3;
    private Text pnlDetailPlantationTxt4;
    private Slider pnlDetailPlantationSlider;

    private Image pnlDetailO2GeneratorImg;
    private Text pnlDetailO2GeneratorTxt0;
    private Text pnlDetailO2GeneratorTxt1;
    private Text pnlDetailO2GeneratorTxt2;
    private Text pnlDetailO2GeneratorTxt3;
    private Slider pnlDetailO2GeneratorSlider;

    private Image pnlDetailCO2ReclaimerImg;
    private Text pnlDetailCO2ReclaimerTxt0;
    private Text pnlDetailCO2ReclaimerTxt1;
    private Text pnlDetailCO2ReclaimerTxt2;
    private Text pnlDetailCO2ReclaimerTxt3;
    private Slider pnlDetailCO2ReclaimerSlider;

    private GameObject pnlAnn;
    private Button btnAnnMsg;
    private GameObject pnlMessage;
    private Text pnlMessageTxt;
    private GameObject pnlMessagePnlYN;
    private Button pnlMessageBtnYs;
    private Button pnlMessageBtnNo;
    private GameObject pnlMessagePnlOK;
    private Button pnlMessageBtnOk;

    private GameObject pnlOption;
    private Button btnOptionClose;
    private Button btnOptionBackTo;
    private Slider sliderOptionSound;
    private Slider sliderOptionMusic;

    private GameObject pnlOver;
    private Button btnOver;
    private Text pnlOverTxtTitle;
    private Text pnlOverTxtDesc;
    private Text pnlOverTxt1;
    private Text pnlOverTxt2;
    private Text pnlOverTxt3;
    private Text pnlOverTxt4;

    private GameObject pnlHelp;
    private Text pnlHelpTitle;
    private Text pnlHelpTxt;
    private Button pnlHelpBtn;

    private Text pnlObjTitle;
    private Image pnlObj1Img;
    private Text pnlObj1Txt;
    private Image pnlObj2Img;
    private Text pnlObj2Txt;
    private Image pnlObj3Img;
    private Text pnlObj3Txt;
    private Sprite pnlObjSp0;
    private Sprite pnlObjSp1;

    /// <summary>
    /// Seven static tables and seven static bool callbacks. Being static, they belong to the class
    /// rather than to one GameManager. They start null, and any value stored in them outlives the
    /// instance that set it.
    /// </summary>
    private static Dictionary<string, int> valueTable1;
    private static Dictionary<string, int> valueTable2;
    private static Dictionary<string, int> valueTable3;
    private static Dictionary<string, int> valueTable4;
    private static Dictionary<string,int> valueTable5;
    private static Dictionary<string, int> valueTable6;
    private static Action<bool> toggleHandler1;
    private static Action<bool> toggleHandler2;
    private static Action<bool> toggleHandler3;
    private static Action<bool> toggleHandler4;
    private static Action<bool> toggleHandler5;
    private static Action<bool> toggleHandler6;

    private static Dictionary<string, int> valueTable7;
    private static Action<bool> toggleHandler7;

  /// <summary>
  /// Unity calls Awake once when the object loads, before any Start in the scene. This means the
  /// singleton, screen size and text arrays are in place before other scripts' Start methods run.
  /// </summary>
  void Awake() {
        // This is the singleton guard. The first GameManager to wake claims instance. A later one
        // finds the slot held by another object and has its whole GameObject destroyed, which
        // Unity carries out at the end of the current frame rather than at once.
        if(instance == null)
        {
            instance = this;
        }
        else if(instance != this)
        {
            Destroy (gameObject);
        }
        
        // Caps rendering at 30 frames per second.
        Application.targetFrameRate = 30;
        // Keeps the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = (int) SleepTimeout.NeverSleep;
        
        // Screen.width and Screen.height are in pixels at the moment Awake runs.
        screenWidth = Screen.width;
        screenHeight = Screen.height;

        // Logs the size as width, an x, then height, for example 1920x1080.
        Debug.Log ( screenWidth + "x" + screenHeight);
        
        // If nothing has been saved under this PlayerPrefs key, language keeps whatever value it
        // already had, such as one set on the component in the Inspector. That value then picks
        // the message and objective files below.
        string langKey = "LANGUAGE";
        
        if(PlayerPrefs.HasKey(langKey))
           language = PlayerPrefs.GetString (langKey);

        // The description file has no language suffix, so the same keys and values load whatever
        // language is set. Resources.Load returns null when no asset of that name exists under a
        // Resources folder, and reading .text on null throws, so this asset must exist.
        TextAsset txtAsset2 = (TextAsset)Resources.Load("description");

        string myString2 = txtAsset2.text;
        
        // The split takes "\r\n" and "\n" alike, so the files read the same whatever their line
        // endings. Blank lines, a trailing newline's among them, are dropped from the description.
        string[] lineSeparator = new string[] { "\r\n", "\n" };
        string[] arrayText = myString2.Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
        
        // Sized to the non-blank line count, which is also the number of loop iterations, so every
        // slot gets filled.
        this.arrayLangParam = new string[arrayText.Length];
        this.arrayLangVal = new string[arrayText.Length];
        
        char equal = '=';
        
        // Every line that is not blank must hold at least one '='.
        for(int i = 0; i < arrayText.Length; i++){
            string s = arrayText[i];
            
            // The line is split on every '='. A line such as key=a=b yields three pieces, and only
            // key and a are kept, so the value loses anything after a second '='. A line starting
            // with '=' gives an empty key.
            string[] arrayLang = s.Split(equal);
            
            this.arrayLangParam[i] = arrayLang[0];
            this.arrayLangVal[i] = arrayLang[1];                    
        }
        
        // The file name is built from the language; for example, a language of fr loads
        // message_fr. If language is null, the concatenation gives just message_. As with the
        // description, a missing asset makes reading .text throw.
        TextAsset txtAsset = (TextAsset)Resources.Load("message_" + language);
        string myString = txtAsset.text;
        // StringSplitOptions.None keeps blank lines, so entry i is line i of the file counted from
        // zero. A trailing newline adds one empty last entry: the text a, newline, b, newline
        // gives a, b and an empty string.
        this.arrayMessage = myString.Split(lineSeparator, StringSplitOptions.None);
        
        // Objectives load the same way, from the file named objectives_ plus the language, reusing
        // txtAsset and myString and also keeping blank lines.
        txtAsset = (TextAsset)Resources.Load("objectives_" + language);
        myString = txtAsset.text;
        this.arrayObjective = myString.Split(lineSeparator, StringSplitOptions.None);
        
        // Runs last, after the description, message and objective arrays are filled, so InitGame
        // can read all of them.
        this.InitGame();

    }

}
