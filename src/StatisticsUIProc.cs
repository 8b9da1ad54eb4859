/*
 * Reports the screens the player enters to DataEye: each StatisticUI step of the fishing flow
 * is sent as its flow event, and the stay on the loading screen, the main screen and the world
 * map is timed from one EnterUI to the next.
 */
public class StatisticsUIProc
{
    /// <summary>
    /// The flow events in StatisticUI order.
    /// </summary>
    static readonly string[] m_arrStrFlowEvent =
    {
        DataEyeSDK.BeginGame,
        DataEyeSDK.EnterLoading,
        DataEyeSDK.EnterMainUI,
        DataEyeSDK.EnterWorldMapUI,
        DataEyeSDK.EnterFishingScene,
        DataEyeSDK.CastingRod,
        DataEyeSDK.BeginFishing,
        DataEyeSDK.FishingEnd
    };

    string m_strStayEvent = string.Empty;

    public void EnterUI(StatisticUI eUI)
    {
        DataEyeSDK sdk = DataEyeSDK.Instance;
        sdk.OnEvent(m_arrStrFlowEvent[(int)eUI]);

        if (m_strStayEvent != string.Empty)
        {
            sdk.OnEventEnd_Time(m_strStayEvent);
        }

        switch (eUI)
        {
            case StatisticUI.UI_Loading:
                m_strStayEvent = DataEyeSDK.Loading;
                break;
            case StatisticUI.UI_Main:
                m_strStayEvent = DataEyeSDK.MainUI;
                break;
            case StatisticUI.UI_WorldMap:
                m_strStayEvent = DataEyeSDK.WorldMapUI;
                break;
            default:
                m_strStayEvent = string.Empty;
                return;
        }
        sdk.OnEventBegin_Time(m_strStayEvent);
    }
}
