/*
 * Debug picker for a fish id. Clicking this object toggles a scroll view. Opening fills the grid
 * with one entry per fish from FishManager, and closing destroys the grid's children. Clicking an
 * entry stores its id in a static field read through GetFishId and shows it on the child named
 * curr.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestFishForTopBar : MonoBehaviour {
	
	public static bool bEnhanceTestFishId = false; 

	private static string _strCurrFishId;

	
	public GameObject _goScollView;
	public UIGrid _grid;
	public GameObject goBaseItem;
	
	public UILabel _lblOpen;
	void Awake()
	{
		// The label text doubles as state: TestOpen flips to TestClose and clears
		// bEnhanceTestFishId, and any other text sets it.
		_lblOpen.gameObject.AddComponent<OnclickEnhance>().onClick = (obj) => {
			
			string str = _lblOpen.text;
			if(str.Equals("TestOpen"))
			{
				_lblOpen.text = "TestClose"; 
				bEnhanceTestFishId = false;
			}
			else
			{
				_lblOpen.text = "TestOpen"; 
				
				bEnhanceTestFishId = true;
			}

		};
		
		// The template stays under this object rather than the grid, so closing the list does not
		// destroy it.
		goBaseItem.transform.parent = transform;
	}
	
	private GameObject CreateItem(string fishId)
	{
		string temp = fishId;
		string displayStr = string.Format("{0}/{1}", temp, LocalizationFish.Get(fishId));
		
		GameObject goItem = Instantiate(goBaseItem) as GameObject;
		goItem.SetActive(true);
		goItem.transform.parent = _grid.transform;
		goItem.transform.localPosition = Vector3.zero;
		goItem.transform.localScale = Vector3.one;
		goItem.transform.GetChild(0).GetComponent<UILabel>().text = displayStr;
		
		goItem.AddComponent<OnclickOriginal>().onClick = (obj) =>  {
			SetCurrFishId(temp);
		};;
		
		return goItem;
	}
	
	
	
	void OnClick()
	{
		if(_goScollView.activeSelf)
		{
			_goScollView.SetActive(false);
			
			foreach(Transform child in _grid.transform)
			{
				if(child.gameObject != null)
				{
					GameObject.Destroy(child.gameObject);
				}
			}
		}
		else
		{
			_goScollView.SetActive(true);
			
			List<string> lisFish = Singleton<FishManager>.Instance.GetFishList();
			for(int i = 0; i < lisFish.Count; i++)
			{
				CreateItem(lisFish[i]);
			}
			
			_grid.repositionNow = true;
		}
	}
	
	private void SetCurrFishId(string fishId)
	{
		_strCurrFishId = fishId;
		transform.FindChild("curr").GetComponent<UILabel>().text = _strCurrFishId;
	}
	
	public static string GetFishId()
	{
		return _strCurrFishId;
	}
}
