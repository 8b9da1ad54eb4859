/*
 * The screen twinkle that goes with a fight message: StartTwinkleEffect lights the sprite (red
 * for over-tension, white for the rest) and it fades out over half a second.
 */
using UnityEngine;

public class TwinkleObject : MonoBehaviour
{
    public UISprite m_sprTwinkle;

    public void StartTwinkleEffect(FIGHTING_MSG eMessage)
    {
        m_sprTwinkle.color = (eMessage == FIGHTING_MSG.OverTensionGage) ? Color.red : Color.white;
        m_sprTwinkle.alpha = 1f;
        enabled = true;
    }

    void Update()
    {
        m_sprTwinkle.alpha = Mathf.Max(m_sprTwinkle.alpha - Time.deltaTime * 2f, 0f);

        if (m_sprTwinkle.alpha <= 0f)
        {
            enabled = false;
        }
    }
}
