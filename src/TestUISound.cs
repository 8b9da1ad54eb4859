/*
 * Builds the same kind of test panel for 30 UI sound indices. Each row's label shows the UI_SOUND
 * name, a click plays the sound through SoundManager, and its slider changes the volume.
 */
using UnityEngine;

public class TestUISound : MonoBehaviour
{
    public GameObject prefab;

    // Use this for initialization
    void Awake()
    {
        for (int i = 0; i < 30; ++i)
        {
            GameObject go = Instantiate(prefab) as GameObject;
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            // Per-iteration copy, so every click and slider handler keeps its own row index.
            int idx = i;
            go.AddComponent<UIEventListener>().onClick += (g) =>
            {
                PlayUISound(idx);
            };

            go.transform.FindChild("lbl").GetComponent<UILabel>().text = ((UI_SOUND)idx).ToString();

            UISlider objSlider = go.transform.FindChild("Slider").GetComponent<UISlider>();
            objSlider.value = 1f;
            EventDelegate.Add(objSlider.onChange, () =>
            {
                ChangeUISoundVoloum(idx, objSlider.value);
                // The label under the slider shows the value to two decimals.
                objSlider.gameObject.transform.FindChild("lbl").GetComponent<UILabel>().text = string.Format("{0:N2}", objSlider.value); ;
            });
        }

        GetComponent<UIGrid>().repositionNow = true;
    }

    private void PlayUISound(int idx)
    {
        UI_SOUND type = (UI_SOUND)idx;
        SoundManager.Instance.PlayUISound(type);
    }

    private void ChangeUISoundVoloum(int nIndex, float fVal)
    {
        INGAME_EFFECT_SOUND objSound = (INGAME_EFFECT_SOUND)nIndex;
        // Truncates the 0–1 slider value, scaled by 100, to an integer, e.g. 0.756 gives 75.
        SoundManager.Instance.ChangeVolumeSFX((int)(fVal * 100));
    }
}
