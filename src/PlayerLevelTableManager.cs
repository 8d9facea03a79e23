using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class PlayerLevelTableManager : MonoBehaviour {
    
	Dictionary<int, CPlayerInfo> m_PlayerLevelInfo = new Dictionary<int, CPlayerInfo>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Reads each element under the root as one level row. Tags that are not known are ignored, and
	/// fields left out stay at 0. A failure is logged, and the rows read up to that point are kept.
	/// </summary>
	public void Load(System.IO.MemoryStream assetStream)
	{
		XmlReader rXml = XmlReader.Create(assetStream);
		XmlDocument doc = new XmlDocument();
		
		try
		{
			doc.Load(rXml);
			XmlElement root = doc.DocumentElement;
			XmlNode parentNode = root.FirstChild;
			// A child of the root that is not an element, such as a comment, is skipped.
			for(XmlNode xe = parentNode; xe!=null; xe = xe.NextSibling)
			{
				if(xe.NodeType != XmlNodeType.Element)
					continue;
				XmlNodeList nodeList = xe.ChildNodes;
				CPlayerInfo cPlayer = new CPlayerInfo();
				
				for(int i =0; i<nodeList.Count; ++i)
				{
					XmlNode node = nodeList.Item(i);
					if(node.Name == "level")
						cPlayer.nLevel = StringConvertUtil.ConvertInt( node.InnerText );
					if(node.Name == "exp")
						cPlayer.nExp = StringConvertUtil.ConvertInt( node.InnerText );
					if(node.Name == "atk")
						cPlayer.nAtk = StringConvertUtil.ConvertInt( node.InnerText );
					if(node.Name == "dmg")
						cPlayer.fDmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s0_dmg")
						cPlayer.fSkill0Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s1_dmg")
						cPlayer.fSkill1Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s2_dmg")
						cPlayer.fSkill2Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s3_dmg")
						cPlayer.fSkill3Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s4_dmg")
						cPlayer.fSkill4Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					
				}	
				// Rows are keyed by level. A repeated level replaces the earlier row, and a row
				// with no level goes under 0.
				m_PlayerLevelInfo[cPlayer.nLevel] = cPlayer;
			}
			
			Debug.Log("Load.. ninja.xml");
		}
		catch(System.Exception e)
		{
			Debug.Log("Error loading ninja.xml:\n" + e);
		}
	}
	
	
	
	/// <summary>
	/// Returns null for a level that is not in the table.
	/// </summary>
	public CPlayerInfo GetPlayerLevelInfo(int nLevel)
	{
		if(false == m_PlayerLevelInfo.ContainsKey(nLevel))
		{
			return null;
		}
		
		return m_PlayerLevelInfo[nLevel];
	}
	
	public class CPlayerInfo
	{
		public int nLevel;
		public int nExp;
		public int nAtk;
		public float fDmg;
		public float fSkill0Dmg;
		public float fSkill1Dmg;
		public float fSkill2Dmg;
		public float fSkill3Dmg;
		public float fSkill4Dmg;
	}
}
