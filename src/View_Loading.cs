/*
 * Runs the loading screen. Ready raises the panel depth to at least 280, locks escape, gives the
 * progress sprite sliced edges with an invisible right side, resets progress, fills in the tip
 * texts, shows the view, and then calls m_BeforeCall. Callers push progress through ValueTo. At
 * 0.95 or more the sprite switches to plain sliced, and at 0.99 or more OnLoadingEnd is started
 * through PreStart.GoCoroutine. That coroutine switches the UI camera to depth-only clearing,
 * waits, invokes m_EndCall, then hides the view and unlocks escape.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;


public class View_Loading : IViewInner
{
    private static View_Loading _instance;
    public static View_Loading Instance
    {
        get
        {
            // Instantiate runs Awake, which assigns _instance, so the getter returns the new view.
            if (_instance == null)
            {
                View_Loading view = Instantiate(Resources.Load("UI/Common/View_Loading", typeof(View_Loading))) as View_Loading;
                view.SetParent(null);
            }

            return _instance;
        }
    }


    public static bool Run
    {
        get
        {
            // Reports false without creating the view, unlike Instance, and also reports false
            // while the view is inactive.
            if (_instance == null)
                return false;

            if (!_instance.mGo.activeSelf)
                return false;

            return _instance.Running;
        }
    }

    public UIProgressBar m_progressLoading;
    public UISprite m_sprProgressFore;
    public UILabel m_lblTipTitle;
    public UILabel m_lblTitle;
    public UILabel m_lblDes;
    public UILabel m_lblWaitingDes;

    private float m_currentActuclValue;

    public delegate void BeforeCall();
    public delegate void EndCall();

    public BeforeCall m_BeforeCall;
    public EndCall m_EndCall;
    protected override void Awake()
    {
        base.Awake();
        _instance = this;
        
    }

    private void Init()
    {
        m_lblWaitingDes.SetText("_LoadingWait");

        if(UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonEnd)
        {
            m_lblTipTitle.SetText("_Tip_Title");
            m_lblTitle.text = string.Empty;
            // Up to 100 random draws from 1 to 35, because Range's int upper bound is exclusive.
            // Each draw is formatted with two digits, so 7 becomes _TipLoading_07, and the first
            // key that exists is used. If none of the draws hits an existing key, m_lblDes keeps
            // its previous text.
            for (int i = 0; i < 100; i++)
            {
                int id = UnityEngine.Random.Range(1, 36);
                string key = string.Format("_TipLoading_{0:00}", id);
                if(LocalizationFish.IsExists(key))
                {
                    m_lblDes.SetText(key);
                    break;
                }
            }
        }
        else
        {
            m_lblTipTitle.text = string.Empty;
            if(UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonStart)
            {
                m_lblTitle.SetText("_TipLesson_Start");
                m_lblDes.SetText("_TipLesson_Loading_01");
            }
            else
            {
                m_lblTitle.SetText("_TipLesson_Restart");
                m_lblDes.SetText("_TipLesson_Loading_02");
            }
        }
        if (!mGo.activeSelf) mGo.SetActive(true);


        m_progressLoading.value = 0;

    }

   

    public void Ready()
    {
        // 280 is only a floor: a panel that is already deeper keeps its depth.
        if (mPanel.depth < 280)
            mPanel.depth = 280;

        UISceneManager.EscapeLock = true;
        m_sprProgressFore.type = UIBasicSprite.Type.Advanced; 
        m_sprProgressFore.leftType = UIBasicSprite.AdvancedType.Sliced;
		m_sprProgressFore.rightType = UIBasicSprite.AdvancedType.Invisible; 
        m_sprProgressFore.topType = UIBasicSprite.AdvancedType.Sliced;
		m_sprProgressFore.bottomType = UIBasicSprite.AdvancedType.Sliced;
        // ValueTo(0) sets the bar to zero, which is below the 0.95 threshold, so it cannot start
        // the end sequence.
        ValueTo(0);
        Init();
        In();

        if (m_BeforeCall != null)
            m_BeforeCall();


    }

    IEnumerator OnLoadingEnd()
    {
        // The flag is set at the start so that repeated ValueTo calls at 0.99 or above, made
        // during the delays, don't start a second run.
        m_bLoadingEndRun = true;
        yield return new WaitForSeconds(0.2f);

	
        PreStart.Instance.UICamera.clearFlags = CameraClearFlags.Depth;
        yield return null;
        yield return new WaitForSeconds(0.35f);
        if(m_EndCall!=null)
            m_EndCall();

        yield return null;
        m_bLoadingEndRun = false;
        yield return null;

        // If this coroutine were started on this object, the SetActive(false) here would halt it.
        mGo.SetActive(false);
        UISceneManager.EscapeLock = false;
    }
    bool m_bLoadingEndRun = false;

    public void ValueTo(float v)
    {
        // Out-of-range input is clamped, so for example 1.2 becomes 1 and starts the end sequence.
        v = Mathf.Clamp01(v);
            m_progressLoading.value = v;

            if (v >= 0.95f)
            {
                

				// Near completion, the bar switches from the Advanced type set in Ready to plain
				// Sliced.
				m_sprProgressFore.type = UIBasicSprite.Type.Sliced;
                
                if (v >= 0.99f)
                {
                    if (!m_bLoadingEndRun)
                        PreStart.GoCoroutine(OnLoadingEnd());
                }
            }
            
            
    }


}
