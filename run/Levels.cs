// The start's part for the game's levels: the levels are not written, so what a level held is
// made here when the game loads it. "Fishing" holds the objects the code looks for: the in-game
// scene procedure, the scenery InGameProc finds by name, the fish, rod, line, sound and cameras;
// "TestFishAnimate" holds the TestAnimate scene's objects.
using System;
using UnityEngine;

public static class Levels
{
    public static void Build(string level)
    {
        if (level == "Fishing") BuildFishing();
        if (level == "TestFishAnimate") GameHost.BuildScene("TestAnimate");
    }

    static void BuildFishing()
    {
        GameObject mgr = GameHost.Make("SceneMgr_InGame", null, typeof(SceneMgr_InGame), typeof(ParticleEffManager));
        var effects = mgr.GetComponent<ParticleEffManager>();
        effects.m_arrParticle = new ParticleSystem[Enum.GetValues(typeof(ParticleEffType)).Length];
        for (int i = 0; i < effects.m_arrParticle.Length; i++)
            effects.m_arrParticle[i] = GameHost.Make(((ParticleEffType)i).ToString(), mgr.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        GameHost.Make("Sky", null, typeof(MeshRenderer));
        GameHost.Make("MainLight", null, typeof(Light));
        GameHost.Make("WaterSurface", null, typeof(MeshFilter), typeof(MeshRenderer), typeof(SpriteTexObject));
        GameObject far = GameHost.Make("FarObject", null);
        for (int i = 0; i < 3; i++) GameHost.Make("House" + i, far.transform, typeof(MeshRenderer));
        GameHost.Make("1stLandingLight", null, typeof(Light));
        GameHost.Make("2ndLandingLight", null, typeof(Light));
        GameObject map = GameHost.Make("Map", null);
        GameHost.Make("model", GameHost.Make("feb_boat0301", map.transform).transform, typeof(MeshRenderer));
        GameHost.Make("feb_train0204", map.transform);
        map.AddComponent<VesselObject>();
        map.AddComponent<TrainObject>();
        GameHost.Make("Fish", null, typeof(FishObject), typeof(Animation));
        GameHost.Make("DayNightCycle", null, typeof(DayNightCycle), typeof(NightTexAniObject));
        GameHost.Make("SoundObject", null, typeof(SoundObject));
        GameObject weather = GameHost.Make("Weather", null, typeof(WeatherObject));
        weather.GetComponent<WeatherObject>().m_particleRain = GameHost.Make("Rain", weather.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        GameHost.Make("Rod", null, typeof(RodObject));
        GameHost.Make("Lure", null, typeof(LureObject));
        GameHost.Make("FishLine", null, typeof(FishLineObject));
        GameObject cam = GameHost.Make("MainCamera", null, typeof(Camera), typeof(MainCamObject));
        cam.tag = "MainCamera";
        GameHost.Make("SecondCamera", null, typeof(Camera), typeof(SecondCamObject));
    }
}
