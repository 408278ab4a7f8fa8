/*
 * Describes the oxygen generator module as a ModuleScript and keeps its per-player state in
 * PlayerPrefs. The constructor takes the localized title and description from GameManager's
 * parallel language arrays. It then fills fixed display flags and cost tables and calls
 * LoadUserData, which reads fifteen saved integers or writes defaults for any that are missing.
 * ResetUserData puts the same defaults back in memory, SaveUserData writes the current values
 * under the same keys, and DeleteUserData removes those keys. GameManager.instance must exist,
 * with its language arrays loaded, before this object is built.
 */
using UnityEngine;
using UnityEngine.UI;

public class O2GeneratorScript
{
    public ModuleScript mod;
    /// <summary>
    /// Kept on this class rather than on mod, but saved and loaded with the module's other values
    /// under the key id + "_MULTIPLIER"; the default is 50.
    /// </summary>
    public int multiplier;

    public O2GeneratorScript()
    {
        mod = new ModuleScript();

        // Prefix of every PlayerPrefs key this class uses, such as O2GENERATOR_LEVEL. It keeps
        // these keys apart from other modules' keys in the shared store.
        mod.id = "O2GENERATOR";
        // arrayLangParam and arrayLangVal are read as parallel arrays. The value at the index
        // whose key equals id + "_TITLE_" + language becomes the title, and likewise for "_DESC_".
        // The scan does not stop at a match, so with duplicate keys the last one wins; with no
        // match, title or desc is not assigned here.
        for (int i = 0; i < GameManager.instance.arrayLangParam.Length; i++)
        {
            if (GameManager.instance.arrayLangParam[i] == mod.id + "_TITLE_" + GameManager.instance.language)
            {
                mod.title = GameManager.instance.arrayLangVal[i];
            }

            if (GameManager.instance.arrayLangParam[i] == mod.id + "_DESC_" + GameManager.instance.language)
            {
                mod.desc = GameManager.instance.arrayLangVal[i];
            }
        }
        mod.tabs = new int[] { 1, 1, 1, 0 };

        mod.upgradeable = false;
        mod.maintainable = true;
        mod.stoppable = true;

        // param1 and bin1 line up by position: bin1 holds 1 for the two filled labels and 0 for
        // the empty slots. param2 and bin2 follow the same pattern with one label.
        mod.param1 = new string[] { DescriptionScript.getMemoryConsp(), DescriptionScript.getElectricityConsp(), string.Empty, string.Empty };
        mod.bin1 = new int[] { 1, 1, 0, 0 };
        mod.param2 = new string[] { DescriptionScript.getReliability(), string.Empty, string.Empty, string.Empty };
        mod.bin2 = new int[] { 1, 0, 0, 0 };

        mod.conspMemory = new float[] { 2.0f, 5.0f, 5.0f, 5.0f, 5.0f }; // 0단계는 초기화 안되도록 임시로 2.0f 값을 추가함
        // Five entries, like conspMemory; every electricity entry is the same negative value.
        mod.conspElectricity = new int[] { -20, -20, -20, -20, -20 };

        // Each operation (repair, maintenance check, start, stop) has a total, a memory cost, a
        // point cost and a component cost. Point and component costs are kept as negative numbers
        // or zero.
        mod.repairTotal = 15;
        mod.repairMemory = 5.5f;
        mod.repairPoint = -200.0f;
        mod.repairComponent = -100;

        mod.mcheckTotal = 60;
        mod.mcheckMemory = 27.5f;
        mod.mcheckPoint = -100.0f;
        mod.mcheckComponent = 0;

        mod.startTotal = 10;
        mod.startMemory = 4.5f;
        mod.startPoint = -100.0f;
        mod.startComponent = 0;

        mod.stopTotal = 10;
        mod.stopMemory = 4.5f;
        mod.stopPoint = -100.0f;
        mod.stopComponent = 0;

        // Runs after the fixed tables are set. Only the fields handled in LoadUserData persist;
        // the constants above are rebuilt on every construction.
        LoadUserData();
    }
    /// <summary>
    /// Each block follows one rule: if the key exists, its stored int is used; otherwise the
    /// default is assigned and written back. After the first run all fifteen keys exist, so later
    /// runs only read. These defaults must match ResetUserData.
    /// </summary>
    private void LoadUserData()
    {
        string ioPoint;

        ioPoint = "_LEVEL";
        // LEVEL 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.level = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.level = 1; // 레벨
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.level);
        }

        ioPoint = "_POWER";
        // POWER 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.power = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.power = 1;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.power);
        }

        ioPoint = "_RELIABILITY";
        // RELIABILITY 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.reliability = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.reliability = 80;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.reliability);
        }

        ioPoint = "_MULTIPLIER";
        // MULTIPLIER 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            multiplier = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            multiplier = 50;
            PlayerPrefs.SetInt(mod.id + ioPoint, multiplier);
        }

        ioPoint = "_BUSY";
        // BUSY 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            // busy and the state flags below are stored as ints, since PlayerPrefs has only int,
            // float and string setters.
            mod.busy = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.busy = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.busy);
        }

        ioPoint = "_UPGRADING";
        // UPGRADING 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.upgrading = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.upgrading = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.upgrading);
        }

        ioPoint = "_UPGRADE_COST_REMAIN";
        // UPGRADE COST REMAIN 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.upgradeRemain = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            // Only this remaining counter starts above zero, at 180; the other remaining counters
            // start at 0.
            mod.upgradeRemain = 180;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.upgradeRemain);
        }

        ioPoint = "_MCHECKING";
        // 정비가 시작되었는지 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.mchecking = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.mchecking = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.mchecking);
        }

        ioPoint = "_MCHECK_COST_REMAIN";
        // 정비가 필요한 남은 시간 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.mcheckRemain = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.mcheckRemain = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.mcheckRemain);
        }

        ioPoint = "_REPAIRING";
        // 수리가 시작되었는지 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.repairing = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.repairing = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.repairing);
        }

        ioPoint = "_REPAIR_COST_REMAIN";
        // 수리가 필요한 남은 시간 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.repairRemain = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.repairRemain = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.repairRemain);
        }

        ioPoint = "_STARTING";
        // 시작하기 시작되었는지 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.starting = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.starting = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.starting);
        }

        ioPoint = "_START_COST_REMAIN";
        // 시작하기에 필요한 남은 시간 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.startRemain = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.startRemain = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.startRemain);
        }

        ioPoint = "_STOPPING";
        // 중지가 시작되었는지 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.stopping = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.stopping = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.stopping);
        }

        ioPoint = "_STOP_COST_REMAIN";
        // 중지에 필요한 남은 시간 불러오기
        if (PlayerPrefs.HasKey(mod.id + ioPoint))
        {
            mod.stopRemain = PlayerPrefs.GetInt(mod.id + ioPoint);
        }
        else
        {
            mod.stopRemain = 0;
            PlayerPrefs.SetInt(mod.id + ioPoint, mod.stopRemain);
        }
    }

    /// <summary>
    /// Changes only the in-memory fields, not PlayerPrefs. The stored keys keep their old values
    /// until SaveUserData runs. The values equal LoadUserData's defaults.
    /// </summary>
    public void ResetUserData()
    {
        mod.level = 1; // 레벨
        mod.power = 1;
        mod.reliability = 80;
        multiplier = 50;
        mod.busy = 0;
        mod.upgrading = 0;
        mod.upgradeRemain = 180;
        mod.mchecking = 0;
        mod.mcheckRemain = 0;
        mod.repairing = 0;
        mod.repairRemain = 0;
        mod.starting = 0;
        mod.startRemain = 0;
        mod.stopping = 0;
        mod.stopRemain = 0;
    }

    /// <summary>
    /// Writes the same fifteen keys that LoadUserData reads, including multiplier from this class,
    /// so a later construction restores these values.
    /// </summary>
    public void SaveUserData()
    {
        PlayerPrefs.SetInt(mod.id + "_LEVEL", mod.level);
        PlayerPrefs.SetInt(mod.id + "_POWER", mod.power);
        PlayerPrefs.SetInt(mod.id + "_RELIABILITY", mod.reliability);
        PlayerPrefs.SetInt(mod.id + "_MULTIPLIER", multiplier);
        PlayerPrefs.SetInt(mod.id + "_BUSY", mod.busy);
        PlayerPrefs.SetInt(mod.id + "_UPGRADING", mod.upgrading);
        PlayerPrefs.SetInt(mod.id + "_UPGRADE_COST_REMAIN", mod.upgradeRemain);
        PlayerPrefs.SetInt(mod.id + "_MCHECKING", mod.mchecking);
        PlayerPrefs.SetInt(mod.id + "_MCHECK_COST_REMAIN", mod.mcheckRemain);
        PlayerPrefs.SetInt(mod.id + "_REPAIRING", mod.repairing);
        PlayerPrefs.SetInt(mod.id + "_REPAIR_COST_REMAIN", mod.repairRemain);
        PlayerPrefs.SetInt(mod.id + "_STARTING", mod.starting);
        PlayerPrefs.SetInt(mod.id + "_START_COST_REMAIN", mod.startRemain);
        PlayerPrefs.SetInt(mod.id + "_STOPPING", mod.stopping);
        PlayerPrefs.SetInt(mod.id + "_STOP_COST_REMAIN", mod.stopRemain);
    }

    /// <summary>
    /// Removes the stored keys but leaves the fields unchanged. A new instance built afterwards
    /// finds no keys and writes the defaults again.
    /// </summary>
    public void DeleteUserData()
    {
        PlayerPrefs.DeleteKey(mod.id + "_LEVEL");
        PlayerPrefs.DeleteKey(mod.id + "_POWER");
        PlayerPrefs.DeleteKey(mod.id + "_RELIABILITY");
        PlayerPrefs.DeleteKey(mod.id + "_MULTIPLIER");
        PlayerPrefs.DeleteKey(mod.id + "_BUSY");
        PlayerPrefs.DeleteKey(mod.id + "_UPGRADING");
        PlayerPrefs.DeleteKey(mod.id + "_UPGRADE_COST_REMAIN");
        PlayerPrefs.DeleteKey(mod.id + "_MCHECKING");
        PlayerPrefs.DeleteKey(mod.id + "_MCHECK_COST_REMAIN");
        PlayerPrefs.DeleteKey(mod.id + "_REPAIRING");
        PlayerPrefs.DeleteKey(mod.id + "_REPAIR_COST_REMAIN");
        PlayerPrefs.DeleteKey(mod.id + "_STARTING");
        PlayerPrefs.DeleteKey(mod.id + "_START_COST_REMAIN");
        PlayerPrefs.DeleteKey(mod.id + "_STOPPING");
        PlayerPrefs.DeleteKey(mod.id + "_STOP_COST_REMAIN");
    }
}
