/*
 * Tests for the zombie horde, the caged and free survivors and the dead survivor, each run in a
 * fresh scene from Scene.Reset and advanced with EngineHost.Run or Frame. The Horde builder
 * registers three sound clips, wires up the bones prefab, the spawn point and the cage, and then
 * activates the horde. The tests drive contacts by tag and check the horde's speed and position,
 * the bones it spawns, the sounds playing and what is visible.
 */
using UnityEngine;
using Xunit;

public class HordeAndSurvivorTests
{
    /// <summary>
    /// Builds a horde with a 2 to 4 speed range and a preset hordeSpeed of 7. The object is
    /// activated only after every reference it uses has been assigned.
    /// </summary>
    static ZombieHorde Horde(bool cutscene = false)
    {
        Scene.Game();
        // The asserts index GameAudioManager.sounds as 0, 1 and 2, which lines up with this order
        // of clips.
        foreach (string clip in new[] { "ZombieHorde", "EarthRumble", "ZombieBurp" })
        {
            Scene.Sound(clip);
        }
        GameObject go = Scene.Obj("Horde", null, "ZombieHorde");
        ZombieHorde h = go.AddComponent<ZombieHorde>();
        h.minHordeSpeed = 2;
        h.maxHordeSpeed = 4;
        // Seven lies outside the 2 to 4 range. In a normal run the range assert can only pass if a
        // new speed is drawn, while a cutscene run must keep the 7.
        h.hordeSpeed = 7;
        h.isCutscene = cutscene;
        h.birdBones = EngineHost.CreatePrefab("Bones");
        // The tag lets the tests count spawned bones with FindGameObjectsWithTag.
        h.birdBones.tag = "Bones";
        h.birdBones.AddComponent<Rigidbody2D>();
        h.birdBones.AddComponent<BirdBones>();
        h.bonesSpwanpoint = Scene.Obj("BonesPoint", go.transform);
        // The spawn point is offset from the horde so that the bones assert measures from the
        // point itself, not from the horde origin.
        h.bonesSpwanpoint.transform.localPosition = new Vector3(1, 2, 0);
        h.playerSurvivorCage = Scene.Obj("Cage", go.transform);
        h.playerSurvivorCage.AddComponent<Animator>();
        h.cageItself = Scene.Obj("Bars", h.playerSurvivorCage.transform);
        h.cageItself.AddComponent<PlayerSurviorRescueScript>();
        go.SetActive(true);
        return h;
    }

    /// <summary>
    /// After one second at speed v, the x position must equal v to 3 decimals; for example, a speed
    /// of 3.2 gives x 3.2. A normal run expects a speed drawn in 2 to 4, the first two sounds
    /// playing and the cage hidden. A cutscene run keeps 7, shows the cage and does not play both
    /// loops.
    /// </summary>
    [Theory]
    [InlineData(false, 2f, 4f)]
    [InlineData(true, 7f, 7f)]
    public void Horde_MovesAtSpeedDrawnWithinRange(bool cutscene, float min, float max)
    {
        Scene.Reset();
        ZombieHorde h = Horde(cutscene);
        EngineHost.Run(1f);
        Assert.InRange(h.hordeSpeed, min, max);
        Assert.Equal(h.hordeSpeed, h.transform.position.x, 3);
        Assert.Equal(cutscene, h.playerSurvivorCage.activeSelf);
        Assert.Equal(!cutscene, GameAudioManager.instance.sounds[0].isPlaying && GameAudioManager.instance.sounds[1].isPlaying);
    }

    [Fact]
    public void Horde_FirstPlayerOrSurvivorHitOnly_ThrowsBonesUpRight()
    {
        Scene.Reset();
        ZombieHorde h = Horde();
        EngineHost.Frame();
        Scene.Contact(h, "Ground", true);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bones"));
        // The spawn point's world position is read before the hits, so the offsets below are
        // measured from where the bones started.
        Vector3 at = h.bonesSpwanpoint.transform.position;
        Scene.Contact(h, "Survivor", true);
        Scene.Contact(h, "Player", true);
        EngineHost.Run(0.1f);
        GameObject[] bones = GameObject.FindGameObjectsWithTag("Bones");
        Assert.Single(bones);
        Assert.InRange(bones[0].transform.position.x - at.x, 0.1f - 1e-4f, 0.3f);
        Assert.InRange(bones[0].transform.position.y - at.y, 0.1f - 1e-4f, 0.3f);
        Assert.True(GameAudioManager.instance.sounds[2].isPlaying);
        EngineHost.Run(4f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bones"));
    }

    [Fact]
    public void SurvivorCage_ShowsStillCageRebuildsBarsAndSlowsHorde()
    {
        Scene.Reset();
        ZombieHorde h = Horde();
        GameObject bar = Scene.Obj("Bar", h.cageItself.transform);
        bar.SetActive(false);
        EngineHost.Frame();
        h.EnablePlayerSurvivorCage();
        Assert.True(h.playerSurvivorCage.activeSelf);
        Assert.False(h.playerSurvivorCage.GetComponent<Animator>().enabled);
        Assert.True(bar.activeSelf);
        float x = h.transform.position.x;
        EngineHost.Run(1f);
        Assert.Equal(2f, h.transform.position.x - x, 3);
    }

    [Fact]
    public void Survivor_FollowsPlayerOnlyWithinFourUnitsAndHidesOnContact()
    {
        Scene.Reset();
        BoxCollider2D player = Scene.Live<BoxCollider2D>("Player", "Player");
        // The player starts 4.1 units left of the survivor, so the survivor must not move. After
        // the move to (6, 2), the straight-line gap is about 4.47 but the x gap is exactly 4, and
        // the survivor follows. The reach therefore depends on x alone and includes 4 itself.
        player.transform.position = new Vector3(5.9f, 0, 0);
        SurvivorScript s = Scene.Live<SurvivorScript>("Survivor", "Survivor");
        s.transform.position = new Vector3(10, 0, 0);
        s.StartMove();
        EngineHost.Run(0.5f);
        Assert.Equal(new Vector3(10, 0, 0), s.transform.position);
        player.transform.position = new Vector3(6, 2, 0);
        EngineHost.Run(1f);
        // After one second of following, the survivor must be within 0.05 of the player.
        Scene.Near(player.transform.position, s.transform.position, 0.05f);
        // Sending the trigger message directly stands in for the player's collider touching the
        // survivor, which must hide it.
        s.SendMessage("OnTriggerEnter2D", player);
        Assert.False(s.gameObject.activeSelf);
    }

    [Fact]
    public void DeadSurvivor_HidesOnlyOnGround()
    {
        Scene.Reset();
        DeadSurvivorScript dead = Scene.Live<DeadSurvivorScript>("Dead");
        EngineHost.Frame();
        Scene.Contact(dead, "Player");
        Assert.True(dead.gameObject.activeSelf);
        Scene.Contact(dead, "Ground");
        Assert.False(dead.gameObject.activeSelf);
    }
}
