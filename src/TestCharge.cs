/*
 * Debug buttons that open the UI_BuyCharge, UI_BuyGod and UI_BuyJewel prefabs.
 */
using UnityEngine;

public class TestCharge : MonoBehaviour {

	// When Starting 
	void Start () {
	
	}
	
	// Per frame 
	void Update () {
	
	}
	
	// Drawing GUI 
	void OnGUI ()
	{
		if ( GUI.Button( new Rect( 200, 100, 40, 40 ), "Charge" ) )
        {
            ShowUI( "UI_BuyCharge" );
        }

		if ( GUI.Button( new Rect( 300, 100, 40, 40 ), "BuyGod" ) )
        {
            ShowUI( "UI_BuyGod" );
        }

		if ( GUI.Button( new Rect( 400, 100, 40, 40 ), "BuyJewel" ) )
        {
            ShowUI( "UI_BuyJewel" );
        }
	}

	/// <summary>
	/// Loads the prefab from UI/Charge/&lt;name&gt; and parents it under the view scene with zero
	/// local position and unit scale. Each press creates a new instance rather than reusing one.
	/// </summary>
	void ShowUI( string strUI )
	{
		string strPath = "UI/Charge/" + strUI;
		GameObject objUIBagShell = Instantiate( Resources.Load( strPath ) ) as GameObject;
        objUIBagShell.transform.parent = UISceneManager.Instance.tmViewScene;
        objUIBagShell.transform.localPosition = new Vector3( 0f, 0f, 0f );
        objUIBagShell.transform.localScale = Vector3.one;
		objUIBagShell.gameObject.SetActive( true );
	}
}
