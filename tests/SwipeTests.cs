/*
 * Tests for DrawTrail stroke drawing. Build makes the game, a player at (3, 2) with bird and Mec
 * suit scripts, a spawn point, a camera, a tutorial, prefabs for the start and stop circles and
 * the trail dot, a loading bar and a hidden no-swipe image. It then activates the trail and runs a
 * frame. Press moves the mouse to a world point and holds button 0. Circle reads the private
 * circle objects DrawTrail keeps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SwipeTests
{
    DrawTrail trail;
    Camera cam;
    GameObject noswipe;
    Image bar;

    void Build()
    {
        Scene.Game();
        Scene.Live<GamePlayController>("GamePlay");
        GameObject player = Scene.Obj("Player", null, "Player");
        player.AddComponent<BirdScript>();
        player.AddComponent<MecSuitScript>();
        player.transform.position = new Vector3(3, 2, 0);
        player.SetActive(true);
        GameObject spawn = Scene.Obj("Spawn", null, "PlayerSpawnPoint");
        spawn.transform.position = new Vector3(-1, 0, 0);
        spawn.SetActive(true);
        cam = Scene.Live<Camera>("Camera", "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        TutorialManager tut = Scene.Live<TutorialManager>("Tutorial");
        // One Hint object fills all three tutorial fields.
        tut.swipeHandTut = tut.secondSwipeTut = tut.secondSwipe2Tut = Scene.Obj("Hint");
        GameObject start = EngineHost.CreatePrefab("Start");
        // The start circle carries this tag and a collider so a press on it can be detected.
        start.tag = "SwipepointStart";
        start.AddComponent<BoxCollider2D>();
        GameObject dot = EngineHost.CreatePrefab("Dot");
        dot.AddComponent<TrailRenderer>();
        GameObject go = Scene.Obj("DrawTrail");
        trail = go.AddComponent<DrawTrail>();
        trail.CircleSwipeStart = start;
        trail.CircleSwipeStop = EngineHost.CreatePrefab("Stop");
        trail.objectins = dot.transform;
        bar = Scene.Child<Image>(go.transform, "Bar");
        trail.LoadingBar = bar.transform;
        noswipe = Scene.Obj("NoSwipe", go.transform);
        noswipe.AddComponent<Image>();
        // Scene.Obj activates parented objects, so the no-swipe image is switched off here to
        // start hidden.
        noswipe.SetActive(false);
        trail.noswipeImage = noswipe.transform;
        trail.SwipeText = Scene.Child<Animator>(go.transform, "SwipeText").gameObject;
        go.SetActive(true);
        EngineHost.Frame();
    }

    void Press(float x, float y)
    {
        // The world point is turned into screen coordinates so the press lands on that spot.
        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(x, y, 0));
        Input.SetMouseButton(0, true);
    }

    GameObject Circle(string field)
    {
        return Scene.Get<GameObject>(trail, field);
    }

    [Fact]
    public void Stroke_OnStartCircle_DrawsPointsAndRunsDownTheBar()
    {
        Scene.Reset();
        Build();
        Assert.Equal(new Vector3(0, 0, -15), Circle("SwipeStart").transform.position);
        Press(0, 0);
        EngineHost.Run(0.5f);
        // Points arrive at 5 per 0.1 s, so 25 are drawn after 0.5 s.
        Assert.Equal(25, trail.Pointpostions.Count);
        Press(2, 1);
        EngineHost.Frame();
        Scene.Near(new Vector3(2, 1, 0), trail.Pointpostions[25]);
        Scene.Near(new Vector3(2, 1, 0), trail.grabbed.position);
        Assert.True(trail.grabbed.gameObject.activeSelf);
        // Half of the 1 s draw time from Scene.Game has run, so the bar is about half full.
        Assert.InRange(bar.fillAmount, 0.48f, 0.52f);
    }

    [Theory]
    [InlineData("miss")]
    [InlineData("other collider")]
    [InlineData("paused")]
    [InlineData("dead")]
    [InlineData("mech")]
    public void Stroke_OffCircleOrBlocked_DrawsNothingAndNextStrokeDraws(string kind)
    {
        Scene.Reset();
        Build();
        // The rock's collider sits at (3, 0) for the "other collider" press.
        Scene.Live<BoxCollider2D>("Rock").transform.position = new Vector3(3, 0, 0);
        GamePlayController.instance.IsGamePaused = kind == "paused";
        BirdScript.instance.isAlive = kind != "dead";
        MecSuitScript.instance.IsMecSuit = kind == "mech";
        // x 3 lands on the rock, -3 lands on nothing, and 0 lands on the start circle.
        Press(kind == "other collider" ? 3 : kind == "miss" ? -3 : 0, 0);
        EngineHost.Run(0.2f);
        Input.SetMouseButton(0, false);
        EngineHost.Frame();
        // A blocked stroke draws nothing and starts no cooldown.
        Assert.Empty(trail.Pointpostions);
        Assert.False(noswipe.activeSelf);
        Assert.False(trail.isCoolingdown);
        GamePlayController.instance.IsGamePaused = false;
        BirdScript.instance.isAlive = true;
        MecSuitScript.instance.IsMecSuit = false;
        Press(0, 0);
        EngineHost.Run(0.1f);
        // With the blocks lifted, a 0.1 s stroke draws 5 points.
        Assert.Equal(5, trail.Pointpostions.Count);
    }

    [Fact]
    public void DrawTime_RunningOut_CoolsDownThenBringsBackStartCircle()
    {
        Scene.Reset();
        Build();
        Press(0, 0);
        for (int i = 0; i < 60 && !noswipe.activeSelf; i++)
        {
            EngineHost.Frame();
        }
        int drawn = trail.Pointpostions.Count;
        Assert.InRange(Time.time, 1.01f, 1.07f);
        // When draw time runs out, the bar is empty, the stop circle shows and the start circle
        // hides.
        Assert.Equal(0f, bar.fillAmount);
        Assert.True(Circle("SwipeStop").activeSelf);
        Assert.False(Circle("SwipeStart").activeSelf);
        Input.SetMouseButton(0, false);
        EngineHost.Run(1f);
        Assert.Equal(drawn, trail.Pointpostions.Count);
        // One second into the 2 s wait, the bar is about half refilled and no points were added.
        Assert.InRange(bar.fillAmount, 0.45f, 0.55f);
        // A press during the cooldown draws nothing.
        Press(5, 5);
        EngineHost.Frame();
        Input.SetMouseButton(0, false);
        EngineHost.Run(1.04f);
        // About 3.1 s in, the cooldown is over, the bar is full and the start circle is back.
        Assert.False(noswipe.activeSelf);
        Assert.Equal(1f, bar.fillAmount);
        Assert.Equal(new Vector3(1, 0, -15), Circle("SwipeStart").transform.position);
        Press(1, 0);
        EngineHost.Run(0.1f);
        // The earlier points are kept, and the new 0.1 s stroke adds 5.
        Assert.Equal(drawn + 5, trail.Pointpostions.Count);
    }

    [Fact]
    public void PlayerBoosting_ClearsTrailAndBlocksDrawingUntilBoostEnds()
    {
        Scene.Reset();
        Build();
        Press(0, 0);
        EngineHost.Run(0.2f);
        // Boosting mid-stroke clears the points, clears the trail renderer once and hides the
        // drawn dot and both circles.
        trail.PlayerBoosting();
        EngineHost.Run(0.2f);
        Assert.Empty(trail.Pointpostions);
        Assert.Equal(1, trail.grabbed.GetComponent<TrailRenderer>().clearCount);
        Assert.False(trail.grabbed.gameObject.activeSelf);
        Assert.False(Circle("SwipeStart").activeSelf || Circle("SwipeStop").activeSelf);
        Assert.Equal(1f, bar.fillAmount);
        Input.SetMouseButton(0, false);
        EngineHost.Frame();
        // Releasing during the boost starts no cooldown.
        Assert.False(noswipe.activeSelf || Circle("SwipeStop").activeSelf);
        trail.PlayerFinishBoost(true);
        // Ending the boost puts the start circle at the player's position (3, 2), at z -15.
        Assert.Equal(new Vector3(3, 2, -15), Circle("SwipeStart").transform.position);
        Press(3, 2);
        EngineHost.Run(0.1f);
        Assert.Equal(5, trail.Pointpostions.Count);
    }
}
