/*
 * Shows a full-screen flash overlay. Start sizes the first child sprite 100 units larger than the
 * screen in each direction. ShowOnce runs _Show on PreStart's coroutine runner: the overlay opens
 * at full alpha, holds for waitTime seconds, then fades out and closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ViewTiny_WhiteWhite : IView_Tiny
{
    private static ViewTiny_WhiteWhite _instance;

    public static ViewTiny_WhiteWhite Instance
    {
        get
        {
            if (!_instance)
                IView_Tiny.InstantiateIt("ViewTiny_WhiteWhite");
            return _instance;
        }
    }

    public GameObject _goBenti;

    protected override void Awake()
    {
        base.Awake();
        _instance = this;
    }

    void Start()
    {
        UISprite spr = mTm.GetChild(0).GetComponent<UISprite>();
        spr.width = PreStart.ScreenWidth + 100;
        spr.height = PreStart.ScreenHeight + 100;
    }

    public void ShowOnce(float inTime, float waitTime, float outTime)
    {
        PreStart.GoCoroutine(_Show(inTime, waitTime, outTime));
    }

    IEnumerator _Show(float inTime, float waitTime, float outTime)
    {
        In(inTime);
        mPanel.alpha = 1;

        yield return null; // 要等下，不然 尺寸还没生成

        yield return new WaitForSeconds(waitTime);

        float alpha = 1f;
        // outTime becomes a rate: 0.5 s gives 2 alpha per second. The loop ends once alpha falls
        // to zero or below.
        outTime = 1 / outTime;
        while (alpha > 0)
        {
            alpha -= Time.deltaTime * outTime;
            mPanel.alpha = alpha;
            yield return null;
        }
        // The GameObject is deactivated before Out() is called.
        mGo.SetActive(false);
        Out();
    }
}
