/*
 * Gives one shared TablesManager that holds the monster and player level tables.
 */
using UnityEngine;

public class TablesManager : MonoBehaviour {
    
	// 몬스터 테이블 
	public MonsterTableManager m_MonsterTableManager = new MonsterTableManager();
	public PlayerLevelTableManager m_PlayerLevelManager = new PlayerLevelTableManager();
	
	void Awake () {
	
	}
	
	private static TablesManager Instance = null;
	public static TablesManager GetInstance()
	{
		if(Instance != null)
			return Instance;
		
		GameObject obj = GameObject.Find("TablesManager");
		if(obj == null)
		{
			// Renaming the clone lets later Find calls by name locate it.
			obj = (GameObject)Instantiate(Resources.Load("Prefabs/MainSystem/TablesManager"));
			obj.name = "TablesManager";
		}
		
		Instance = obj.GetComponent<TablesManager>();
		return Instance;
	}
}
