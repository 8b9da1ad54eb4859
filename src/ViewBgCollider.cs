/*
 * Keeps one background collider panel drawn directly beneath a chosen target panel. The lazily
 * created singleton parents itself next to the IViewScene transform, loads the collider prefab,
 * and then hides itself in Start. Target records the panel and shows the collider. While the
 * collider is active, Update copies the target's depth minus one whenever that depth changes.
 * Passing null hides the collider and resets its depth.
 */
using UnityEngine;


public class ViewBgCollider : MonoBehaviour
{
    private static ViewBgCollider _instance;
    private Transform mTm;
    private GameObject mGo;
    private UIPanel m_panel;
    private UIPanel m_targetPanel;

    int m_iDepth;
    public static ViewBgCollider Instance
    {
        get
        {
            // AddComponent runs Awake immediately, and Awake sets _instance, so the getter returns
            // the new component on first access.
            if (_instance == null)
            {
                GameObject go = new GameObject("ViewBgCollider");
                go.AddComponent<ViewBgCollider>();
            }

            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
        mTm = transform;
        mGo = gameObject;
        mGo.layer = LayerMask.NameToLayer("NGUI");


        mTm.parent = UISceneManager.IViewScene.parent;
        mTm.localPosition = Vector3.zero;
        mTm.localScale = Vector3.one;

        // The loaded prefab must carry a UIPanel on its root, because m_panel is read from it and
        // used in Update and Target.
        GameObject colliderGo = Instantiate(Resources.Load("UI/ViewBgCollider")) as GameObject;

        colliderGo.transform.parent = transform;
        colliderGo.transform.localPosition = Vector3.zero;
        colliderGo.transform.localScale = Vector3.one;
        m_panel = colliderGo.GetComponent<UIPanel>();
    }

    private void Start()
    {
        mGo.SetActive(false);
    }

    private void Update()
    {
        if (m_targetPanel != null)
        {
            // The depth is copied only when it changes. For example, a target at depth 50 puts the
            // collider at 49, and a later change to 60 moves it to 59.
            if (m_iDepth != m_targetPanel.depth)
            {
                m_iDepth = m_targetPanel.depth;
                m_panel.depth = m_iDepth - 1;
            }
            
        }
    }
    public void Target(UIPanel panel)
    {
        if (panel == null)
        {
            mGo.SetActive(false);
            m_panel.depth = -1;
            // Caching 0 next to the collider's -1 matches the rule that the collider depth is the
            // target depth minus one, so a later target at depth 0 already fits without an update.
            m_iDepth = m_panel.depth + 1;
            return;
        }
        else
        {
            // Update only runs while this object is active, so activation here is what starts the
            // depth tracking.
            m_targetPanel = panel;

            mGo.SetActive(true);
        }

    }


}
