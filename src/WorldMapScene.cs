/*
 * Builds the world map UI under the UI camera and starts the WorldMapManager on its root.
 */
using UnityEngine;

public class WorldMapScene : GameScene {
	
	public enum ESTATE
	{
		NONE = 0,
		WORLD_MAP,
	}
	
	// 컨텐츠 UI 객체입니다.
	private GameObject m_ContentsRootUI;
	
	private ESTATE m_WorldMapState;
	
	
	public WorldMapScene()
		: base(SceneManager.E_SCENE_STATUS.SCENE_STATUS_WORLDMAP, "WorldMapUI")
	{

	}
	
	// Use this for initialization
	void Start()
	{
	
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	public override void InitScene()
	{
		m_ContentsRootUI = (GameObject)Instantiate(Resources.Load("Prefabs/WorldMapUI"));
		
		m_ContentsRootUI.SetActive(true);
		
		GameObject obj = GameObject.Find("UICamera");
		// Assigning a parent keeps the world scale, so the local scale is reset to 1 under the
		// camera.
		m_ContentsRootUI.transform.parent = obj.transform;
		m_ContentsRootUI.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		ChangeState(ESTATE.WORLD_MAP);
	}
	
	private void ChangeState(ESTATE eState)
	{
		// Runs the setup for the requested state, then records that state.
		switch(eState)
		{
			case ESTATE.WORLD_MAP:
				WorldMapInit();
				break;
		}
		
		m_WorldMapState = eState;
	}
	private void CloseScene()
	{
		Destroy(m_ContentsRootUI);
	}
	
	public void WorldMapInit()
	{
		WorldMapManager worldMapManager = m_ContentsRootUI.GetComponent<WorldMapManager>();
		// If the prefab root has no WorldMapManager, the map is left uninitialized and no error is
		// raised.
		if(null != worldMapManager)
		{
			worldMapManager.WorldMapManagerinit();
		}
	}
}
