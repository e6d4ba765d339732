/*
 * Drives game scripts through the stub engine. Each test resets the scene, builds objects, and
 * advances one frame or a span of simulated time with EngineHost. It then checks fields by name or
 * engine state. The tests cover the enemy notifier's triggerOnce gate, the screen capture handing
 * a texture to GamePlayController, the locale check for the consent panel, and the VR cursor
 * pressing buttons.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class DeviceTests
{
    [Fact]
    public void Notifier_EnemyContact_ClosesGateForOneSecondWithoutRestart()
    {
        Scene.Reset();
        EnemyNotifier n = Scene.Live<EnemyNotifier>("Notifier");
        Scene.Live<MecSuitScript>("Player", "Player");
        EngineHost.Frame();
        Scene.Contact(n, "ZombieHorde");
        EngineHost.Run(0.9f);
        Assert.False(Scene.Get<bool>(n, "triggerOnce"));
        // This second contact comes at 0.9 s, while the gate is closed. The gate is open again by
        // 1.02 s, so the one-second timer was not restarted; a restart would have held it closed
        // until 1.9 s.
        Scene.Contact(n, "Rocket");
        EngineHost.Run(0.12f);
        Assert.True(Scene.Get<bool>(n, "triggerOnce"));
    }

    /// <summary>
    /// Rocket outside the mech suit closes the gate, ZombieHorde inside the suit leaves it open,
    /// and Ground leaves it open.
    /// </summary>
    [Theory]
    [InlineData("Rocket", false, false)]
    [InlineData("ZombieHorde", true, true)]
    [InlineData("Ground", false, true)]
    public void Notifier_GateClosesOnlyForEnemiesOutsideMechSuit(string tag, bool mech, bool open)
    {
        Scene.Reset();
        Scene.Live<MecSuitScript>("Player", "Player").IsMecSuit = mech;
        EnemyNotifier n = Scene.Live<EnemyNotifier>("Notifier");
        EngineHost.Frame();
        Scene.Contact(n, tag);
        Assert.Equal(open, Scene.Get<bool>(n, "triggerOnce"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ScreenShot_HandsTargetSizeTextureToGamePlayAndHidesThreeSecondsLater(bool cameraElsewhere)
    {
        Scene.Reset();
        Scene.Live<GamePlayController>("GamePlay");
        GameObject go = Scene.Obj("Capture");
        Camera cam = cameraElsewhere ? Scene.Live<Camera>("Camera") : go.AddComponent<Camera>();
        // The camera starts disabled and must end disabled, with its targetTexture and
        // RenderTexture.active cleared after the capture.
        cam.enabled = false;
        ScreenCaptureScript capture = go.AddComponent<ScreenCaptureScript>();
        if (cameraElsewhere)
        {
            Scene.Set(capture, "cam", cam);
        }
        Scene.Set(capture, "targetSize", new Vector2(320, 180));
        go.SetActive(true);
        EngineHost.Frame();
        capture.TakeScreenShot();
        EngineHost.Frame();
        Texture2D shot = GamePlayController.instance.ScreenShotImage;
        Assert.Equal((320, 180), (shot.width, shot.height));
        Assert.True(shot.pixelsRead);
        Assert.False(cam.enabled);
        Assert.Null(cam.targetTexture);
        Assert.Null(RenderTexture.active);
        // After 2.9 s more the object still shows, and 0.2 s later it is hidden, so the
        // three-second hide falls in that window.
        EngineHost.Run(2.9f);
        Assert.True(go.activeSelf);
        EngineHost.Run(0.2f);
        Assert.False(go.activeSelf);
    }

    [Theory]
    [InlineData("de-DE", true)]
    [InlineData("en-US", false)]
    public void RegionCheck_LocaleDecidesConsentPanel(string culture, bool inEEA)
    {
        Scene.Reset();
        CultureInfo before = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            GameObject go = Scene.Obj("Privacy");
            PrivacyCheck privacy = go.AddComponent<PrivacyCheck>();
            privacy.consentPanel = Scene.Obj("Consent");
            // The panel starts in the opposite state, so the assertion holds only if the check
            // itself switches it.
            privacy.consentPanel.SetActive(!inEEA);
            go.SetActive(true);
            EngineHost.Frame();
            Assert.Equal(inEEA, privacy.consentPanel.activeSelf);
            Assert.Equal(inEEA, ExampleEEARegionDetector.IsEEARegionReady);
        }
        finally
        {
            // Restores the culture even when an assertion fails, so the forced locale does not
            // carry into later tests on this thread.
            CultureInfo.CurrentCulture = before;
        }
    }

    [Fact]
    public void VRCursor_FollowsMouseAndClicksEnteredButtonOnce()
    {
        Scene.Reset();
        GameObject go = Scene.Obj("Cursor");
        VRCursor cursor = go.AddComponent<VRCursor>();
        cursor.xSens = 0.01f;
        cursor.ySens = 0.02f;
        go.transform.position = new Vector3(0, 0, 4);
        go.SetActive(true);
        Input.mousePosition = new Vector3(500, 300, 0);
        EngineHost.Frame();
        Scene.Near(new Vector3(5, 5, 4), go.transform.position);
        Button button = Scene.Live<Button>("Button");
        int clicks = 0;
        button.onClick.AddListener(() => clicks++);
        BoxCollider box = button.gameObject.AddComponent<BoxCollider>();
        cursor.SendMessage("OnTriggerEnter", box);
        Input.SetMouseButton(0, true);
        // The mouse button is held for 0.1 s of simulated time, yet only one click is counted, so
        // holding does not repeat it.
        EngineHost.Run(0.1f);
        Assert.Equal(1, clicks);
        Input.SetMouseButton(0, false);
        EngineHost.Frame();
        // After the trigger exits, a fresh press adds no click.
        cursor.SendMessage("OnTriggerExit", box);
        Input.SetMouseButton(0, true);
        EngineHost.Frame();
        Assert.Equal(1, clicks);
    }
}
