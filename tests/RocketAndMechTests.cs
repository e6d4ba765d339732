/*
 * Tests for the rocket with its warning alert, the Mec suit missile and the blast pieces. World
 * builds a game whose LevelGameManager already reports a spawned rocket, plus a camera at z -10
 * and a player at x -5. MakeRocket puts an alert at AlertX and a rocket far to the right at x 45.
 * Missile builds a missile with a Rigidbody2D and a given target. Tests advance EngineHost frames,
 * then check positions, which sounds play and whether the spawner flag was cleared.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RocketAndMechTests
{
    /// <summary>
    /// 5f makes the arithmetic float: 5 × 1920 / 1080 ≈ 8.889, minus 1 gives about 7.889. With an
    /// int 5 the division would truncate to 8, giving 7.
    /// </summary>
    const float AlertX = 5f * 1920 / 1080 - 1;

    static BirdScript World(float playerY)
    {
        Scene.Game();
        // The flag starts true so the hit tests can see which contacts clear it.
        Scene.Live<LevelGameManager>("Level").isRocketSpawned = true;
        Scene.Live<Camera>("Camera", "MainCamera").transform.position = new Vector3(0, 0, -10);
        BirdScript bird = Scene.Live<BirdScript>("Player", "Player");
        bird.transform.position = new Vector3(-5, playerY, 0);
        return bird;
    }

    static Rocket MakeRocket(int type, float speed)
    {
        GameObject alert = Scene.Obj("Alert");
        alert.AddComponent<SpriteRenderer>();
        alert.AddComponent<AudioSource>().pitch = 0.5f;
        Scene.Obj("Alertback", alert.transform);
        alert.transform.position = new Vector3(AlertX, 0, 0);
        alert.SetActive(true);
        GameObject go = Scene.Obj("Rocket", null, "Rocket");
        go.AddComponent<BoxCollider2D>();
        Rocket r = go.AddComponent<Rocket>();
        r.RocketAlert = alert;
        r.RocketSound = go.AddComponent<AudioSource>();
        r.RocketExplosion = EngineHost.CreatePrefab("Explosion");
        r.RocketType = type;
        r.rocketSpeed = speed;
        go.transform.position = new Vector3(45, 0, 0);
        go.SetActive(true);
        return r;
    }

    static MecSuitMissile Missile(GameObject target)
    {
        GameObject go = Scene.Obj("Missile");
        go.AddComponent<Rigidbody2D>();
        MecSuitMissile m = go.AddComponent<MecSuitMissile>();
        m.target = target;
        go.SetActive(true);
        return m;
    }

    [Theory]
    [InlineData(1, 1.7f, 2f)]
    [InlineData(2, 0.7f, 1f)]
    public void Rocket_ClosingOnAlert_RaisesAlertStagesThenDropsAlert(int type, float min, float max)
    {
        Scene.Reset();
        World(0);
        Rocket r = MakeRocket(type, -5);
        TestRocket test = Scene.Live<TestRocket>("TestRocket");
        test.rocketSpeed = 5;
        GameObject alert = r.RocketAlert;
        AudioSource siren = alert.GetComponent<AudioSource>();
        var stages = new List<(float pitch, float distance)>();
        bool blinked = false;
        // This runs until the alert object is destroyed or 20 s pass. Unity's overloaded == makes
        // a destroyed object compare equal to null.
        while (alert != null && Time.time < 20)
        {
            EngineHost.Frame();
            // A stage is recorded whenever the pitch differs from the last recorded one, starting
            // from 0.5, together with the rocket's x distance beyond the alert.
            if (siren.pitch != (stages.Count == 0 ? 0.5f : stages.Last().pitch))
            {
                stages.Add((siren.pitch, r.transform.position.x - AlertX));
            }
            blinked |= alert != null && !alert.GetComponent<SpriteRenderer>().enabled;
        }
        Assert.Equal(new[] { 1f, 1.5f, 2f }, stages.Select(s => s.pitch));
        for (int i = 0; i < 3; i++)
        {
            // Stage i must start within 0.15 below 30 − 10i. For i = 1, for example, the distance
            // must fall between 19.85 and 20.
            Assert.InRange(stages[i].distance, 29.85f - 10 * i, 30f - 10 * i);
        }
        // When the alert disappears, the rocket must be 1.7–2 units past it for type 1, or 0.7–1
        // units for type 2.
        Assert.InRange(r.transform.position.x - AlertX, min, max);
        Assert.True(blinked);
        Assert.False(siren.isPlaying);
        Assert.True(r.RocketSound.isPlaying);
        // The TestRocket moves at its speed of 5 from x 0, so its x equals 5 × elapsed time.
        Assert.Equal(5 * Time.time, test.transform.position.x, 3);
    }

    [Theory]
    [InlineData(true, 3f)]
    [InlineData(false, 0f)]
    public void Rocket_EasesOntoLivingPlayersHeightWithAlertAtScreenEdge(bool alive, float y)
    {
        Scene.Reset();
        World(3).isAlive = alive;
        Rocket r = MakeRocket(1, -5);
        EngineHost.Run(0.1f);
        // After 0.1 s a living player at y 3 should have drawn the rocket to between 0.09 and
        // 0.45. For a dead player the range collapses to 0, so the rocket must not move
        // vertically.
        Assert.InRange(r.transform.position.y, y * 0.03f, y * 0.15f);
        EngineHost.Run(2f);
        Assert.Equal(y, r.transform.position.y, 4);
        // After the further 2 s the alert sits at the rocket's height, at AlertX.
        Scene.Near(new Vector3(AlertX, y, 0), r.RocketAlert.transform.position);
    }

    [Fact]
    public void Rocket_HittingPlayer_ExplodesAndFreesTheSpawner()
    {
        Scene.Reset();
        BirdScript bird = World(0);
        // The sound is registered by clip name so the explosion's playback can be checked.
        AudioSource boom = Scene.Sound("RocketExplosion");
        Rocket r = MakeRocket(1, -5);
        EngineHost.Frame();
        Scene.Contact(r, "Ground", true);
        EngineHost.Frame();
        Assert.True(r != null && LevelGameManager.instance.isRocketSpawned);
        r.SendMessage("OnCollisionEnter2D", new Collision2D(bird.gameObject.AddComponent<BoxCollider2D>()));
        // The position is captured before the frame in which the rocket is destroyed, so the
        // explosion's location can be compared against it.
        Vector3 at = r.transform.position;
        EngineHost.Frame();
        Assert.True(r == null);
        Assert.False(LevelGameManager.instance.isRocketSpawned);
        Assert.True(boom.isPlaying);
        Scene.Near(at, GameObject.Find("Explosion").transform.position);
        // The explosion object must be gone within one second.
        EngineHost.Run(1f);
        Assert.Null(GameObject.Find("Explosion"));
    }

    [Fact]
    public void Missile_LaunchesAtStartRotThenHomesOntoTargetUntilDestroyTime()
    {
        Scene.Reset();
        GameObject target = Scene.Obj("Target");
        target.transform.position = new Vector3(10, 0, 0);
        target.SetActive(true);
        MecSuitMissile m = Missile(target);
        EngineHost.Frame();
        Assert.Equal(60f, m.transform.eulerAngles.z, 3);
        // A start rotation of 60° gives a velocity of (cos 60°, sin 60°) = (0.5, 0.866), which has
        // unit length.
        Scene.Near(new Vector3(0.5f, 0.866f, 0), m.GetComponent<Rigidbody2D>().velocity);
        float closest = 99;
        while (Time.time < 3.02f)
        {
            EngineHost.Frame();
            closest = Mathf.Min(closest, Vector3.Distance(m.transform.position, target.transform.position));
        }
        // Sampling until 3.02 s, the missile must pass within 0.3 of the target at (10, 0).
        Assert.InRange(closest, 0f, 0.3f);
        Assert.True(m.gameObject.activeSelf);
        // The missile is still active at 3.02 s. One frame later it is inactive and its rotation
        // is back to zero.
        EngineHost.Frame();
        Assert.False(m.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, m.transform.eulerAngles);
    }

    [Theory]
    [InlineData("Rocket", true, false)]
    [InlineData("ZombieHorde", true, false)]
    [InlineData("Ground", false, false)]
    [InlineData("Survivor", false, true)]
    public void Missile_Hit_DestroysRocketsAndHordesAndEndsFlight(string tag, bool otherGone, bool flying)
    {
        Scene.Reset();
        World(0);
        MecSuitMissile m = Missile(null);
        // Only the Rocket case uses a full rocket. The other tags get a bare collider carrying
        // that tag.
        Component other = tag == "Rocket" ? MakeRocket(1, -5) : Scene.Live<BoxCollider2D>(tag, tag);
        EngineHost.Run(0.1f);
        m.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
        EngineHost.Frame();
        // Rockets and hordes are destroyed and end the flight. Ground ends the flight without
        // being destroyed. Survivor is neither destroyed nor stops the missile.
        Assert.Equal(otherGone, other == null);
        Assert.Equal(flying, m.gameObject.activeSelf);
        // Only a rocket hit clears the spawner flag.
        Assert.Equal(tag != "Rocket", LevelGameManager.instance.isRocketSpawned);
    }

    [Fact]
    public void Blast_PiecesFlyUpRightAndSpin()
    {
        Scene.Reset();
        GameObject go = Scene.Obj("Blast");
        MecSuitBlast blast = go.AddComponent<MecSuitBlast>();
        blast.minForce = 10;
        blast.maxForce = 20;
        Rigidbody2D[] p = new[] { "P1", "P2", "P3" }.Select(n => Scene.Child<Rigidbody2D>(go.transform, n)).ToArray();
        blast.P1 = p[0].gameObject;
        blast.P2 = p[1].gameObject;
        blast.P3 = p[2].gameObject;
        go.SetActive(true);
        EngineHost.Run(0.1f);
        foreach (Rigidbody2D piece in p)
        {
            // After 0.1 s every piece must have moved above 0.09 on both axes, that is, up and to
            // the right.
            Assert.True(piece.transform.position.x > 0.09f && piece.transform.position.y > 0.09f);
        }
        // In Unity 2D a negative angular velocity is clockwise, so P1 spins clockwise and P2 and
        // P3 spin counterclockwise.
        Assert.True(p[0].angularVelocity < 0 && p[1].angularVelocity > 0 && p[2].angularVelocity > 0);
    }
}
