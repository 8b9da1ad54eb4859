/*
 * Code-redemption popup: Confirm sends the typed code in a GET request, and the reply decides
 * whether gold or cash is granted or an error dialog appears. Get runs as a coroutine that locks
 * the screen mask and polls the request for up to ten seconds. It then parses the reply into three
 * fields and passes them to OnGive. OnGive grants the reward on code 0, shows error dialogs on
 * codes 1 and 2, and closes the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ViewTiny_CDK : IView_Tiny
{
    public UIButton m_close;
    public UIButton m_sure;
    public UIInput m_Input;
    public UILabel m_title;
    public UILabel m_tips;

    public bool m_Invoked = false;
    static ViewTiny_CDK _instance;
    public static ViewTiny_CDK Instance
    {
        get { return IView_Tiny.InstantiateIt("ViewTiny_CDK") as ViewTiny_CDK; }
    }

    protected override void Awake()
    {
        base.Awake();
        _instance = this;
        EventDelegate.Add(m_sure.onClick, () =>
        {
            // Empty input shows a dialog and sends nothing; otherwise the code is URL-escaped
            // before it is appended to the query.
            if (!string.IsNullOrEmpty(m_Input.value))
            {
                StartCoroutine(Get("http://203.0.113.10:10096/singlegame/xctg.jsp?key=" + WWW.EscapeURL(m_Input.value) + "&gameId=1014"));
            }
            else
            {
                PopDiag("_Friend_Message_34",false);
            }
        });
        EventDelegate.Add(m_close.onClick, () =>
        {
            Out();
        });

        m_Input.value = string.Empty;
        m_title.text = LocalizationFish.Get("CDk_icon");
        m_tips.text = LocalizationFish.Get("CDk_text");
        m_sure.Text.text = LocalizationFish.Get("_Confirm");

    }

    void OnGive(string code,string reward,string spreetype)
    {
        if (!string.IsNullOrEmpty(code) && !string.IsNullOrEmpty(reward))
        {
            if (code.Equals("0"))
            {
                // The last character of reward selects the currency (1 is gold, 2 is cash); any
                // other ending grants nothing but still logs success.
                if (reward.Substring(reward.Length - 1).Equals("1"))
                {
                    int amount = String2Int(reward);
                    Singleton<MsgManager>.Instance.AddGold("兑换码—领取成功", amount);
                    ViewTiny_ShowReward.Instance.show(1,amount);
                }
                else if (reward.Substring(reward.Length - 1).Equals("2"))
                {
                    int amount = String2Int(reward);
                    Singleton<MsgManager>.Instance.AddCash("兑换码—领取成功", amount);
                    ViewTiny_ShowReward.Instance.show(2, amount);
                }
                DataEyeSDK.Instance.OnEvent("兑换码—领取成功");
            }
            else if (code.Equals("1"))
            {
                PopDiag("CDk_code=1",true);
                DataEyeSDK.Instance.OnEvent("兑换码—输入错误");
            }
            else if (code.Equals("2"))
            {
                PopDiag("CDk_code=2",true);
                DataEyeSDK.Instance.OnEvent("兑换码—号码重复");
            }
            // Out runs for any non-empty code/reward pair, including unknown codes; when either is
            // empty, the popup stays open with no message.
            Out();

        }
    }

    /// <summary>
    /// Replaces the last character with '0' and parses, so 5001 becomes 5000 and 2002 becomes 2000,
    /// turning the type digit into the amount's units place.
    /// </summary>
    int String2Int(string str)
    {
        char[] charArray = str.ToCharArray();
        charArray[charArray.Length - 1] = '0';
        return int.Parse(new string(charArray));
    }

    void PopDiag(string msg,bool failed)
    {
        ViewTiny_Common viewCommon = ViewTiny_Common.InstantiateIt();
        viewCommon.ActHide = null;
        viewCommon.ActJudge1 = (a, b) =>
        {
            // failed is true for the wrong-code and duplicate replies, so dismissing the dialog
            // clears the input and reopens this popup.
            if (failed)
            {
                m_Input.value = string.Empty;
                In();
            }
                
            viewCommon.Hide();
        };

        viewCommon.m_lblContent.SetText(LocalizationFish.Get(msg),true);
        viewCommon.m_btnYes1.Text.SetText("_Confirm");
        viewCommon.Show();
    }

    public override void OnTinyEscape()
    {
        Out();
    }

    public override void In()
    {
        base.In();
        m_Input.value = string.Empty;
    }

    public override void Out()
    {
        base.Out();
    }

    public IEnumerator Get(string url)
    {
        Debug.Log(url);
        ViewMask.Instance.LockAndWaiting(true);
        WWW www = new WWW(url);
        bool bTimeOut = false;
        float fWaitTime = 0.0f;
        while (!www.isDone)
        {
            fWaitTime += Time.deltaTime;
            // Time accumulates per frame through deltaTime, so the 10-second limit is measured in
            // scaled game time.
            if (fWaitTime > 10f)
            {
                bTimeOut = true;
                break;
            }
            yield return null;
        }
        ViewMask.Instance.LockAndWaiting(false);
        if (bTimeOut || !string.IsNullOrEmpty(www.error))
        {
            PopDiag("CDk_netsplit",false);
        }
        else
        {
            int idx = 0,dataIdx = 0;
            string[] data = new string[3];
            // Every second token after splitting on ':' and ',' is a value, so a:0,b:5001,c:null
            // gives data = {"0","5001",null}; the literal null leaves its slot unset, and the
            // reply is expected to hold at most three pairs.
            string[] texts = www.text.Trim().Split(new char[] { ':', ',' });
            foreach (string text in texts)
            {
                idx++;
                if (idx % 2 == 0)
                {
                    if (!text.Equals("null"))
                    {
                        data[dataIdx] = text;
                    }
                    dataIdx++;
                }
            }
            OnGive(data[0], data[1], data[2]);
        }
    }
}
