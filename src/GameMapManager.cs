/*
 * Builds a game map screen: Awake caches the background widget, the map root and three trees, and
 * GameMapInit, which must come later, loads the background and starts the trees swaying. Update
 * then spawns sakura clones under the map root on a timer kept in the nested MapObj1.
 */
using UnityEngine;

public class GameMapManager : MonoBehaviour {
	
	UITexture				m_BackImage;
	public GameObject		Map1SakuraObj;
	
	int						m_nSelectMap;
	MapObj1					m_MapObj1			= new MapObj1();
	
	
	
	void Start () {
	}
	
	void Update () {
		
		
		ShowSakura();
	}
	
	void Awake()
	{
		m_BackImage						= this.transform.FindChild( "BackImage").GetComponent<UITexture>();
		
		
		
		m_MapObj1.RootObj				= this.transform.FindChild( "MapObjectRoot/MapObject1").gameObject;
		// Child names Tree0 to Tree2 fill fields Tree1 to Tree3.
		m_MapObj1.Tree1					= m_MapObj1.RootObj.transform.FindChild( "Tree0").gameObject;
		m_MapObj1.Tree2					= m_MapObj1.RootObj.transform.FindChild( "Tree1").gameObject;
		m_MapObj1.Tree3					= m_MapObj1.RootObj.transform.FindChild( "Tree2").gameObject;
		
		
	}
	
	
	public void GameMapInit()
	{
		m_nSelectMap					= WorldMapInfoManager.GetInstance().m_nSelectWorldMapStage;
		
		
		ChangeBackImage();
		ChangeMapObject();
		
	}
		
	
	void ChangeBackImage()
	{
		string strBackImage	= "GameMapImage/main_bg";
		Texture2D BackTexture	= Resources.Load(strBackImage, typeof(Texture2D)) as Texture2D;
		m_BackImage.mainTexture	= BackTexture;
		m_BackImage.MakePixelPerfect();
		
	}
	
	
	void ChangeMapObject()
	{
		InitMap1();
	}
	
	
	
	void InitMap1()
	{
		UISupporterUtil.CTweenRotationInfo	info_1		= new UISupporterUtil.CTweenRotationInfo();
		UISupporterUtil.CTweenRotationInfo	info_2		= new UISupporterUtil.CTweenRotationInfo();
		UISupporterUtil.CTweenRotationInfo	info_3		= new UISupporterUtil.CTweenRotationInfo();
		
		//사쿠라 나무
		m_MapObj1.fShowSaKuraDelay						= 1.0f;
		// The first batch comes one delay after init: init at time 10 gives a first spawn at 11.
		m_MapObj1.fShowSaKuraTime						= Time.time + m_MapObj1.fShowSaKuraDelay;
		m_MapObj1.bShow									= true;
		
		// Each tree swings between 0 and its z angle: 12 over 3 s, 10 over 4 s, 5 over 5 s, so the
		// trees stay out of step.
		info_1.fDuration								= 3.0f;
		info_1.Style									= UITweener.Style.PingPong;
		info_1.vStartRotation							= new Vector3( 0, 0, 0 );
		info_1.vEndRotation								= new Vector3( 0, 0, 12 );
		UISupporterUtil.SetTweenRotation( m_MapObj1.Tree1, info_1 );
		
		info_2.fDuration								= 4.0f;
		info_2.Style									= UITweener.Style.PingPong;
		info_2.vStartRotation							= new Vector3( 0, 0, 0 );
		info_2.vEndRotation								= new Vector3( 0, 0, 10 );
		UISupporterUtil.SetTweenRotation( m_MapObj1.Tree2, info_2 );
		
		info_3.fDuration								= 5.0f;
		info_3.Style									= UITweener.Style.PingPong;
		info_3.vStartRotation							= new Vector3( 0, 0, 0 );
		info_3.vEndRotation								= new Vector3( 0, 0, 5 );
		UISupporterUtil.SetTweenRotation( m_MapObj1.Tree3, info_3 );
	}
	
	
	
	void ShowSakura()
	{
		// Nothing spawns until InitMap1 sets bShow, so Update may run before GameMapInit.
		if ( false == m_MapObj1.bShow )
			return;
		
		// Integer Random.Range excludes the max, so this gives 1 or 2 clones, and the index below
		// gives area 0, 1 or 2.
		int nCreateCount			= Random.Range( 1, 3 );
		int	nIndex					= 0;
		
		Vector3 vRandomPos			= new Vector3( 0, 0, 0 );
		
		
		if ( m_MapObj1.fShowSaKuraTime <= Time.time )
		{
			for ( int i = 0 ; i < nCreateCount ; i++ )
			{
				nIndex				= Random.Range( 0, 3 );
				GameObject Sakura	= Instantiate( Map1SakuraObj );
				// Setting parent keeps the world scale, so local scale is reset to 1.
				Sakura.transform.parent			= m_MapObj1.RootObj.transform;
				Sakura.transform.localScale		= new Vector3( 1, 1, 1 );
				
				if ( 0 == nIndex )
				{
					vRandomPos		= new Vector3( Random.Range( -117, -206 ), Random.Range( 311, 365 ), 0 );
				}
				
				if ( 1 == nIndex )
				{
					vRandomPos		= new Vector3( Random.Range( 126, 217 ), Random.Range( 311, 365 ), 0 );
				}
				
				if ( 2 == nIndex )
				{
					vRandomPos		= new Vector3( Random.Range( 106, 217 ), Random.Range( 125, 235 ), 0 );
				}
				
	
				Sakura.transform.localPosition			= vRandomPos;
				
				
				ObjectDelayManager Manager	= Sakura.GetComponent<ObjectDelayManager>();
				Manager.ShowGameMapSakura();
			}
			
			// The timer restarts from this frame, so after a long frame batches don't catch up.
			m_MapObj1.fShowSaKuraTime		= Time.time + m_MapObj1.fShowSaKuraDelay;
		}
	}
	
	
	
	
	
	/// <summary>
	/// Holds the first map's object references, the spawn flag, the next spawn time and the gap
	/// between batches.
	/// </summary>
	public class MapObj1
	{
		public GameObject			RootObj;
		public GameObject			Tree1;
		public GameObject			Tree2;
		public GameObject			Tree3;
		
		
		
		public bool					bShow;
		public float				fShowSaKuraTime;
		public float				fShowSaKuraDelay;
	}
}
