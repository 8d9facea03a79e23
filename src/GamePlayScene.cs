/*
 * Builds the play scene's UI: InitScene loads the GamePlayUI prefab, attaches it under the
 * UICamera object, and hands stage setup to the GamePlayManager on that prefab. SceneManager
 * reaches the private CloseScene through SendMessage to destroy the UI.
 */
using UnityEngine;

public class GamePlayScene : GameScene
{
	private new GameObject m_ContentsRootUI;

    public GamePlayScene() : base(SceneManager.E_SCENE_STATUS.SCENE_STATUS_PLAY, "GamePlayUI")
	{
	}

	void Start()
	{
		
	}


	// Update is called once per frame
	void Update ()
     {	
	}

	/// <summary>
	/// シーンの初期化を行う
	/// </summary>
	public override void InitScene()
	{
		m_ContentsRootUI = Instantiate(Resources.Load("Prefabs/GamePlayUI")) as GameObject;
		m_ContentsRootUI.SetActive(true);
		
		// UIのシーン内のカメラをPrrefabの子にする
		GameObject	UICameraObj = GameObject.Find("UICamera");
		m_ContentsRootUI.transform.parent = UICameraObj.transform;
		// Assigning transform.parent keeps the world transform, so the local scale can change
		// under the camera's hierarchy; resetting it to 1 keeps the prefab at its authored size.
		m_ContentsRootUI.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		// ワールドマップの初期化（選択されたステージ）
		WorldMapInit();
	}

	/// <summary>
	/// シーン終了時
	/// </summary>
	private void CloseScene()
	{
		DestroyObject(m_ContentsRootUI);
	}
	
	/// <summary>
	/// ステージの情報を初期化する
	/// </summary>
	public void WorldMapInit()
	{
		// GetComponent returns null when the prefab root has no GamePlayManager, and stage
		// initialization is then skipped without any error.
		GamePlayManager BattleMgr = m_ContentsRootUI.GetComponent<GamePlayManager>();
		if(null != BattleMgr)
		{
			BattleMgr.GamePlayManagerInit();
		}
	}
}
