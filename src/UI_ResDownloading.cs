/*
 * Drives a download progress bar and its percent label, both found once by child name in Awake.
 */
using UnityEngine;

public class UI_ResDownloading : IView_Tiny {
    UIProgressBar m_objProgress;
    UILabel       m_objTextLabel;
	// Use this for initialization
	protected override void Awake () {
        base.Awake();
        UnityEngine.GameObject objProgress = TCommonFunc.FindChildInObject(this.gameObject, "progress");
        m_objProgress = objProgress.GetComponent<UIProgressBar>();
        m_objTextLabel = TCommonFunc.FindChildInObject(objProgress, "Label").GetComponent<UILabel>();
        SetPercent(0);
	}

    public void SetPercent(int nPercent) {
        string s = nPercent.ToString() + "%";
        m_objTextLabel.text = s;
        // Maps the percent to the bar's 0–1 value, e.g. 45 gives 0.45 and the label "45%".
        m_objProgress.value = (float)nPercent / 100f;
    }
}
