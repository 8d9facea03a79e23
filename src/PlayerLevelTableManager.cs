using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class PlayerLevelTableManager : MonoBehaviour {
    
	Dictionary<int, CPlayerInfo> m_MonsterInfo = new Dictionary<int, CPlayerInfo>();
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
				CPlayerInfo cMonster = new CPlayerInfo();
				
				for(int i =0; i<nodeList.Count; ++i)
				{
					XmlNode node = nodeList.Item(i);
					if(node.Name == "level")
						cMonster.nLevel = StringConvertUtil.ConvertInt( node.InnerText );
					if(node.Name == "exp")
						cMonster.nExp = StringConvertUtil.ConvertInt( node.InnerText );
					if(node.Name == "atk")
						cMonster.nAtk = StringConvertUtil.ConvertInt( node.InnerText );
					if(node.Name == "dmg")
						cMonster.fDmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s0_dmg")
						cMonster.fSkill0Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s1_dmg")
						cMonster.fSkill1Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s2_dmg")
						cMonster.fSkill2Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s3_dmg")
						cMonster.fSkill3Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					if(node.Name == "s4_dmg")
						cMonster.fSkill4Dmg = StringConvertUtil.ConvertFloat( node.InnerText );
					
				}	
				// Rows are keyed by level. A repeated level replaces the earlier row, and a row
				// with no level goes under 0.
				m_MonsterInfo[cMonster.nLevel] = cMonster;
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
		if(false == m_MonsterInfo.ContainsKey(nLevel))
		{
			return null;
		}
		
		return m_MonsterInfo[nLevel];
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
