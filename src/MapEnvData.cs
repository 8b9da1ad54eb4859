/*
 * The colors of the fishing scene for DayNightCycle: main light, lotus light and fog, and the main
 * light's intensity, each for day, sunset and night; and the lightning color of each map page.
 */
using UnityEngine;

public class MapEnvData
{
    public static Color[] vMainLightColor = { new Color(1.0f, 0.96f, 0.88f), new Color(1.0f, 0.68f, 0.45f), new Color(0.42f, 0.5f, 0.78f) };
    public static float[] fMainLightIntensity = { 1.0f, 0.8f, 0.45f };
    public static Color[] vLotusLightColor = { new Color(1.0f, 1.0f, 1.0f), new Color(1.0f, 0.75f, 0.55f), new Color(0.55f, 0.6f, 0.9f) };
    public static Color[] vFogColor = { new Color(0.72f, 0.85f, 0.95f), new Color(0.9f, 0.6f, 0.45f), new Color(0.08f, 0.1f, 0.22f) };
    public static Color[] vLightningColor = { new Color(0.85f, 0.9f, 1.0f), new Color(0.9f, 0.9f, 1.0f), new Color(0.8f, 0.85f, 1.0f), new Color(1.0f, 0.95f, 0.9f) };
}
