/*
 * Maps GameManager.instance.language to fixed UI labels, alarm texts and game-over messages, with
 * one static method per text. Each method switches on the language code. ENG and TUR have a branch
 * in every method, RUS only in getLevel, and any other code falls through to an empty string. A
 * few methods fold integer arguments into the text, such as an objective counter grouped in threes
 * or a count of seconds split into minutes and seconds. No state is kept, so each call reads the
 * language current at that moment.
 */
using UnityEngine;

/// <summary>
/// The class has only static methods and no fields, so it is never instantiated for its texts.
/// </summary>
public class DescriptionScript  {
	
	public static string getLevel()
	{
		string ret = string.Empty;
		// C# matches switch strings by exact ordinal comparison, so codes must be upper case as
		// written. Here RUS also matches, which no other method does; an unknown code returns the
		// empty ret.
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Level";
			break;
		case "TUR":
			ret = "Seviye";
			break;
		case "RUS":
			ret = "Уровень";
			break;
		}
		return ret;
	}
	public static string getGenerationEfficieny()
	{
		// Only ENG and TUR are handled, as in most methods below, so with RUS this returns an
		// empty label.
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Generation Efficency";
			break;
		case "TUR":
			ret = "Üretim Verimi";
			break;
		}
		return ret;
	}
	/// <summary>
	/// CryoChamberScript stores this label, together with getElectricityConsp's label, in its
	/// param1 array at construction.
	/// </summary>
	public static string getMemoryConsp()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Memory Consumption";
			break;
		case "TUR":
			ret = "Hafıza Tüketimi";
			break;
		}
		return ret;
	}
	public static string getElectricityConsp()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Electricity Consumption";
			break;
		case "TUR":
			ret = "Elektrik Tüketimi";
			break;
		}
		return ret;
	}
	public static string getStoredElectricity()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Stored Electricity";
			break;
		case "TUR":
			ret = "Depolanmış Elektrik";
			break;
		}
		return ret;
	}
	public static string getTotalCapacity()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Total Capacity";
			break;
		case "TUR":
			ret = "Toplam Kapasite";
			break;
		}
		return ret;
	}
	public static string getElectricityGeneration()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Electricity Generation";
			break;
		case "TUR":
			ret = "Elektrik Üretimi";
			break;
		}
		return ret;
	}
	public static string getProcessingEfficiency()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Processing Efficiency";
			break;
		case "TUR":
			ret = "İşlemci Verimi";
			break;
		}
		return ret;
	}
	public static string getPointGeneration()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Point Generation";
			break;
		case "TUR":
			ret = "Puan Üretimi";
			break;
		}
		return ret;
	}
	/// <summary>
	/// CryoChamberScript places this label first in its param2 array.
	/// </summary>
	public static string getReliability()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Reliability";
			break;
		case "TUR":
			ret = "Güvenilirlik";
			break;
		}
		return ret;
	}
	
	public static string getBioSystemEfficiency()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Bio System Efficiency";
			break;
		case "TUR":
			ret = "Biyo Sistem Verimi";
			break;
		}
		return ret;
	}
	public static string getBioSystemReliability()
	{
		// The trailing plus sign is part of the returned text in both languages, as with the other
		// Reliability+ labels below.
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Bio System Reliability+";
			break;
		case "TUR":
			ret = "Biyo Sistem Güvenilirliği+";
			break;
		}
		return ret;
	}
	public static string getMemberHealth()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Member Health";
			break;
		case "TUR":
			ret = "Sağlık Durumu";
			break;
		}
		return ret;
	}
	public static string getRepairBots()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Repair Bots";
			break;
		case "TUR":
			ret = "Tamir Robotu";
			break;
		}
		return ret;
	}
	
	public static string getLifeSupportEff()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Life Support Efficiency";
			break;
		case "TUR":
			ret = "Yaşam Destek Verimi";
			break;
		}
		return ret;
	}
	public static string getLifeSupportReliability()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Life Support Reliability+";
			break;
		case "TUR":
			ret = "Yaşam Destek Güvenilirliği+";
			break;
		}
		return ret;
	}
	
	public static string getDistEff()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Distribution Efficiency";
			break;
		case "TUR":
			ret = "Dağıtım Verimi";
			break;
		}
		return ret;
	}
	
	public static string gettransferCapacity()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Transfer Capacity";
			break;
		case "TUR":
			ret = "Transfer Kapasitesi";
			break;
		}
		return ret;
	}
	
	public static string getBatteryReliability()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Battery Reliability+";
			break;
		case "TUR":
			ret = "Batarya Güvenilirliği+";
			break;
		}
		return ret;
	}
	
	/// <summary>
	/// The message texts in this group end with a space and a newline in both languages, unlike the
	/// alarm and game-over texts further down.
	/// </summary>
	public static string getMsgNotEnoughMemory()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Not enough memory! Wait for a process to finish. \n";
			break;
		case "TUR":
			ret = "Yeterli Hafıza yok! Başka bir işlemin bitmesini bekleyin. \n";
			break;
		}
		return ret;
	}
	
	public static string getMsgNotEnougPoint()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Not enough research points! Upgrade ANN to increase production (STORAGE MODULE). \n";
			break;
		case "TUR":
			ret = "Yeterli araştırma puanı yok! Üretimi arttırmak için ANN geliştirmesi yapın (DEPO MODÜLÜ). \n";
			break;
		}
		return ret;
	}
	
	public static string getMsgNotEnougComponent()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Not enough component! Upgrade ANN to get components (STORAGE MODULE). \n";
			break;
		case "TUR":
			ret = "Yeterli komponent yok! Komponent almak için ANN geliştirmesi yapın (DEPO MODÜLÜ). \n";
			break;
		}
		return ret;
	}
	
	public static string getMsgNotEnougElectricity()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Not enough electricity! \n";
			break;
		case "TUR":
			ret = "Yeterli electrik yok! \n";
			break;
		}
		return ret;
	}
	
	/// <summary>
	/// The set number is currentObjective / 3 + 1 with integer division, so objectives count in
	/// groups of three. For example, currentObjective 7 gives 7 / 3 = 2, and the text reads
	/// Set-3/10. The reward figure and the total of ten sets are fixed text, not computed.
	/// </summary>
	public static string getMsgObjectives(int currentObjective)
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Objective Set-" + ((currentObjective / 3 )+1) + "/10 is completed. New objectives are unlocked (+300 research points).";
			break;
		case "TUR":
			ret = "Görev Seti-" + ((currentObjective / 3 )+1) + "/10 tamamlandı. Yeni görevler açıldı (+300 araştırma puanı).";
			break;
		}
		return ret;
	}
	
	/// <summary>
	/// Takes no arguments. The Turkish text leaves out the advice sentence that the English one
	/// ends with, as the hull damage text below also does.
	/// </summary>
	public static string getMsgCryoChamber()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Cryo Chamber Alarm! You will receive this alarm if there is a risk of failure in a cryo chamber or health of an astronaut is low. Check Life Support and Bio Monitor to find the root cause.";
			break;
		case "TUR":
			ret = "Kış Uykusu Kabin Alarmı! Bir astronotun hayatı tehlikede veya kabinlerden birinde bozulma risk var.";
			break;
		}
		return ret;
	}
	
	public static string getMsgMemoryOverflow()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Memory Overflow! When memory usage exceeds 85%, electricity consumption will increase to 200%. Try not to exceed 85%.";
			break;
		case "TUR":
			ret = "Hafıza Kapasite Aşımı! Hafıza kullanımı %85 oranını geçtiği zaman, elektrik üretimi %200 oranına çıkacaktır. %85 oranını geçmemeye çalışın.";
			break;
		}
		return ret;
	}
	
	public static string getMsgHullDmg()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Hull Damage! Ship's outer shell has been compromised. Hull Monitor (CONTROL MODULE) will repair the damage automatically. Upgrade this system for faster repairs.";
			break;
		case "TUR":
			ret = "Gövde Hasarı! Geminin dış katmanında bir hasar oluştu.";
			break;
		}
		return ret;
	}
	
	
	/// <summary>
	/// Uses the same grouping as getMsgObjectives, so 0, 1 and 2 all show Set 1/10. The English
	/// text starts with a vertical bar and a space that the Turkish text does not.
	/// </summary>
	public static string getObjectiveTitle(int currentObjective)
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "| Objectives (Set " + (currentObjective / 3 + 1) + "/10)";
			break;
		case "TUR":
			ret = "Görevler (Set " + (currentObjective / 3 + 1) + "/10)";
			break;
		}
		return ret;
	}
	
	/// <summary>
	/// The returned label ends with a colon and no trailing space.
	/// </summary>
	public static string getMissonDayLeft()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "MISSION DAY:";
			break;
		case "TUR":
			ret = "GÖREV GÜNÜ:";
			break;
		}
		return ret;
	}
	
	/// <summary>
	/// Splits a count of seconds with integer division and remainder: total 185 gives 185 / 60 = 3
	/// and 185 % 60 = 5, so 3 MIN 5 SEC. A negative total keeps its sign in both parts, since C#
	/// truncates toward zero; -65 gives -1 MIN -5 SEC.
	/// </summary>
	public static string getTimeReq(int total)
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = (total / 60).ToString() + " MIN " + total % 60 + " SEC";
			break;
		case "TUR":
			ret = (total / 60).ToString() + " DK " + total % 60 + " SN";
			break;
		}
		return ret;
	}
	/// <summary>
	/// Minutes come from the caller and only the seconds are derived from remain, so the two need
	/// not agree. For example, min 2 with remain 130 gives 2 MIN 10 SEC followed by two spaces.
	/// Nothing here checks that min equals remain / 60.
	/// </summary>
	public static string getTimeProgress(int min, int remain)
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = min + " MIN " + remain % 60 + " SEC" + "  ";
			break;
		case "TUR":
			ret = min + " DK " + remain % 60 + " SN" + "  ";
			break;
		}
		return ret;
	}
	
	/// <summary>
	/// cryoName is placed as given between fixed text, with no check for null or empty. A null
	/// string concatenates as empty in C#.
	/// </summary>
	public static string getMsgEndCryo(string cryoName)
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Game Over! " + cryoName +  " died in cryo-sleep. Don't forget to monitor astronaut health and Cryo Chamber reliability regularly.";
			break;
		case "TUR":
			ret = "Oyun Bitti! " + cryoName +  " kış uykusu sırasında öldü. Astronot sağlık seviyeleri ve kış uykusu kabinlerini takip etmeyi unutmayın.";
			break;
		}
		return ret;
	}
	
	public static string getMsgEndElectricity()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Game Over! Your electricity ran out. Don't forget to monitor electricity generation and consumption rates.";
			break;
		case "TUR":
			ret =  "Oyun Bitti! Elektrik tükendi. Elektrik üretim ve tüketin oranlarını takip etmeyi unutmayın.";
			break;
		}
		return ret;
	}
	
	/// <summary>
	/// The oxygen limit here, and the carbon dioxide limit in the next method, are fixed text;
	/// these methods compute nothing from them.
	/// </summary>
	public static string getMsgEndOxygen()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Game Over! You died of suffocation. Oxygen level dropped below 6 percent.";
			break;
		case "TUR":
			ret =  "Oyun Bitti! Havasızlıktan boğuldunuz. Oksijen seviyesi yüzde 6'nın altına düştü.";
			break;
		}
		return ret;
	}
	
	public static string getMsgEndCarbondioxide()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Game Over! You died of carbon dioxide poisining. Carbon dioxide level rose over 15 percent.";
			break;
		case "TUR":
			ret =  "Oyun Bitti! Karbondioksit zehirlenmesinden öldünüz. Karbondioksit seviyesi yüzde 15'in üzerine çıktı.";
			break;
		}
		return ret;
	}
	
	public static string getMsgEndWon()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "Congratulations! You have won Quaser.";
			break;
		case "TUR":
			ret =  "Tebrikler! Oyunu kazandınız.";
			break;
		}
		return ret;
	}
	
	/// <summary>
	/// Reports progress as (currentObjective / 3 + 1) * 10 percent, so currentObjective 7 gives (2
	/// + 1) * 10 = 30. The score is appended unchanged.
	/// </summary>
	public static string getMsgEnd1(int currentObjective, int currentHighScore)
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = (currentObjective / 3 +1) * 10 + " percent of objectives are completed. Score: " + currentHighScore;
			break;
		case "TUR":
			ret =  "Görevler yüzde " + (currentObjective / 3 +1) * 10 + " oranında tamamlandı. Skor: " + currentHighScore;
			break;
		}
		return ret;
	}
	
	/// <summary>
	/// Starts with a space, unlike getMsgEnd1, and carries no objective percentage.
	/// </summary>
	public static string getMsgEnd2(int currentHighScore)
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = " Score: " + currentHighScore;
			break;
		case "TUR":
			ret =  " Skor: " + currentHighScore;
			break;
		}
		return ret;
	}
	
	public static string getAlarmDetailTitle()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "ALARM DESCRIPTIONS & TIPS";
			break;
		case "TUR":
			ret =  "ALARM AÇIKLAMALARI VE ÖNERİLER";
			break;
		}
		return ret;
	}
	/// <summary>
	/// As everywhere in this class, an unknown language yields an empty title.
	/// </summary>
	public static string getGameOverTitle()
	{
		string ret = string.Empty;
		switch(GameManager.instance.language)
		{
		case "ENG":
			ret = "GAME OVER";
			break;
		case "TUR":
			ret =  "OYUN BİTTİ";
			break;
		}
		return ret;
	}
}
