/*
 * Keeps one world-map entry per stage, keyed by stage number. LoadWorldMapInfo rebuilds all
 * entries from the monster table's map count. A stage is marked cleared when its number is below
 * the player's nFinalStage, and each entry carries that stage's monster info. GetMapInfo and
 * GetStageMapInfo read the same dictionary, so it is empty until a load has run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ワールドマップ情報のマネージャークラス
/// </summary>
public class WorldMapInfoManager : MonoBehaviour
{
	public class CWORLDMAPINFO
	{
		public int nStage = 0;
		public bool bClearMap = false;									// マップをクリアしたかどうか
		public MonsterTableManager.CMonsterInfo MonsterInfo = new MonsterTableManager.CMonsterInfo();	
	}

	private Dictionary<int, CWORLDMAPINFO>	m_WorldMapInfo = new Dictionary<int,CWORLDMAPINFO>();
	private CWORLDMAPINFO[]					BaseWorldMap;

	public static WorldMapInfoManager		Instance = null;									// インスタンス

	public int				m_nSelectWorldMapStage;
	public int				m_nFinalClearStage;					// 最終クリアステージ


	/// <summary>
	/// 少しグローバルだけど、インスタンスを取得する
	/// </summary>
	/// <returns></returns>
	public static WorldMapInfoManager  GetInstance()
	{
		//シーンに存在せず、宣言された変数の際新しいインスタンスが生成されている可能性があるため、NULLチェック
		if( Instance == null )
		{
			// すでにインスタンスが存在していない場合、シーン内から探しに行く
			Instance = GameObject.Find("WorldMapInfoManager").GetComponent<WorldMapInfoManager>();
		}		
		return Instance;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


   /// <summary>
	/// Mapの情報をロードする
	/// </summary>
	public void LoadWorldMapInfo()
	{
		SetBaseWorldMapInfo();
	}


	/// <summary>
	/// ベース用マップ情報をセットする
	/// </summary>
	private void SetBaseWorldMapInfo()
	{
		int nMaxMap = TablesManager.GetInstance().m_MonsterTableManager.GetMaxMapList();

		CWORLDMAPINFO	WorldMapInfo = new CWORLDMAPINFO();
		BaseWorldMap = new CWORLDMAPINFO[nMaxMap];
		// Clearing first lets a reload replace every entry instead of mixing them with stale ones.
		m_WorldMapInfo.Clear();

		// Stages are 1-based, with array index i holding stage i+1; an nMaxMap of 0 leaves the
		// dictionary empty.
		for(int i = 0; i < nMaxMap; ++i)
		{
			BaseWorldMap[i] = new CWORLDMAPINFO();
			BaseWorldMap[i].nStage = i + 1;

			BaseWorldMap[i].bClearMap = false;
            // The comparison is strict: with nFinalStage 4, stages 1 to 3 are cleared and stage 4
            // is not.
            if(BaseWorldMap[i].nStage < PlayerInfoManager.GetInstance().PlayerInfo.nFinalStage)
            {
				BaseWorldMap[i].bClearMap = true;
            }

			BaseWorldMap[i].MonsterInfo = TablesManager.GetInstance().m_MonsterTableManager.GetMonsterInfo(BaseWorldMap[i].nStage);
			m_WorldMapInfo[BaseWorldMap[i].nStage] = BaseWorldMap[i];
		}
	}

	/// <summary>
	/// マップ情報を返す
	/// </summary>
	/// <returns></returns>
	public Dictionary<int, CWORLDMAPINFO> GetMapInfo()
	{
		return m_WorldMapInfo;
	}

	/// <summary>
	/// ステージのインフォを返す
	/// </summary>
	/// <returns></returns>
	public CWORLDMAPINFO GetStageMapInfo( int nStage )
	{
		// The dictionary indexer throws KeyNotFoundException for a stage outside 1 to nMaxMap, or
		// for any stage before a load.
		return m_WorldMapInfo[nStage];
	}
}
