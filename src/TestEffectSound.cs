/*
 * Builds a test panel of 51 rows from a prefab, one row per effect sound index. Each row has a
 * click that plays that sound and a slider that sets its volume, and the parent UIGrid then lays
 * the rows out.
 */
using UnityEngine;

public class TestEffectSound : MonoBehaviour {
    public GameObject prefab;

	// Use this for initialization
	void Awake () {
        for (int i = 0; i < 51; ++i)
        {
            GameObject go = Instantiate(prefab) as GameObject;
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            // Copies the loop counter so each handler keeps its own index rather than the shared
            // i.
            int idx = i;
            go.AddComponent<UIEventListener>().onClick += (g) =>
            {
                PlayEffectSound(idx);
            };

            go.transform.FindChild("lbl").GetComponent<UILabel>().text = ((INGAME_EFFECT_SOUND)idx).ToString();

            UISlider objSlider = go.transform.FindChild("Slider").GetComponent<UISlider>();
            // The value is set before the onChange handler is added, so this starting value
            // changes no volume.
            objSlider.value = 1f;
            EventDelegate.Add(objSlider.onChange, () =>
            {
                ChangeEffectSoundVoloum(idx, objSlider.value);
                // Shows the value with two decimals, e.g. 0.5 gives 0.50.
                objSlider.gameObject.transform.FindChild("lbl").GetComponent<UILabel>().text = string.Format("{0:N2}", objSlider.value); ;
            });
        }

        GetComponent<UIGrid>().repositionNow = true;
	}

    private void PlayEffectSound(int idx)
    {
        INGAME_EFFECT_SOUND type = (INGAME_EFFECT_SOUND)idx;
        InGameProc.SafePlayEffectSound(type);
    }

    private void ChangeEffectSoundVoloum(int nIndex, float fVal)
    {
        INGAME_EFFECT_SOUND objSound = (INGAME_EFFECT_SOUND)nIndex;
        Singleton<InGameProc>.Instance.m_SoundObject.SetEffectSoundVolumn(objSound, fVal);
    }
}
