// The start: a console player that does the host's part, which Unity would otherwise do. It builds the three
// scenes (the objects that the scripts' public fields name, and the button wiring that no code does), runs
// frames and reads a player's commands from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	const int FramesPerSecond = 30;

	public static void Main(string[] args)
	{
		// Start has to run before any command is read, because it sets the screen size, the
		// preferences file and the culture, and it builds scene 0, where the first click looks.
		Start(args);
		string line;
		while ((line = Console.ReadLine()) != null && Command(line)) { }
		// This line is reached both when input ends and after quit, so preferences that the game
		// changed but never saved still reach the file.
		PlayerPrefs.Save();
	}

	/// <summary>Reads the settings (--screen WxH; PlayerPrefs file from PLAYERPREFS_PATH) and loads scene 0. Numbers print as the engine prints them, in the invariant culture.</summary>
	public static void Start(string[] args)
	{
		// The size is taken from the argument after --screen, for example 800x600 gives width 800
		// and height 600; without the flag it is 1280x720.
		int i = Array.IndexOf(args, "--screen");
		string[] size = (i >= 0 ? args[i + 1] : "1280x720").Split('x');
		Screen.width = int.Parse(size[0]);
		Screen.height = int.Parse(size[1]);
		// Setting path reads the file at once, so the saved values are in place before scene 0 is
		// built below. Without PLAYERPREFS_PATH, the file sits next to the program.
		PlayerPrefs.path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(Application.dataPath, "playerprefs.json");
		// This is cleared so that a quit flag set by an earlier run in the same process cannot end
		// this run at its first command.
		Application.quitting = false;
		// Both are set, so the current thread and any thread started later print 0.5 rather than a
		// comma form such as 0,5.
		CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		SceneManager.build = Build;
		// Scene 0 is built only when LoadPending runs, which is the same step Command takes after
		// every command.
		SceneManager.LoadScene(0);
		SceneManager.LoadPending();
	}

	/// <summary>Runs one command line; false once the player should end (quit, or the game quit).</summary>
	public static bool Command(string line)
	{
		// Only the command word is split off. For example, "slide PnlDetailPlantationSlider 0.5"
		// gives "slide" and the rest "PnlDetailPlantationSlider 0.5". A blank line gives an empty
		// word, which counts as no command.
		string[] word = line.Trim().Split(' ', 2);
		string rest = word.Length > 1 ? word[1].Trim() : "";
		try
		{
			switch (word[0])
			{
				case "click":
					// The object has to be active itself, and the button has to be active and
					// enabled; otherwise an error is printed and no listener runs.
					Button button = Find(rest)?.GetComponent<Button>();
					if (button == null || !button.isActiveAndEnabled)
						Console.WriteLine($"error: no active button {rest}");
					else
						button.onClick.Invoke();
					break;
				case "slide":
					// The value follows the last space, so a name may hold spaces: "A B 0.3" sets
					// slider "A B" to 0.3. The setter clamps the value to 0..1 and calls listeners
					// only on a change.
					int cut = rest.LastIndexOf(' ');
					Slider slider = cut > 0 ? Find(rest.Substring(0, cut))?.GetComponent<Slider>() : null;
					if (slider == null)
						Console.WriteLine($"error: no active slider {rest}");
					else
						slider.value = float.Parse(rest.Substring(cut + 1), CultureInfo.InvariantCulture);
					break;
				// Only escape is understood; any other key gets the unknown-command error. The
				// press is visible to GetKeyDown during the single frame that is run here.
				case "key" when rest == "escape":
					Input.Press(KeyCode.Escape);
					SceneManager.RunFrame();
					break;
				case "wait":
					// Seconds become frames at 30 per second, rounded: "wait 1.1" runs 33 frames
					// and "wait 2" runs 60. The loop stops early once the game quits.
					int frames = (int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) * FramesPerSecond);
					for (int f = 0; f < frames && !Application.quitting; f++)
						SceneManager.RunFrame();
					break;
				case "show":
					Show(rest);
					break;
				case "quit":
					return false;
				case "":
					break;
				default:
					Console.WriteLine($"error: unknown command {line.Trim()}");
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine($"Exception: {e}");
		}
		// A scene that the command asked for, such as the game after click BtnPlay, is built here,
		// once the whole command has finished.
		SceneManager.LoadPending();
		return !Application.quitting;
	}

	/// <summary>
	/// Only the object's own active flag is checked, and the first object with that name wins.
	/// </summary>
	static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeSelf && o != null);

	static void Show(string name)
	{
		// With no name, this prints every active object's non-empty texts, one "name: text" line
		// each.
		if (name == "")
		{
			foreach (GameObject o in SceneManager.objects.Where(o => o.activeSelf && o != null))
				foreach (Text t in o.components.OfType<Text>().Where(t => t.text != ""))
					Console.WriteLine($"{o.name}: {t.text}");
			return;
		}
		// Unlike Find, this also finds an inactive object, so its first line can report active
		// False.
		GameObject obj = SceneManager.objects.FirstOrDefault(o => o.name == name && o != null);
		if (obj == null)
		{
			Console.WriteLine($"error: no object {name}");
			return;
		}
		Console.WriteLine($"{name}: active {obj.activeSelf}");
		foreach (Component c in obj.components)
		{
			switch (c)
			{
				case Text t: Console.WriteLine($"  text: {t.text}\n  color: {t.color}"); break;
				case Image im: Console.WriteLine($"  sprite: {im.overrideSprite?.name ?? "none"}\n  color: {im.color}\n  fill: {F(im.fillAmount)}"); break;
				case Slider s: Console.WriteLine($"  value: {F(s.value)}"); break;
				case Button b: Console.WriteLine($"  enabled: {b.enabled}"); break;
				case Animator a: Console.WriteLine($"  animator: {string.Join(" ", a.parameters.Select(p => $"{p.Key}={p.Value}"))}"); break;
				case Camera cam: Console.WriteLine($"  rect: {cam.rect}"); break;
				case AudioSource au: Console.WriteLine($"  audio: playing {au.isPlaying}, volume {F(au.volume)}"); break;
				// Rotation is printed only for objects that have no UI component, so buttons,
				// texts, images and sliders never show it.
				case Transform tr when !obj.components.Any(u => u is UnityEngine.EventSystems.UIBehaviour): Console.WriteLine($"  rotation: {tr.rotation}"); break;
			}
		}
	}

	/// <summary>
	/// The value gets up to three decimals with trailing zeros dropped: 0.25 gives "0.25", 1 gives
	/// "1" and 0.5984 gives "0.598".
	/// </summary>
	static string F(float v) => v.ToString("0.###", CultureInfo.InvariantCulture);

	/// <summary>
	/// The new GameObject joins SceneManager.objects, which is why Build removes the GameManager
	/// prefab from that list afterwards.
	/// </summary>
	static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Names are the prefix plus an index that starts at 0, for example BtnNav0 to BtnNav4 for a
	/// count of 5.
	/// </summary>
	static T[] Many<T>(string prefix, int count) where T : Component, new() =>
		Enumerable.Range(0, count).Select(i => Make<T>(prefix + i)).ToArray();

	static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

	static void Wire(Button button, UnityEngine.Events.UnityAction action) => button.onClick.AddListener(action);

	/// <summary>The scenes as Unity's build order has them: 0 menu, 1 game, 2 story screen.</summary>
	static void Build(int scene)
	{
		// The sound manager and its two sources exist in the menu and in the game, but not on the
		// story screen.
		if (scene != 2)
		{
			SoundManager sound = Make<SoundManager>("SoundManager");
			sound.audioAmbient = Make<AudioSource>("AudioAmbient");
			sound.alarm1 = Make<AudioSource>("Alarm1");
		}
		if (scene == 0)
		{
			MenuManager menu = Make<MenuManager>("MenuManager");
			menu.btnPlay = Make<Button>("BtnPlay");
			menu.btnOptions = Make<Button>("BtnOptions");
			menu.btnExit = Make<Button>("BtnExit");
			menu.btnShowAch = Make<Button>("BtnShowAch");
			menu.btnLeader = Make<Button>("BtnLeader");
			menu.optionPnl = new GameObject("PnlOption");
			menu.optionBtnClose = Make<Button>("OptionBtnClose");
			menu.optionSliderSound = Make<Slider>("OptionSliderSound");
			menu.optionSliderMusic = Make<Slider>("OptionSliderMusic");
			menu.txtLanguage = Make<Text>("TxtLanguage");
			menu.btnMin = Make<Button>("BtnMin");
			menu.btnMax = Make<Button>("BtnMax");
			menu.btnReset = Make<Button>("BtnReset");
			Wire(menu.btnPlay, menu.StartGame);
			Wire(menu.btnOptions, menu.BtnOptionsCLicked);
			Wire(menu.btnExit, menu.BtnExitCLicked);
			Wire(menu.btnMin, menu.DecreaseLanguage);
			Wire(menu.btnMax, menu.IncreaseLanguage);
		}
		else if (scene == 1)
		{
			NavigationManager nav = Make<NavigationManager>("NavigationManager");
			nav.bgPowerModule = new GameObject("BgPowerModule");
			nav.bgEngineModule = new GameObject("BgEngineModule");
			nav.bgCockpit = new GameObject("BgCockpit");
			nav.bgCryoModule = new GameObject("BgCryoModule");
			nav.bgGreenhouseModule = new GameObject("BgGreenhouseModule");
			nav.pnlAlarmBtn = Make<Button>("PnlAlarmBtn");
			nav.pnlAlarm = new GameObject("PnlAlarm");
			nav.pnlLog = new GameObject("PnlLog");
			nav.pnlNAV = new GameObject("PnlNAV");
			nav.pnlHUD = new GameObject("PnlHUD");
			nav.pnlPowerModule = new GameObject("PnlPowerModule");
			nav.pnlStorageModule = new GameObject("PnlStorageModule");
			nav.pnlCockpit = new GameObject("PnlCockpit");
			nav.pnlCryoModule = new GameObject("PnlCryoModule");
			nav.pnlGreenhouseModule = new GameObject("PnlGreenhouseModule");
			nav.txtAnn = Make<Text>("TxtAnn");
			Button[] navButtons = Many<Button>("BtnNav", 5);
			(nav.btnNav0, nav.btnNav1, nav.btnNav2, nav.btnNav3, nav.btnNav4) = (navButtons[0], navButtons[1], navButtons[2], navButtons[3], navButtons[4]);
			// This makes ten sprites in pairs, idle then lit, for each nav button: index 2k is
			// navk_idle and 2k+1 is navk_lit, so i = 5 gives nav2_lit.
			nav.tileNavigationBtn = Enumerable.Range(0, 10).SelectMany(i => Sprites(i % 2 == 0 ? $"nav{i / 2}_idle" : $"nav{i / 2}_lit")).ToArray();
			nav.imgAlarm = Many<Image>("ImgAlarm", 10);
			nav.tileAlarm = Sprites("alarm_off", "alarm_blink1", "alarm_blink2");

			// The prefab is created with language ENG and then taken out of the scene list, so
			// neither click nor show finds it; only Loader holds it.
			GameObject prefab = new GameObject("GameManager");
			prefab.AddComponent<GameManager>().language = "ENG";
			SceneManager.objects.Remove(prefab);
			Make<Loader>("Loader").gameManager = prefab;

			GameObject camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<CameraManager>();
			Make<BillBoard>("BillBoard");
		}
		else
		{
			LoadingManager loading = Make<LoadingManager>("LoadingManager");
			loading.pnlStart = new GameObject("PnlStart");
			loading.btnStart = Make<Button>("BtnStart");
			loading.txtStart = Make<Text>("TxtStart");
			loading.txtLoading = Make<Text>("TxtLoading");
			loading.txtStory = Make<Text>("TxtStory");
		}
	}
}
