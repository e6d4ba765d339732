/*
 * Checks small effect and sound scripts after one frame. It covers the torch spawning a flame from
 * its prefab at the spawn point, trail sorting and clearing, the blade's rotation, and sounds
 * under the saved sound setting.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
    [Fact]
    public void Effects_PlaceFlameSetTrailLayerClearTrailAndTurnBlade()
    {
        Scene.Reset();
        GameObject fire = EngineHost.CreatePrefab("Fire");
        GameObject spark = Scene.Child<ParticleSystem>(fire.transform, "Spark").gameObject;
        // The prefab's Spark child is made inactive, so the later check shows that the torch
        // script switches it on in the spawned flame.
        spark.SetActive(false);
        GameObject torchGo = Scene.Obj("Torch");
        TorchFireScript torch = torchGo.AddComponent<TorchFireScript>();
        torch.TorchFire = fire;
        torch.FireSpawnPoint = Scene.Obj("Spawn", torchGo.transform).transform;
        torch.FireSpawnPoint.localPosition = new Vector3(3, 4, 0);
        GameObject trailGo = Scene.Obj("Trail");
        TrailRenderer tr = trailGo.AddComponent<TrailRenderer>();
        TrailClear clear = trailGo.AddComponent<TrailClear>();
        clear._tr = tr;
        TrailRenderer other = Scene.Live<TrailRenderer>("Other");
        trailGo.AddComponent<TrailRenderLayer>().trail = other;
        BladeSpinScript blade = Scene.Obj("Blade").AddComponent<BladeSpinScript>();
        blade.v3Current = new Vector3(0, 0, 45);
        torchGo.SetActive(true);
        trailGo.SetActive(true);
        blade.gameObject.SetActive(true);
        EngineHost.Frame();
        Transform flame = torch.FireSpawnPoint.GetChild(0);
        Scene.Near(new Vector3(3, 4, 0), flame.position);
        Assert.True(flame.GetChild(0).gameObject.activeInHierarchy);
        // The layer goes to the renderer beside TrailRenderLayer, while the one named in its trail
        // field keeps Default.
        Assert.Equal(("Grass", 11), (tr.sortingLayerName, tr.sortingOrder));
        Assert.Equal("Default", other.sortingLayerName);
        // The blade's z angle must match v3Current's 45 after one frame, to three decimal places.
        Assert.Equal(45f, blade.transform.eulerAngles.z, 3);
        clear.ClearTrail();
        // ClearTrail disables the trail and NewTrail enables it again. Each of them clears the
        // trail once, so the count goes from 1 to 2.
        Assert.Equal((1, false), (tr.clearCount, tr.enabled));
        clear.NewTrail();
        Assert.Equal((2, true), (tr.clearCount, tr.enabled));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Sounds_PlayAndFollowSoundSetting(bool off)
    {
        Scene.Reset();
        Scene.Game(save => save.IsSoundOff = off);
        AudioSource medal = Scene.Sound("MedalSpin");
        GameObject go = Scene.Obj("Spikes");
        SpikeObstacleSound spike = go.AddComponent<SpikeObstacleSound>();
        spike.SpikeSound = go.AddComponent<AudioSource>();
        spike.SpikeSound.mute = !off;
        SpikeChoosePathSound path = go.AddComponent<SpikeChoosePathSound>();
        path.SpikeSound = Scene.Child<AudioSource>(go.transform, "Path");
        MedalSpinSound medalSpin = go.AddComponent<MedalSpinSound>();
        go.SetActive(true);
        EngineHost.Frame();
        medalSpin.PlaySound();
        spike.SoundPlay();
        path.SoundPlay();
        Assert.Equal(!off, medal.isPlaying);
        // mute starts opposite to the setting, so SoundPlay must copy the setting into it. Both
        // spike sounds play either way, and MedalSpin plays only with sound on.
        Assert.Equal(off, spike.SpikeSound.mute);
        Assert.True(spike.SpikeSound.isPlaying);
        Assert.True(path.SpikeSound.isPlaying);
    }
}
