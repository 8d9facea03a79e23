using System;
using UnityEngine;

/// <summary>
/// アプリのシーン管理クラス
/// </summary>
public class SceneManager : MonoBehaviour
{
	/// <summary>
	/// Values index m_SceneObj, and MAX_SCENE_NUM sizes it, so any new scene must be added before
	/// MAX_SCENE_NUM.
	/// </summary>
	public enum E_SCENE_STATUS	// ゲームのシーン
	{
		SCENE_STATUS_NONE = 0,
		SCENE_STATUS_LOGO,
		SCENE_STATUS_WORLDMAP,
		SCENE_STATUS_PLAY,
		MAX_SCENE_NUM,
	}

	public	E_SCENE_STATUS		m_CurScene;			// 現在のシーン状態
	public	GameObject[]		m_HideObj;			// シーン以外で使用する場合に利用
	/// <summary>
	/// One slot per status; null means the scene is not registered.
	/// </summary>
	private GameObject[]		m_SceneObj = new GameObject[(int)E_SCENE_STATUS.MAX_SCENE_NUM];	// ゲームシーンリスト
	public	E_SCENE_STATUS		m_FirstInitScene = E_SCENE_STATUS.SCENE_STATUS_LOGO;			// シーン状態	

	private	static SceneManager	Instance = null;

	/// <summary>
	/// シーンに GameObject の登録を行う
	/// </summary>
	/// <param name="SceneObj">ロードしたシーンの GameObject.</param>
	public void RegistScene(GameObject SceneObj)
	{
		// Objects without a GameScene component are ignored. A later registration for the same
		// status replaces the earlier one.
		GameScene Scene = SceneObj.GetComponent<GameScene>();
		if(null == Scene)
		{
			return;		// 無かったら処理をしない
		}
		m_SceneObj[(int)(Scene.m_SceneStatus)] = SceneObj;
	}

	/// <summary>
	/// ゲームの現在の状態を変更する
	/// </summary>
	/// <param name="SceneStatus">Scene status.</param>
	public void ChangeStatus( E_SCENE_STATUS SceneStatus )
	{
		// Re-requesting the current scene does not destroy or re-initialise it.
		if(m_CurScene == SceneStatus)
		{
			return; 	// 同じだったら抜けます
		}

		// 古いシーンの後処理
		DestroyLastSceneProcess();

		// Must be set between the two steps: DestroyLastSceneProcess reads the old value, and the
		// new scene is created under the new one.
		m_CurScene = SceneStatus;

		// 次のシーンの生成
		CreateNewSceneProcess(SceneStatus);
	}

	/// <summary>
	/// 新シーン作成
	/// </summary>
	/// <param name="SceneStatus">Scene status.</param>
	private void NewCreateProcess( E_SCENE_STATUS status )
	{
		switch( status )
		{
		    case E_SCENE_STATUS.SCENE_STATUS_LOGO:
			    CreateAndInsertScene(typeof(LogoScene));
			    break;
		    case E_SCENE_STATUS.SCENE_STATUS_WORLDMAP:
			    CreateAndInsertScene(typeof(WorldMapScene));
			    break;
		    case E_SCENE_STATUS.SCENE_STATUS_PLAY:
			    CreateAndInsertScene(typeof(GamePlayScene));
			    break;
		}
	}

	// Use this for initialization
	void Awake()
	{
		// すべてのシーンをメモリに生成
		CreateAndInsertScene(typeof(LogoScene));
		CreateAndInsertScene(typeof(WorldMapScene));
		CreateAndInsertScene(typeof(GamePlayScene));
	}

	void Start ()
	{
		// Start runs after every Awake, so the scene objects created there already exist.
		ChangeStatus(m_FirstInitScene);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// ゲームの現在のシーンを返す
	/// </summary>
	/// <returns>The current scene.</returns>
	public GameObject GetCurSceneObj()
	{
		return m_SceneObj[(int)m_CurScene];
	}
	
	/// <summary>
	/// SceneManger のインスタンスを返す
	/// </summary>
	/// <returns>The instance.</returns>
	public static SceneManager GetInstance()
	{
		if(Instance != null)
		{
			return Instance;
		}
		
		// If no object exists yet, the prefab is instantiated and renamed, so later Find calls hit
		// it instead of creating another.
		GameObject NewObj = GameObject.Find("SceneManager");
		if(NewObj == null)
		{
			NewObj = Instantiate(Resources.Load("Prefabs/MainSystem/SceneManager")) as GameObject;
			NewObj.name = "SceneManager";
		}
		Instance = NewObj.GetComponent<SceneManager>();
		
		return Instance;
	}

	/// <summary>
	/// Creates the and insert scene.
	/// </summary>
	/// <returns>The and insert scene.</returns>
	/// <param name="componentType">Component type.</param>
	public void CreateAndInsertScene(Type componentType)
	{		
		// Only adds the component; this method never writes to m_SceneObj. Slots are filled
		// through RegistScene.
		GameObject go = new GameObject(componentType.Name);		
		go.AddComponent(componentType);
		go.transform.parent = transform;
	}

	/// <summary>
	/// 渡されたシーン名から、そのシーンのゲームシーンを取得
	/// </summary>
	/// <returns>The game scene.</returns>
	/// <param name="SceneName">Scene name.</param>
	public GameScene GetGameScene( E_SCENE_STATUS status )
	{
		return m_SceneObj[(int)(status)].GetComponent<GameScene>();
	}

	/// <summary>
	/// 古いシーン処理の終了処理
	/// </summary>
	private void DestroyLastSceneProcess()
	{
		GameObject SceneObj = m_SceneObj[(int)m_CurScene];
		if(null != SceneObj)
		{
			GameScene CurScene = SceneObj.GetComponent<GameScene>();
			CurScene.SendMessage("CloseScene");
			
			if(CurScene.m_ContentsRootUI != null)
			{
				DestroyObject(CurScene.m_ContentsRootUI);
			}
			// Clearing the slot makes a later return to this status rebuild the scene through
			// NewCreateProcess.
			m_SceneObj[(int)(CurScene.m_SceneStatus)] = null;			

			// Collecting first releases managed references, so UnloadUnusedAssets can free what
			// the destroyed UI used.
			System.GC.Collect();
			Resources.UnloadUnusedAssets();
		}
	}

	/// <summary>
	/// 次のゲームシーンを初期化する
	/// </summary>
	/// <param name="eSceneStatus">E scene status.</param>
	private void CreateNewSceneProcess(E_SCENE_STATUS SceneStatus)
	{
		GameObject	SceneObj = m_SceneObj[(int)SceneStatus];
		if(null == SceneObj)
		{
			// Slot is re-read after creating. If it is still empty, InitSceneProcess is skipped.
			NewCreateProcess(SceneStatus);
			SceneObj = m_SceneObj[(int)SceneStatus];
		}			

		// 新シーンの初期化処理
		if(null != SceneObj)
		{
			GameScene scene = SceneObj.GetComponent<GameScene>();
			scene.InitSceneProcess();
		}
	}
}
