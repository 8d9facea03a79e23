using UnityEngine;

/// <summary>
/// ゲームシーンの基底クラス
/// Each scene registers its object with SceneManager in Awake; SceneManager then starts it through
/// InitSceneProcess.
/// </summary>
public abstract class GameScene : MonoBehaviour
{
	public	SceneManager.E_SCENE_STATUS	m_SceneStatus;			// シーン状態
	public	GameObject					m_ContentsRootUI;		// コンテンツ UI
	public	string						m_strUIName;			// UI の名前

	public GameScene(SceneManager.E_SCENE_STATUS SceneStatus, string strUIName)
	{
		m_SceneStatus = SceneStatus;
		m_strUIName = strUIName;
	}

	void Awake()
	{
		// A scene created again by NewCreateProcess fills its empty slot the same way.
		SceneManager.GetInstance().RegistScene(gameObject);
	}

	/// <summary>
	/// シーンの初期化処理
	/// </summary>
	public void InitSceneProcess()
	{
		InitScene();
	}

	public abstract void InitScene();
}
