/*
 * Base for NGUI views. It caches the panel, transform and game object, and finds an optional
 * "bgCollider" child. BringIn and DisMiss show and hide the view, each firing a before event, then
 * an after event, then a one-shot action. Running treats the view as visible only when it is
 * active, at the local origin, at x-scale 1 and with positive panel alpha. Subclasses supply In,
 * Out and SetParent and build on these calls.
 */
using UnityEngine;

public class IView : MonoBehaviour
{
	/// <summary>
	/// When true, DisMiss destroys the game object instead of deactivating it.
	/// </summary>
	[HideInInspector]
	public bool bDestroyOnClose;

	public UIPanel mPanel;
	public Transform mTm;
	public GameObject mGo;

	public GameObject mBgCollider;


    #region event
   
    /// <summary>
    /// Public add/remove accessors that forward to the private backing event below; the other three
    /// pairs work the same way.
    /// </summary>
    public event System.Action AddEvent_BringInBefore
    {
        add
        {
            _evtBringInBefore += value;
        }
        remove
        {
            _evtBringInBefore -= value;
        }
    }

    event System.Action _evtBringInBefore;

    public event System.Action AddEvent_BringInAfter
    {
        add
        {
            _evtBringInAfter += value;
        }
        remove
        {
            _evtBringInAfter -= value;
        }
    }

    event System.Action _evtBringInAfter;

    public event System.Action AddEvent_DismissBefore
    {
        add
        {
            _evtDisMissBefore += value;
        }
        remove
        {
            _evtDisMissBefore -= value;
        }
    }

    event System.Action _evtDisMissBefore;

    public event System.Action AddEvent_DismissAfter
    {
        add
        {
            _evtDisMissAfter += value;
        }
        remove
        {
            _evtDisMissAfter -= value;
        }
    }

    event System.Action _evtDisMissAfter;

    /// <summary>
    /// Each one-shot slot holds a single action; setting it again replaces the earlier one.
    /// </summary>
    System.Action _actOnceBringInAfter;
    System.Action _actOnceDisMissAfter;

    #endregion
    protected virtual void Awake ()
	{
        if (mPanel == null)
        {
            mPanel = GetComponent<UIPanel>() ;
        }
        if (mTm == null)
		{
			mTm = transform;
		}
		if (mGo == null)
		{
			mGo = gameObject;
        }
        

        if(mBgCollider == null)
		{
			// Looked up by child name only when no collider was assigned in the inspector.
			Transform tm = mTm.FindChild("bgCollider");
			mBgCollider = tm != null ? tm.gameObject:null;
		}
		if(mBgCollider != null)
		{
			UISprite sprite = mBgCollider.GetComponent<UISprite>();
			// Alpha 1/255 is the smallest nonzero 8-bit value, so the sprite is practically
			// invisible while staying non-zero.
			sprite.alpha = 1.0f / 255.0f;
		}
	}

    public void SetOnceAct_BringIn(System.Action act)
    {
        _actOnceBringInAfter = act;
    }

    public void SetOnceAct_DisMissAfter(System.Action act)
    {
        _actOnceDisMissAfter = act;
    }
    
	public void BringIn()
	{
        // bring in前的事件
        if(_evtBringInBefore != null)
        {
            _evtBringInBefore();
        }
      
		if(!mGo.activeSelf)
		{
			mGo.SetActive(true);
		}
		// Resetting to the origin is what makes RunningByPosition true again after DisMissUsePos
		// moved the view away.
		if(mTm.localPosition != Vector3.zero)
		{
			mTm.localPosition = Vector3.zero;
		}
        // bring in 后的事件
        if(_evtBringInAfter != null)
        {
            _evtBringInAfter();
        }
        // 只执行一次的事件
        if(_actOnceBringInAfter != null)
        {
            // The slot is cleared before the call, so the action runs once and can register a new
            // one-shot without having it wiped.
            System.Action act = _actOnceBringInAfter;
            _actOnceBringInAfter = null;
            act();
        }
    }

	///关闭UI
	public void DisMiss()
	{

        // dismiss 前的事件
        if(_evtDisMissBefore != null)
        {
            _evtDisMissBefore();
        }
      
		// Destruction is deferred by Unity, so the after-events and one-shot action below still
		// run this frame.
		if(bDestroyOnClose)
		{
			GameObject.Destroy(mGo);
		}
		else
		{
			mGo.SetActive(false);
		}
        // dismiss 后的事件
        if(_evtDisMissAfter != null)
        {
            _evtDisMissAfter();
        }
        // 只执行一次的事件
        if(_actOnceDisMissAfter != null)
        {
            System.Action act = _actOnceDisMissAfter;
            _actOnceDisMissAfter = null;
            act();
        }
    }

    ///关闭UI
    public void DisMissUsePos()
    {

        // dismiss 前的事件
        if (_evtDisMissBefore != null)
        {
            _evtDisMissBefore();
        }

        // Moves the view far off to the side instead of deactivating it; the object stays active,
        // but RunningByPosition and Running become false.
        mTm.localPosition = new Vector3(7000, 0, 0);

        // dismiss 后的事件
        if (_evtDisMissAfter != null)
        {
            _evtDisMissAfter();
        }

        // 只执行一次的事件
        if (_actOnceDisMissAfter != null)
        {
            System.Action act = _actOnceDisMissAfter;
            _actOnceDisMissAfter = null;
            act();
        }
    }

	/// <summary>
	/// Null arguments are skipped, and each call adds handlers, so calling it twice subscribes the
	/// same handlers twice.
	/// </summary>
	public void BingdingEvent(System.Action inBefore, System.Action inAfter, System.Action outBefore, System.Action outAfter)
	{
		if(inBefore != null)
		{
            AddEvent_BringInBefore += inBefore;
		}
		if(inAfter != null)
		{
            AddEvent_BringInAfter += inAfter;
		}
		if(outBefore != null)
		{
            AddEvent_DismissBefore += outBefore;
		}
		if(outAfter != null)
		{
            AddEvent_DismissAfter += outAfter;
		}
	}

    public UIPanel GetPanel()
    {
        return mPanel;
    }

    public bool CheckBgCollider()
    {
        return mBgCollider != null;
    }

	///<summary>
	/// overrideIt
	///</summary>
	public virtual void SetParent(Transform parent = null)
	{
	}

	public void Suicide()
	{
		GameObject.Destroy(this.gameObject);

		// Forces a garbage collection and then asks Unity to unload assets no longer referenced.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}

	public virtual void In()
	{
		
	}

	public virtual void Out()
	{
		
	}

	public bool Running
	{
		get
		{
			// All four conditions must hold; a hidden, moved, scaled or fully transparent view
			// counts as not running.
			return this.RunningByActive && this.RunningByPosition && this.RunningByScale && this.RunningByAlpha;
		}
	}

	public bool RunningByActive
	{
		get
		{
			return mGo.activeSelf && mGo.activeInHierarchy;
		}
	}

	public bool RunningByPosition
	{
		get
		{
			return mTm.localPosition.Equals(Vector3.zero);
		}
    }

    public bool RunningByScale
	{
		get
		{
			// Only the x component is compared, and it must be exactly 1.
			return mTm.localScale.x == 1.0f;
		}
	}

	public bool RunningByAlpha
	{
		get
		{
            // A view without a panel counts as visible on the alpha test.
            if (mPanel == null)
                return true;
            return mPanel.alpha > 0f;
		}
	}

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor; it refills the
	/// references the same way Awake does.
	/// </summary>
	protected virtual void Reset()
	{
        mPanel = GetComponent<UIPanel>();
		mTm = transform;
		mGo = gameObject;

		Transform tm = mTm.FindChild("bgCollider");
		mBgCollider = tm != null ? tm.gameObject:null;
	}
}
