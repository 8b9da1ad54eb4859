/*
 * Queues popups by kind and shows at most one at a time, driven by repeated calls to Update.
 * ShowRequest only appends to a static list for each kind. Update takes the next popup in a fixed
 * priority order, stores it in current, and shows nothing else until that popup's close callback
 * runs. To detect the close, Update temporarily replaces the popup's close delegate with a wrapper
 * that restores the original, clears current and then calls the original. All state is static, and
 * a single private instance holds the saved original delegates.
 */
using System.Collections.Generic;
using System;



public class PopupPriorityManager
{
    /// <summary>
    /// While this is true, Update returns without showing anything new.
    /// </summary>
    public static bool DropItemRunning = false;

    static PopupPriorityManager instance = new PopupPriorityManager();

    static List<ViewTiny_DailySign> listDailySign = new List<ViewTiny_DailySign>();
    static List<ViewTiny_FishBookComplete> listFishBook = new List<ViewTiny_FishBookComplete>();
    static List<ViewTiny_LevelUpMain> listLevelUpV2 = new List<ViewTiny_LevelUpMain>();
    static List<PopupHookingCamera> listHooking = new List<PopupHookingCamera>();
    static List<ViewTiny_Mission> listMission = new List<ViewTiny_Mission>();
    static List<ViewTiny_ShopBuy> listBuy = new List<ViewTiny_ShopBuy>();



    // ///////////////

    static ITinyPanel current = null;

    // delegate
    public System.Action m_delegateClose_DailySign = null;
    public System.Action m_delegateClose_TimeChest = null;
    public ViewTiny_FishBookComplete.DelegateClose m_delegateClose_FishBook = null;
    public ViewTiny_LevelUpMain.DelegateClose m_delegateClose_LevelUpV2 = null;
    public PopupHookingCamera.DelegateHide m_delegateHide_Hooking = null;
    public System.Action m_delegateHide_Mission = null;
    public ViewTiny_ShopBuy.DelegateHide m_ActHide_ShopBuy = null;

    /// <summary>
    /// Empties every queue and forgets the current popup, so the next Update can start a new one.
    /// </summary>
    public static void Reset()
    {
        current = null;

        listDailySign.Clear();
        listFishBook.Clear();
        listLevelUpV2.Clear();
        listHooking.Clear();
        listMission.Clear();
        listBuy.Clear();
    }

    /// <summary>
    /// Priority runs daily sign, quest view, level up, mission, fish book, then shop buy. Each
    /// block checks current again, so once one popup starts, no lower-priority popup starts in the
    /// same call.
    /// </summary>
    public static void Update()
    {
        if( current != null)
            return;

        if (DropItemRunning == true)
            return;

        // just for safe
        if (current == null && listDailySign.Count > 0)
        {
            ViewTiny_DailySign popup = listDailySign[0];
            listDailySign.RemoveAt(0);
            current = popup;

            instance.m_delegateClose_DailySign = popup.ActHide;
            // The wrapper puts the original delegate back before calling it, so the popup's next
            // close goes straight to the original. One saved field per kind is enough because only
            // one popup is current at a time.
            popup.ActHide = delegate () {

                popup.ActHide = instance.m_delegateClose_DailySign;
                instance.m_delegateClose_DailySign = null;

                current = null;
                popup.ActHide();
            };

            popup.TryShow();
        }

        // The quest view is a singleton and is never stored in current. If it is already showing,
        // or TryShow makes it show, Update returns and lower-priority popups wait for a later
        // call.
        if (current == null && ViewTiny_Quest.Instance != null)
        {
            if (ViewTiny_Quest.Instance.IsShow)
                return;

            ViewTiny_Quest.Instance.TryShow();
            if (ViewTiny_Quest.Instance.IsShow)
                return;
        }

        if( current == null && listLevelUpV2.Count > 0)
        {
            ViewTiny_LevelUpMain popup = listLevelUpV2[0];
            listLevelUpV2.RemoveAt(0);
            current = popup;

            instance.m_delegateClose_LevelUpV2 = popup.m_delegateClose;
            popup.m_delegateClose = delegate () {

                popup.m_delegateClose = instance.m_delegateClose_LevelUpV2;
                instance.m_delegateClose_LevelUpV2 = null;

                current = null;
                popup.m_delegateClose();
            };

            popup.ShowNow();
        }

        if(current == null && listMission.Count > 0)
        {
            ViewTiny_Mission popup = listMission[0];
            listMission.RemoveAt(0);
            current = popup;

            instance.m_delegateHide_Mission = popup.ActHide;
            popup.ActHide = delegate () {

                popup.ActHide = instance.m_delegateHide_Mission;
                instance.m_delegateHide_Mission = null;

                current = null;
                popup.ActHide();
            };

            popup.ShowNow();
        }

        if (current == null && listFishBook.Count > 0)
        {
            ViewTiny_FishBookComplete popup = listFishBook[0];
            listFishBook.RemoveAt(0);
            current = popup;

            instance.m_delegateClose_FishBook = popup.m_delegateClose;
            popup.m_delegateClose = delegate () {

                popup.m_delegateClose = instance.m_delegateClose_FishBook;
                instance.m_delegateClose_FishBook = null;

                current = null;
                popup.m_delegateClose();

            };

            popup.ShowNow();
        }

        if (current == null && listBuy.Count > 0)
        {
            ViewTiny_ShopBuy popup = listBuy[0];
            listBuy.RemoveAt(0);
            current = popup;

            instance.m_ActHide_ShopBuy = popup.ActHide;
            // This wrapper ignores its argument and passes the queued popup to the restored
            // delegate.
            popup.ActHide = delegate (ViewTiny_ShopBuy f) {

                popup.ActHide = instance.m_ActHide_ShopBuy;
                instance.m_ActHide_ShopBuy = null;

                current = null;
                popup.ActHide(popup);
            };

            popup.Show();
        }
    }

    public static void ShowRequest(ViewTiny_ShopBuy v)
    {
        listBuy.Add(v);
    }


    public static void ShowRequest(ViewTiny_FishBookComplete v)
    {
        listFishBook.Add(v);
    }
    
    public static void ShowRequest(ViewTiny_LevelUpMain v)
    {
        listLevelUpV2.Add(v);
    }

    public static void ShowRequest(ViewTiny_Mission v)
    {
        listMission.Add(v);
    }

    public static void ShowRequest(ViewTiny_DailySign v)
    {
        listDailySign.Add(v);
    }
}
