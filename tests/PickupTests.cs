/*
 * Tests for the two pickup kinds, MecCoin and SpinToken. Each test resets the scene, builds the
 * controllers through World, attaches the pickup kind under test to an inactive object and then
 * activates it. It then drives frames and 2D contacts and checks whether the object is still
 * active and what the reloaded save holds.
 */
using System;
using UnityEngine;
using Xunit;

public class PickupTests
{
    static GameController World()
    {
        // The save is seeded with two spin tokens. The SpinToken case can then show a rise to 3,
        // and the MecCoin case shows the count left at 2.
        GameController gc = Scene.Game(save => save.SpinToken = 2);
        Scene.Live<MecCountDownTimer>("MecTimer");
        Scene.Live<GamePlayController>("GamePlay");
        return gc;
    }

    [Theory]
    [InlineData(typeof(MecCoin), "coinSpeed", 5, true, 2)]
    [InlineData(typeof(SpinToken), "spinSpeed", 1, false, 3)]
    public void Pickup_FliesAndPlayerCollectsItIntoSave(Type kind, string speed, int coinId, bool mecReady, int tokens)
    {
        Scene.Reset();
        GameController gc = World();
        GameObject go = Scene.Obj("Pickup");
        Component pickup = go.AddComponent(kind);
        Scene.Set(pickup, speed, -3f);
        (pickup as MecCoin)?.CoinId = 5;
        go.SetActive(true);
        EngineHost.Run(1f);
        Assert.Equal(-3f, go.transform.position.x, 3);
        Scene.Contact(pickup, "Player");
        Assert.False(go.activeSelf);
        PlayerSaveScript save = gc.LoadPlayerDets();
        Assert.Equal((coinId, mecReady, tokens), (save.MecCoinId, save.IsMecReady, save.SpinToken));
    }

    [Theory]
    [InlineData(typeof(MecCoin))]
    [InlineData(typeof(SpinToken))]
    public void Pickup_LeavesOnlyAtSecondDestroyerContact(Type kind)
    {
        Scene.Reset();
        World();
        GameObject go = Scene.Obj("Pickup");
        go.AddComponent(kind);
        go.SetActive(true);
        EngineHost.Frame();
        // A Ground contact and the first Destroyer contact must both leave the pickup active. Only
        // the second Destroyer contact deactivates it.
        Scene.Contact(go.transform, "Ground");
        Scene.Contact(go.transform, "Destroyer");
        Assert.True(go.activeSelf);
        Scene.Contact(go.transform, "Destroyer");
        Assert.False(go.activeSelf);
    }
}
