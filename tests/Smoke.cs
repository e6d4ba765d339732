using UnityEngine;
using Xunit;
public class Smoke
{
    [Fact]
    public void Boots()
    {
        Scene.Reset();
        GameController gc = Scene.Game();
        EngineHost.Frame();
        Assert.Equal("Check out this game!", gc.GetLocalizedValue("checkoutgame_text"));
        Assert.Equal(99, gc.LoadPlayerDets().BodyEquipId);
    }
}
