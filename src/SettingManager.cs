/*
 * Reads rules.xml from the application data folder once, in the constructor, and keeps the text of
 * its POWERPLANT_DESC element in powerPlantDesc.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class SettingManager
{
	public string powerPlantDesc;


	private static Dictionary<string, int> mh;

	private static Dictionary<string, int> mi;

	public SettingManager()
	{
		string strTxt = System.IO.File.ReadAllText(Application.dataPath+"/rules.xml");
		using (XmlReader xmlReader = XmlReader.Create(new System.IO.StringReader(strTxt)))
		{
			// Holds the latest element name and is not cleared on end tags; text seen before any
			// element is compared against the literal "null". If several POWERPLANT_DESC texts
			// appear, the last one wins.
			string name = "null";
			while (xmlReader.Read())
			{
				XmlNodeType nodeType = xmlReader.NodeType;
				if (nodeType == XmlNodeType.Element)
				{
					name = xmlReader.Name;
				}
				else if (nodeType == XmlNodeType.Text)
				{
					if (name == "POWERPLANT_DESC")
					{
						powerPlantDesc = xmlReader.Value;
					}
				}
			}
		}
	}
}
