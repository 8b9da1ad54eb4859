/*
 * Loads UI view prefabs from Resources by name, instantiates them and hands them out. Scene and
 * tiny views are cached by name, so a later request returns the same instance for as long as the
 * cached reference is not null. The enum overloads pass the enum member's name to the string
 * overloads. The tiny-view enum overload also turns on child panel adjustment for the listed
 * scroll views. Once-use tiny views and inner views are instantiated fresh on every call and are
 * never cached.
 */
using System.Collections.Generic;
using UnityEngine;


public class UI_ViewPool : MonoBehaviour
{
    private static UI_ViewPool _instance;
    private Transform mTm;
    private GameObject mGo;
    //---Finder Scroll---
    VIEWType[] m_ArrayFindScroll = new VIEWType[]{VIEWType.UI_MoveToOtherAqua,
                                                 VIEWType.UI_Achievement,
                                                 VIEWType.UI_InAquarium,
                                                 VIEWType.UI_Aquarium };
    private Dictionary<string, IView_UI> m_dicUI = new Dictionary<string, IView_UI>(10);
    private Dictionary<string, IView_Tiny> m_dicTiny = new Dictionary<string, IView_Tiny>(50);
    public static UI_ViewPool Instance { get { return _instance; } }

    private void Awake()
    {
        _instance = this;
        mTm = transform;
        mGo = gameObject;

    }

    public IView_UI GiveSceneUI(string name)
    {

        IView_UI view = null;
        bool bCached = m_dicUI.TryGetValue(name, out view);
        bool bAlive = (view != null);
        // A key that is cached but holds null must be removed first, because the Add below throws
        // on a key that is already present.
        if (bCached && !bAlive) m_dicUI.Remove(name);
        if (!bCached || !bAlive)
        {

            string path = "UI/IUI/" + name;
            // The name must match a prefab under Resources/UI/IUI; otherwise Load returns null and
            // Instantiate throws.
            view = Instantiate(Resources.Load(path, typeof(IView_UI))) as IView_UI;
            view.SetParent(null);
            m_dicUI.Add(name, view);


        }

        return view;
    }

    public IView_UI GiveSceneUI(SCENEType type)
    {
        // Scene prefabs are looked up by the enum member's name, so a member named X loads
        // UI/IUI/X.
        IView_UI view = GiveSceneUI(type.ToString());

        return view;
    }


    public IView_Tiny GiveTinyUI(string name, CustomPrefix c= CustomPrefix.Nil)
    {
        IView_Tiny view = null;
        bool bCached = m_dicTiny.TryGetValue(name, out view);
        bool bAlive = (view != null);

        // Removal has to happen before the reload, for the same reason as in GiveSceneUI: Add
        // rejects duplicate keys.
        if (bCached && !bAlive) m_dicTiny.Remove(name);

        if (!bCached || !bAlive)
        {
            string path = string.Empty;
            if (c == CustomPrefix.Nil)
            {
                path = "UI/ITiny/" + name;
            }
            else
            {
                path = GetCustomPath(name, c);
            }
            view = Instantiate(Resources.Load(path, typeof(IView_Tiny))) as IView_Tiny;
            view.SetParent(null);
            // The cache key is the bare name even when a custom prefix changes the path, so one
            // name requested with two prefixes returns whichever view was loaded first.
            m_dicTiny.Add(name, view);
        }

        return view;
    }

    public IView_Tiny GiveTinyUI(VIEWType type, CustomPrefix c = CustomPrefix.Nil)
    {
        
        IView_Tiny view = GiveTinyUI(type.ToString(), c);
        // Linear scan of the four listed types; the loop breaks on the first match.
        for (int i = 0; i < m_ArrayFindScroll.Length; i++)
        {
            if (type == m_ArrayFindScroll[i])
            {
                view.EnableAdjustChildPanel(true);
                break;
            }
        }
        return view;
    }

    public IView_Tiny GiveTinyUI_OnceUse(string name)
    {
        // No cache lookup or entry, so every call produces a separate instance that the caller
        // owns.
        string path = "UI/ITiny/" + name;
        IView_Tiny view = Instantiate(Resources.Load(path, typeof(IView_Tiny))) as IView_Tiny;
        view.SetParent(null);

        return view;
    }



    public IViewInner GiveInnerUI(string path)
    {
        // Inner views are never cached; each call instantiates a new copy from
        // Resources/UI/IInner.
        path = "UI/IInner/" + path;

        IViewInner view = null;

        view = Instantiate(Resources.Load(path, typeof(IViewInner))) as IViewInner;
        view.SetParent(null);

        return view;
    }

    public IViewInner GiveInnerUI(VIEWType type)
    {
        return GiveInnerUI(type.ToString());
    }

    private string GetCustomPath(string path, CustomPrefix c)
    {
        // Nil and any unlisted value return the name unchanged, so the result is a path relative
        // to the Resources root. For example, Charge with the name "Shop" gives "UI/Charge/Shop".
        switch (c)
        {
            case CustomPrefix.Nil:
                break;
            case CustomPrefix.Aquarium:

                path = "UI/Aquarium/" + path;
                break;
            case CustomPrefix.InAquarium:
                path = "UI/Aquarium/InAquarium/" + path;
                break;
            case CustomPrefix.Charge:
                path = "UI/Charge/" + path;
                break;
            default:
                break;
        }

        return path;
    }


}
