/*
 * Keeps the player's progress, life counts and per-map statistics in one CPLAYERINFO object and
 * persists it to PlayerInfo.txt under Application.persistentDataPath. LoadPlayerInfo sizes the
 * per-map array from the map count WorldMapInfoManager reports. It then either reads the file line
 * by line or builds a level-1 player from TablesManager and saves it at once. SavePlayerInfo
 * writes the same fields in the same order, one value per line, so both methods must change
 * together. Loading must happen before saving, since saving walks MapInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml;
using System.IO;
using System.Globalization;


/// <summary>
/// 킬플레이어 정보를 담고 있는 매니저 입니다.
/// </summary>
public class PlayerInfoManager : MonoBehaviour {
	
	public static PlayerInfoManager Instance = null;
	
	public int nMaxMap;
	
	/// <summary>
	/// Per-map statistics, with one entry per map held in CPLAYERINFO.MapInfo.
	/// </summary>
	public class CMAPINFO
	{
		public int HitCount;
		public int PlayCount;
		public int MinHitCount;
	}
	
	public class CPLAYERINFO
	{
		public int PlayerLife;
		public int PlayerMaxLife;
		public int nFinalStage;
		
		public int nLevel;
		public int nExp;
		public int nAtk;
		public float fDmg;
		
		/// <summary>
		/// Read back from the text file with Convert.ToDateTime and written with WriteLine, both
		/// using the current culture.
		/// </summary>
		public DateTime GameOverTime = new DateTime();
		
		public int nReLifeTime;
		public CMAPINFO[] MapInfo;
		public bool bShowReView = true;
	}
	
	public CPLAYERINFO PlayerInfo = new CPLAYERINFO();
	
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	public static PlayerInfoManager GetInstance()
	{
		if( null == Instance )
		{
			// Looks up the object named PlayerInfoManager, the name MainSystem gives the manager
			// it creates; if no such object exists, Find returns null and this line throws.
			Instance = GameObject.Find( "PlayerInfoManager" ).GetComponent<PlayerInfoManager>();
		}
		
		return Instance;
	}
	
	
	public IEnumerator PlayerInfoLoad()
	{
		
		// Yielding a plain value waits one frame before loading.
		yield return 1;
		
		LoadPlayerInfo();
	}
	
	public void LoadPlayerInfo()
	{
		Dictionary<int, WorldMapInfoManager.CWORLDMAPINFO> data;
		data = WorldMapInfoManager.GetInstance().GetMapInfo();
		// The map count sets the file layout of nine header lines and then three lines per map, so
		// five maps make 24 lines.
		nMaxMap = data.Count;
		
		
		PlayerInfo.MapInfo = new CMAPINFO[nMaxMap];
		
		// The reads below follow the exact order SavePlayerInfo writes.
		if( File.Exists( Application.persistentDataPath + "/PlayerInfo.txt" ) )
		{
			StreamReader sr = File.OpenText( Application.persistentDataPath + "/PlayerInfo.txt" );
			
			string strLine = string.Empty;
			
			strLine = sr.ReadLine();
			PlayerInfo.nLevel = StringConvertUtil.ConvertInt( strLine );
			
			strLine = sr.ReadLine();
			PlayerInfo.PlayerLife = StringConvertUtil.ConvertInt( strLine );
	
			strLine = sr.ReadLine();
			PlayerInfo.PlayerMaxLife = StringConvertUtil.ConvertInt( strLine );
			
			strLine = sr.ReadLine();
			PlayerInfo.nExp = StringConvertUtil.ConvertInt( strLine );
			
			strLine = sr.ReadLine();
			PlayerInfo.nAtk = StringConvertUtil.ConvertInt( strLine );
						
			strLine = sr.ReadLine();
			PlayerInfo.nFinalStage = StringConvertUtil.ConvertInt( strLine );
			
			
			strLine = sr.ReadLine();
			PlayerInfo.fDmg = StringConvertUtil.ConvertFloat( strLine );
			
			strLine = sr.ReadLine();
			PlayerInfo.GameOverTime = Convert.ToDateTime( strLine );
			
			strLine = sr.ReadLine();
			PlayerInfo.nReLifeTime = StringConvertUtil.ConvertInt( strLine );
			
			// Loaded values are raised to floors of 3 lives and a maximum of 6; saved values of 1
			// and 4 come back as 3 and 6.
			if( PlayerInfo.PlayerLife < 3 )
			{
				PlayerInfo.PlayerLife = 3;
			}
			if( PlayerInfo.PlayerMaxLife < 6 )
			{
				PlayerInfo.PlayerMaxLife = 6;				
			}
			
			
			// Each map block is PlayCount, HitCount, MinHitCount, matching the write order.
			for( int i = 0; i < nMaxMap; i++ )
			{
				PlayerInfo.MapInfo[ i ] = new CMAPINFO();
				
				strLine = sr.ReadLine();
				PlayerInfo.MapInfo[i].PlayCount = StringConvertUtil.ConvertInt( strLine );
				
				strLine = sr.ReadLine();
				PlayerInfo.MapInfo[i].HitCount = StringConvertUtil.ConvertInt( strLine );
				
				strLine = sr.ReadLine();
				PlayerInfo.MapInfo[i].MinHitCount = StringConvertUtil.ConvertInt( strLine );
			}
			
			
			sr.Close();
		}
		else 
		{
			// With no save file, the player starts from the level-1 table row with 6 of 6 lives at
			// stage 1, and the file is written at once so the next launch reads it.
			PlayerLevelTableManager.CPlayerInfo pInfo = TablesManager.GetInstance().m_PlayerLevelManager.GetPlayerLevelInfo(1);
			
			PlayerInfo.nLevel = pInfo.nLevel;
			PlayerInfo.PlayerLife = 6;
			PlayerInfo.PlayerMaxLife = 6;
			
			PlayerInfo.nExp = 0;
			PlayerInfo.nAtk = pInfo.nAtk;
			PlayerInfo.nFinalStage = 1;
			
			PlayerInfo.fDmg = pInfo.fDmg;
			
			PlayerInfo.GameOverTime = DateTime.Now;
			
			PlayerInfo.nReLifeTime = 0;
						
			for( int i = 0; i < nMaxMap; i++ )
			{
				PlayerInfo.MapInfo[ i ] = new CMAPINFO();
				PlayerInfo.MapInfo[ i ].PlayCount = 0;
				PlayerInfo.MapInfo[ i ].HitCount = 0;
				PlayerInfo.MapInfo[ i ].MinHitCount = 0;
			}
			SavePlayerInfo();
		}	
		
	}
	
	
	public void SavePlayerInfo() 
	{
		// Overwrites any existing file.
		StreamWriter sw = new StreamWriter( Application.persistentDataPath + "/PlayerInfo.txt" );
		
		sw.WriteLine( PlayerInfo.nLevel );
		sw.WriteLine( PlayerInfo.PlayerLife );		
		sw.WriteLine( PlayerInfo.PlayerMaxLife );
		sw.WriteLine( PlayerInfo.nExp );
		sw.WriteLine( PlayerInfo.nAtk );
		sw.WriteLine( PlayerInfo.nFinalStage );
		
		// Damage uses the invariant culture, so the decimal separator is always a dot whatever the
		// device locale.
		sw.WriteLine( PlayerInfo.fDmg.ToString( CultureInfo.InvariantCulture ) );
		sw.WriteLine( PlayerInfo.GameOverTime );
		sw.WriteLine( PlayerInfo.nReLifeTime );
		
		
		// Needs MapInfo to hold nMaxMap entries, which LoadPlayerInfo sets up.
		for( int i = 0; i < nMaxMap; i++ )
		{
			sw.WriteLine( PlayerInfo.MapInfo[i].PlayCount );
			sw.WriteLine( PlayerInfo.MapInfo[i].HitCount );
			sw.WriteLine( PlayerInfo.MapInfo[i].MinHitCount );
		}
		
		sw.Flush();
		sw.Close();	
	}
	
	
	/// <summary>
	/// This writes XML to the same path that LoadPlayerInfo reads line by line, and it leaves out
	/// nReLifeTime and MinHitCount.
	/// </summary>
	public void SavePlayerInfoXml()
	{
		string filePath = Application.persistentDataPath + "/PlayerInfo.txt";
		
		XmlDocument xmlDoc = new XmlDocument();
		XmlElement xmlRoot = xmlDoc.CreateElement("PlayerInfo");
		
		xmlDoc.AppendChild(xmlRoot);
		
		xmlRoot.SetAttribute("PlayerLevel", PlayerInfo.nLevel.ToString());
		
		xmlRoot.SetAttribute("PlayerLife", PlayerInfo.PlayerLife.ToString());
		
		xmlRoot.SetAttribute("PlayerMaxLife", PlayerInfo.PlayerMaxLife.ToString());
		
		xmlRoot.SetAttribute("Exp", PlayerInfo.nExp.ToString());
		
		xmlRoot.SetAttribute("Atk", PlayerInfo.nAtk.ToString());
		
		xmlRoot.SetAttribute("FinalStage", PlayerInfo.nFinalStage.ToString());
		
		
		// Unlike in the text save, damage here is formatted with the current culture.
		xmlRoot.SetAttribute("Dmg", PlayerInfo.fDmg.ToString());
		
		xmlRoot.SetAttribute("GameOverTime", PlayerInfo.GameOverTime.ToString());
		
		
		for( int i = 0; i < nMaxMap; i++ )
		{
			// Map elements are named MapInfo1, MapInfo2 and so on, counting from 1 rather than
			// from the array index.
			XmlElement xmlMapInfo = xmlDoc.CreateElement("MapInfo" + (i + 1));
			
			xmlMapInfo.SetAttribute("HitCount", PlayerInfo.MapInfo[i].HitCount.ToString());
			
			xmlMapInfo.SetAttribute("PlayCount", PlayerInfo.MapInfo[i].PlayCount.ToString());
			
			xmlRoot.AppendChild(xmlMapInfo);
		}
		
		xmlDoc.Save(filePath);
	}
	
}
