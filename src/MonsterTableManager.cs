using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class MonsterTableManager : MonoBehaviour {
    
	//CMonsterInfo 배열을 사용하여 해당하는 몬스터의 정보를 Get
	Dictionary<int, CMonsterInfo> m_MonsterInfo = new Dictionary<int, CMonsterInfo>();
	//Monster.xml 안에 몬스터 delivery 갯수
	private int nMaxMapList;
	
	 void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Reads each element under the root element as one monster. Tags that are not known are ignored.
	/// Any exception is logged, and entries already read stay stored.
	/// </summary>
	public void Load(System.IO.MemoryStream assetStream)
	{
		// 맵 리스트의 최대 갯수를 0으로 초기화 
		nMaxMapList = 0;
			
		// 몬스터 xml 파일에서 값을 읽어 오는데 필요한 변수 선언 
		XmlReader rXml = XmlReader.Create(assetStream);
		XmlDocument doc = new XmlDocument();
		
		
		try
		{
			// 몬스터 xml파일에서 값을 찾아 변수를 할당 
			doc.Load(rXml);
			XmlElement root = doc.DocumentElement;
			XmlNode parentNode = root.FirstChild;
			// A child of the root that is not an element, such as a comment, is skipped.
			for(XmlNode xe = parentNode; xe!=null; xe = xe.NextSibling)
			{
				if(xe.NodeType != XmlNodeType.Element)
					continue;
				XmlNodeList nodeList = xe.ChildNodes;
				CMonsterInfo cMonster = new CMonsterInfo();
				
				for(int i =0; i<nodeList.Count; ++i)
				{
					// xml 파일에서 stage로 정의하며 받은 text를 인트형으로 변환하여 할당
					XmlNode node = nodeList.Item(i);
					if(node.Name == "stage")
						cMonster.nStage = StringConvertUtil.ConvertInt( node.InnerText );
					// xml 파일에서 name로 정의하며 받은 text를 스트링형으로 할당
					if(node.Name == "name")
						cMonster.strName = node.InnerText;
					// xml 파일에서 motion1, motion2로 정의하며 받은 text를 스트링형으로 할당
					if(node.Name == "motion1")
						cMonster.strMotion1 = node.InnerText;
					if(node.Name == "motion2")
						cMonster.strMotion2 = node.InnerText;
					// xml 파일에서 hp로 정의하며 받은 text를 인트형으로 변환하여 할당
					if(node.Name == "hp")
						cMonster.nHp = StringConvertUtil.ConvertInt( node.InnerText );
					// xml 파일에서 world로 정의하며 받은 text를 스트링형으로 할당
					if(node.Name == "world")
						cMonster.strWorldMapImage = node.InnerText;
					
				}	
				// Counts every entry read, including duplicates. If two entries share a stage, the
				// later one replaces the earlier, so this count can be higher than the number of
				// keys.
				nMaxMapList++;
				//해당하는 맵에 몬스터 정보를 배열에 저장
				m_MonsterInfo[cMonster.nStage] = cMonster;
			}
		}
		catch(System.Exception e)
		{
			Debug.Log("Error loading Monster.xml:\n" + e);
		}
	}
	
	
	
	/// <summary>
	/// Returns null for a stage that is not in the table.
	/// </summary>
	public CMonsterInfo GetMonsterInfo(int nStage)
	{
		if(false == m_MonsterInfo.ContainsKey(nStage))
		{
			return null;
		}
		
		return m_MonsterInfo[nStage];
	}
	
	public int GetMaxMapList()
	{
		return nMaxMapList;
	}
	
	public class CMonsterInfo
	{
		public int nStage = 0;
		public int nHp = 0;
		public string strName = string.Empty;
		public string strMotion1 = string.Empty;
		public string strMotion2 = string.Empty;
		public string strWorldMapImage = string.Empty;
	}
}
