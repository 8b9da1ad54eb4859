/*
 * Loads a fish model by fish ID. FishManager supplies the bundle name, DynamicResManager reads the
 * bundle from local storage, and the callback gets a fresh instance of the bundle's main asset, or
 * null on failure. The component doubles as a lazily created singleton whose Awake also caches the
 * Mobile/Diffuse shader used for IDs containing "Key".
 */
using UnityEngine;
using System;

// 加载指定的FishID
public class CreateFish : MonoBehaviour
{
    GameObject m_objGame;
    public GameObject ObjGame
    {
        get
        {
            return m_objGame;
        }
        set
        {
            m_objGame = value;
        }
    }

    static CreateFish _instance;

    /// <summary>
    /// With no instance yet, this creates a "LoadFish" object; AddComponent runs Awake, which sets
    /// _instance before the getter returns it.
    /// </summary>
    public static CreateFish Instance
    {
        get
        {
            if ( null == _instance )
                _instance = ( new GameObject( "LoadFish" ) ).AddComponent<CreateFish>();

            return _instance;
        }
    }

    Shader m_shaderMobile;

    void Awake()
    {
        _instance = this;
        m_shaderMobile = Shader.Find( "Mobile/Diffuse" );
    }

	/// <summary>
	/// Returns whatever was assigned to ObjGame; LoadFish does not set it.
	/// </summary>
	public GameObject GetFishObject ()
	{
		return ObjGame;
	}

    // 读取鱼
    public void LoadFish( string strFishID, Action<GameObject> Callback = null )
    {
        string strFishBundle = Singleton<FishManager>.Instance.GetStrModel( strFishID );
        Singleton<DynamicResManager>.Instance.ReadSingleFile( FileType.FishPatches, strFishBundle, ( WWW www ) =>
        {
            if ( null != www.assetBundle )
            {
                UnityEngine.Object objAsset = www.assetBundle.mainAsset;
                if ( null != objAsset )
                {
                    // Unload(false) frees the bundle but keeps the loaded asset, so the
                    // Instantiate below still works.
                    www.assetBundle.Unload( false );

                    GameObject objGame = GameObject.Instantiate( objAsset ) as GameObject;

                    if ( null != Callback )
                    {
                        // The shader swap touches only the first Renderer found among the
                        // children, and only when a callback was given.
                        if ( strFishID.Contains( "Key" ) )
                        {
                            Renderer renderer = objGame.GetComponentInChildren<Renderer>();
                            renderer.material.shader = m_shaderMobile;
                        }

                        Callback( objGame );
                    }
                }
                else
                {
                    www.assetBundle.Unload( false );

                    if ( null != Callback )
                        Callback( null );
                }
            }
            else
            {
                // When the bundle is missing, a common popup is shown before the callback receives
                // null.
                ViewTiny_Common.InstantiateSimple( "#Resource_01", null );

                if ( null != Callback )
                {
                    Callback( null );
                }
            }
        } );
    }
}
