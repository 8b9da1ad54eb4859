// The start's part for the game's levels: the levels are not written, so what a level held is
// made here when the game loads it. Only "Fishing" holds objects the code looks for: the in-game
// scene procedure, the scenery InGameProc finds by name, the fish, rod, line, sound and cameras.
using System;
using UnityEngine;

public static class Levels
{
    public static void Build(string level)
    {
        if (level == "Fishing") BuildFishing();
        if (level == "TestFishAnimate") GameHost.BuildScene("TestAnimate");
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    static void BuildFishing()
    {
        GameObject mgr = Make("SceneMgr_InGame", null, typeof(SceneMgr_InGame), typeof(ParticleEffManager));
        var effects = mgr.GetComponent<ParticleEffManager>();
        effects.m_arrParticle = new ParticleSystem[Enum.GetValues(typeof(ParticleEffType)).Length];
        for (int i = 0; i < effects.m_arrParticle.Length; i++)
            effects.m_arrParticle[i] = Make(((ParticleEffType)i).ToString(), mgr.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        Make("Sky", null, typeof(MeshRenderer));
        Make("MainLight", null, typeof(Light));
        Make("WaterSurface", null, typeof(MeshFilter), typeof(MeshRenderer), typeof(SpriteTexObject));
        GameObject far = Make("FarObject", null);
        for (int i = 0; i < 3; i++) Make("House" + i, far.transform, typeof(MeshRenderer));
        Make("1stLandingLight", null, typeof(Light));
        Make("2ndLandingLight", null, typeof(Light));
        GameObject map = Make("Map", null);
        Make("model", Make("feb_boat0301", map.transform).transform, typeof(MeshRenderer));
        Make("feb_train0204", map.transform);
        map.AddComponent<VesselObject>();
        map.AddComponent<TrainObject>();
        Make("Fish", null, typeof(FishObject), typeof(Animation));
        Make("DayNightCycle", null, typeof(DayNightCycle), typeof(NightTexAniObject));
        Make("SoundObject", null, typeof(SoundObject));
        GameObject weather = Make("Weather", null, typeof(WeatherObject));
        weather.GetComponent<WeatherObject>().m_particleRain = Make("Rain", weather.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        Make("Rod", null, typeof(RodObject));
        Make("Lure", null, typeof(LureObject));
        Make("FishLine", null, typeof(FishLineObject));
        GameObject cam = Make("MainCamera", null, typeof(Camera), typeof(MainCamObject));
        cam.tag = "MainCamera";
        Make("SecondCamera", null, typeof(Camera), typeof(SecondCamObject));
    }
}
