/*
 * Loads a map asset bundle through one shared loader component and gives the instantiated map to a
 * caller's callback. The static LoadMap packs the ID and callback into a struct and starts a
 * coroutine by name on the lazily created instance. The coroutine waits one second, downloads the
 * bundle, instantiates the house prefab if it is found, calls the callback, and then unloads the
 * bundle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapLoader : MonoBehaviour
{
	private struct MapLoaderData
	{
		public string strMapID;
		public DelegateMapLoaded func;
	}
	public delegate void DelegateMapLoaded(MapLoaderResult result);
	private static MapLoader s_instance;
	private string m_strTempSceneFile = null;
	private static MapLoader Instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = GameObject.Find("@LoaderObject");
				if (go == null)
				{
					go = new GameObject("@LoaderObject");
					DontDestroyOnLoad(go);
				}
				go.layer = 14;
				
				s_instance = go.AddComponent<MapLoader>();
			}
			
			return s_instance;
		}
	}

	void Awake()
	{

	}
	void _LoadBoat(MapLoaderData dataLoad)
	{
		StartCoroutine("LoadBoatAfter", dataLoad);
    }

	void _LoadMap(MapLoaderData dataLoad)
	{
		// Because the coroutine is started by its name string, the struct must be its single
		// argument.
		StartCoroutine("LoadMapAfter", dataLoad);
	}

	static public void LoadBoat(string mapID, DelegateMapLoaded func)
	{
		MapLoaderData dataLoad = new MapLoaderData();
		dataLoad.strMapID = mapID;
		dataLoad.func = func;

		Instance._LoadBoat(dataLoad);
	}

	static public void LoadMap(string mapID, DelegateMapLoaded func)
	{
		MapLoaderData dataLoad = new MapLoaderData();
		dataLoad.strMapID = mapID;
		dataLoad.func = func;
		
		Instance._LoadMap(dataLoad);
	}

	
    // Load next level.
    IEnumerator LoadMapAfter(MapLoaderData dataLoad)
    {
		MapLoaderResult objRet = new MapLoaderResult();
		objRet.strMapID = dataLoad.strMapID;

		// Delay 1 sec.
		yield return new WaitForSeconds(1.0f);

		// The bundle name comes from WorldMapData, not from strMapID, which only goes into the
		// result.
		string strFile = WorldMapData.GetMapFileName() +  AssetBundleConfig.StrBundleSuffix;
		
		bool bSaveLocal = false;
		string strLocal = string.Empty;
		string strLocalPath = string.Empty;
		string strResName = FilePath.GetFileURL(EFileVersion.Local, FileType.FishPatches, strFile);

		WWW www = new WWW(strResName);
		while (!www.isDone)
		{
			yield return null;
		}
		
		if (bSaveLocal == true)
		{
			if (System.IO.Directory.Exists(strLocalPath) == false)
			{
				System.IO.Directory.CreateDirectory(strLocalPath);
			}
			System.IO.File.WriteAllBytes(strLocal, www.bytes);
		}
		
		string strHouse = WorldMapData.GetMapHouseName();	
		
		Object objMap = www.assetBundle.Load(strHouse, typeof(GameObject));
		// If the prefab is missing, goMap keeps its default value and the callback still fires.
		if (objMap != null)
		{
			objRet.goMap = Instantiate(objMap) as GameObject;
		}

		// The callback runs before Unload(false), which frees the bundle but keeps the
		// instantiated map alive.
		dataLoad.func(objRet);
		
		www.assetBundle.Unload(false);
    }
	
}
