/*
 * Shows one ship module at a time and keeps the navigation buttons and alarm icons in step with
 * it. InitManager hides every background and panel and wires the alarm button and the five
 * navigation buttons. StartGame then opens the cockpit and reveals the alarm, log, navigation and
 * HUD panels. Each Switch method passes a fixed index to EnterModule. EnterModule asks GameManager
 * to save states for the module being left, hides it, shows the new one and asks GameManager to
 * load its states. SoundAlarm and TurnOffAlarm set the icon sprite for one alarm number, using two
 * ten-slot flag arrays.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class NavigationManager : MonoBehaviour
{

    // singleton
    public static NavigationManager instance = null;

    // UI
    public GameObject bgPowerModule;
    public GameObject bgEngineModule;
    public GameObject bgCockpit;
    public GameObject bgCryoModule;
    public GameObject bgGreenhouseModule;
    /// <summary>
    /// Index of the shown module, 0 to 4. It starts at 99, which no navigation index equals, so the
    /// first EnterModule call always proceeds. 99 also matches no case in SwitchBackgrounds, so
    /// there is nothing to hide on that first switch.
    /// </summary>
    public int currentModuleIndex = 99;
    public Button pnlAlarmBtn;
    public GameObject pnlAlarm;
    public GameObject pnlLog;
    public GameObject pnlNAV;
    public GameObject pnlHUD;
    public GameObject pnlPowerModule;
    public GameObject pnlStorageModule;
    public GameObject pnlCockpit;
    public GameObject pnlCryoModule;
    public GameObject pnlGreenhouseModule;
    public Text txtAnn;
    public Button btnNav0;
    public Button btnNav1;
    public Button btnNav2;
    public Button btnNav3;
    public Button btnNav4;
    /// <summary>
    /// Holds two sprites per navigation button: index 2*i when module i is not shown and 2*i+1 when
    /// it is shown, so ten entries are needed.
    /// </summary>
    public Sprite[] tileNavigationBtn;
    public Image[] imgAlarm;
    /// <summary>
    /// alarmOn marks which alarms are sounding. alarmSw flips on each SoundAlarm call to choose
    /// between the two flashing sprites.
    /// </summary>
    private bool[] alarmOn;
    private bool[] alarmSw;
    public Sprite[] tileAlarm;

    private void Awake()
    {
        // The first instance to reach Awake claims the static field; any later instance destroys
        // its own GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }



        // Sized for alarm numbers 0 to 9; a larger number passed to SoundAlarm or TurnOffAlarm
        // throws IndexOutOfRangeException. imgAlarm must hold an image for every number used.
        alarmOn = new bool[10];
        alarmSw = new bool[10];
    }


    public void InitManager()
    {
        bgPowerModule.SetActive(false);
        bgEngineModule.SetActive(false);
        bgCockpit.SetActive(false);
        bgCryoModule.SetActive(false);
        bgGreenhouseModule.SetActive(false);
        pnlPowerModule.SetActive(false);
        pnlStorageModule.SetActive(false);
        pnlCockpit.SetActive(false);
        pnlCryoModule.SetActive(false);
        pnlGreenhouseModule.SetActive(false);
        pnlAlarm.SetActive(false);
        pnlLog.SetActive(false);
        pnlNAV.SetActive(false);
        pnlHUD.SetActive(false);
        // AddListener adds to earlier registrations, so calling InitManager more than once would
        // make each click run its handler once per call.
        pnlAlarmBtn.onClick.AddListener(delegate () {
            OpenAlarmDetail();
        });

        // Every button starts on its even, not-shown sprite, matching the panels hidden above.
        btnNav0.image.overrideSprite = tileNavigationBtn[0];
        btnNav1.image.overrideSprite = tileNavigationBtn[2];
        btnNav2.image.overrideSprite = tileNavigationBtn[4];
        btnNav3.image.overrideSprite = tileNavigationBtn[6];
        btnNav4.image.overrideSprite = tileNavigationBtn[8];
        btnNav0.onClick.AddListener(delegate () {
            SwitchToReactorRoom();
        });
        btnNav1.onClick.AddListener(delegate () {
            SwitchToEngineRoom();
        });
        btnNav2.onClick.AddListener(delegate () {
            SwitchToCockpit();
        });
        btnNav3.onClick.AddListener(delegate () {
            SwitchToCryoRoom();
        });
        btnNav4.onClick.AddListener(delegate () {
            SwitchToGreenHouse();
        });
    }

    public void StartGame()
    {
        InitGame();
    }
    public void ShowStart()
    {
    }

    private void InitGame()
    {
        // Opens module 2 through the normal EnterModule path, so GameManager's save hook receives
        // the starting index 99 as the module being left.
        SwitchToCockpit();
        pnlAlarm.SetActive(true);
        pnlLog.SetActive(true);
        pnlNAV.SetActive(true);
        pnlHUD.SetActive(true);
    }
    public void SwitchToReactorRoom()
    {
        EnterModule(0);
    }
    public void SwitchToEngineRoom()
    {
        EnterModule(1);
    }
    public void SwitchToCockpit()
    {
        EnterModule(2);
    }
    public void SwitchToCryoRoom()
    {
        EnterModule(3);
    }
    public void SwitchToGreenHouse()
    {
        EnterModule(4);
    }
    private void EnterModule(int index)
    {
        // Choosing the module already shown does nothing, so no states are saved or reloaded.
        // currentModuleIndex must change between the two SwitchBackgrounds calls: the first hides
        // the old index and the second shows the new one.
        if (index != currentModuleIndex)
        {
            // 최초 현재 모듈 저장
            GameManager.instance.SaveAnimStates(currentModuleIndex);

            // 현 모듈 배경 & UI 끔
            SwitchBackgrounds(currentModuleIndex, false);

            currentModuleIndex = index;

            // 새로운 모듈 배경 & UI 켬
            SwitchBackgrounds(currentModuleIndex, true);

            // 새로운 모듈 관값 로드
            GameManager.instance.LoadAnimStates(currentModuleIndex);
        }
    }
    private void SwitchBackgrounds(int index, bool state)
    {
        int temp;
        // temp is the sprite offset: 0 picks the not-shown sprite and 1 the shown one. Example:
        // showing module 3 sets btnNav3 to tileNavigationBtn[6 + 1] = [7].
        if(state == true)
        {
            temp = 1;
        }
        else
        {
            temp = 0;
        }
        switch (index)
        {
            case 0:
                btnNav0.image.overrideSprite = tileNavigationBtn[0 + temp];
                bgPowerModule.SetActive(state);
                pnlPowerModule.SetActive(state);
                break;
            // Module 1 pairs bgEngineModule with pnlStorageModule.
            case 1:
                btnNav1.image.overrideSprite = tileNavigationBtn[2 + temp];
                bgEngineModule.SetActive(state);
                pnlStorageModule.SetActive(state);
                break;
            case 2:
                btnNav2.image.overrideSprite = tileNavigationBtn[4 + temp];
                bgCockpit.SetActive(state);
                pnlCockpit.SetActive(state);
                break;
            case 3:
                btnNav3.image.overrideSprite = tileNavigationBtn[6 + temp];
                bgCryoModule.SetActive(state);
                pnlCryoModule.SetActive(state);
                break;
            case 4:
                btnNav4.image.overrideSprite = tileNavigationBtn[8 + temp];
                bgGreenhouseModule.SetActive(state);
                pnlGreenhouseModule.SetActive(state);
                break;
            // Any other index, such as the starting 99, changes nothing.
            default:
                break;
        }
    }

    /// <summary>
    /// Marks alarm no as sounding and alternates its icon on each call. From a cleared switch, the
    /// first call shows tileAlarm[2], the next tileAlarm[1], then [2] again.
    /// </summary>
    public void SoundAlarm(int no)
    {
        if(alarmOn[no] == false)
        {
            alarmOn[no] = true;
        }
        if(alarmSw[no] == true)
        {
            alarmSw[no] = false;
            imgAlarm[no].overrideSprite = tileAlarm[1];
        }
        else
        {
            alarmSw[no] = true;
            imgAlarm[no].overrideSprite = tileAlarm[2];
        }
    }
    /// <summary>
    /// Resets the icon to tileAlarm[0] only for an alarm that is sounding. alarmSw is left as it
    /// is, so the next SoundAlarm continues from its last phase.
    /// </summary>
    public void TurnOffAlarm(int no)
    {
        if (alarmOn[no] == true)
        {
            alarmOn[no] = false;
            imgAlarm[no].overrideSprite = tileAlarm[0];
        }
    }
    public void OpenAlarmDetail()
    {
        GameManager.instance.OpenAlarmHelp();
    }
}
