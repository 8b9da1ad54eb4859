/*
 * Runs the aquarium scene's UI. The back key in the aquarium leaves it for the scene it was
 * entered from (AquaCurData.m_eLastType).
 */
public class AquaUIManager
{
    public static AquaUIManager Instance
    {
        get { return Singleton<AquaUIManager>.Instance; }
    }

    public void OnSceneEscape()
    {
        SoundManager.Instance.PlayUISound(UI_SOUND.BtnCancel);
        UISceneManager.Instance.ChangeScene(AquaCurData.m_eLastType);
    }
}
