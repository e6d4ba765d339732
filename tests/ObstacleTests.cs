/*
 * Tests for moving, animated and laser obstacle pieces. Each obstacle is a manager object with
 * piece triggers below it. A piece arms when countTime is set and acts once moveTimeStamp has
 * passed. A PipeDestroyer contact resets a piece, and on the piece marked isLastPipe it also
 * removes the whole obstacle by the next frame. Unity's overloaded == reports a destroyed object
 * as null, which is how the tests check removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ObstacleTests
{
    /// <summary>
    /// Creates two pipes at local (2, 0, 0), each with a trigger child. The manager moves them 4
    /// units at speed 5, and the second pipe is the last one.
    /// </summary>
    static ObstacleMoveTrigger[] Pipes(out ObstacleMoveManager m)
    {
        m = Scene.Obj("Obstacle").AddComponent<ObstacleMoveManager>();
        m.moveXDistance = 4;
        m.moveSpeed = 5;
        var t = new ObstacleMoveTrigger[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject pipe = Scene.Obj("Pipe", m.transform);
            pipe.transform.localPosition = new Vector3(2, 0, 0);
            t[i] = Scene.Child<ObstacleMoveTrigger>(pipe.transform, "Trigger");
        }
        t[1].isLastPipe = true;
        return t;
    }

    /// <summary>
    /// Records the pipe's local position over 150 frames so the sweep's extremes can be measured.
    /// </summary>
    static List<Vector3> Track(Transform pipe)
    {
        var seen = new List<Vector3>();
        for (int i = 0; i < 150; i++)
        {
            EngineHost.Frame();
            seen.Add(pipe.localPosition);
        }
        return seen;
    }

    [Fact]
    public void MovingPipe_ArmedAtTimestamp_SweepsThenResetsAndLastPieceRemovesObstacle()
    {
        Scene.Reset();
        ObstacleMoveTrigger[] t = Pipes(out ObstacleMoveManager m);
        Transform pipe = t[0].transform.parent;
        m.gameObject.SetActive(true);
        t[0].countTime = true;
        t[0].moveTimeStamp = 0.5f;
        EngineHost.Run(0.46f);
        Assert.Equal(new Vector3(2, 0, 0), pipe.localPosition);
        List<float> xs = Track(pipe).Select(p => p.x).ToList();
        Assert.InRange(xs.Min(), 2f, 2.06f);
        Assert.InRange(xs.Max(), 5.94f, 6f);
        Scene.Contact(t[0], "Player");
        float x = pipe.localPosition.x;
        EngineHost.Run(0.2f);
        Assert.Equal(x, pipe.localPosition.x);
        Scene.Contact(t[0], "PipeDestroyer");
        Assert.Equal(new Vector3(2, 0, 0), pipe.localPosition);
        EngineHost.Frame();
        Assert.True(m != null);
        Scene.Contact(t[1], "PipeDestroyer");
        EngineHost.Frame();
        Assert.True(m == null);
    }

    [Theory]
    [InlineData(3f, 2.5f)]
    [InlineData(-5f, -1f)]
    [InlineData(0.5f, 1.5f)]
    public void MovingPipe_WithY_SwingsToCurYPlusRandomClampedToPipeRange(float random, float end)
    {
        Scene.Reset();
        ObstacleMoveTrigger a = Pipes(out ObstacleMoveManager m)[0];
        m.isMoveY = true;
        m.minMoveYDistance = m.maxMoveYDistance = random;
        m.pipeMin = -1;
        m.pipeMax = 2.5f;
        a.curYPos = 1;
        a.countTime = true;
        m.gameObject.SetActive(true);
        List<float> ys = Track(a.transform.parent).Select(p => p.y).ToList();
        // A target above the start of 1 is checked against the highest y reached, otherwise
        // against the lowest. The bound below allows for the pipe beginning at y 0.
        Assert.InRange(end > 1 ? ys.Max() : ys.Min(), end - 0.05f, end + 0.05f);
        Assert.All(ys, y => Assert.InRange(y, Math.Min(end, 0), Math.Max(end, 1)));
    }

    /// <summary>
    /// Sets isLastPipe and one field per part name through Scene.Set. Null names are skipped, so a
    /// single-part piece passes null as its second name. Every part gets an Animator, and a
    /// path-choosing piece also gets an Up diamond at (0, 1, 0) and a Down diamond.
    /// </summary>
    static MonoBehaviour Piece(GameObject obstacle, Type type, bool last, List<GameObject> parts, string[] names)
    {
        GameObject go = Scene.Obj("Piece", obstacle.transform);
        var t = (MonoBehaviour)go.AddComponent(type);
        Scene.Set(t, "isLastPipe", last);
        foreach (string n in names.Where(n => n != null))
        {
            GameObject p = Scene.Obj(n, go.transform);
            p.AddComponent<Animator>();
            parts.Add(p);
            Scene.Set(t, n, p);
        }
        if (t is SpikeChoosePathTrigger c)
        {
            c.UpDiamond = Scene.Obj("Up", go.transform);
            c.UpDiamond.transform.localPosition = new Vector3(0, 1, 0);
            c.DownDiamond = Scene.Obj("Down", go.transform);
        }
        return t;
    }

    [Theory]
    [InlineData(typeof(SpikeObstacleTrigger), typeof(SpikeObstacleManager), "spikeTop", "spikeBottom")]
    [InlineData(typeof(SpikeChoosePathTrigger), typeof(SpikeChoosePathManager), "middlePart", null)]
    [InlineData(typeof(SwingBladeTrigger), typeof(SwingBladeManager), "Blade", null)]
    public void AnimatedPiece_ShowsOnceArmedHidesAtPipeDestroyerAndLastRemovesObstacle(Type trigger, Type manager, string part, string part2)
    {
        Scene.Reset();
        GameObject obstacle = Scene.Obj("Obstacle");
        obstacle.AddComponent(manager);
        var parts = new List<GameObject>();
        MonoBehaviour a = Piece(obstacle, trigger, false, parts, new[] { part, part2 });
        // The last piece's parts go into a separate list, so the visibility asserts cover only the
        // first piece.
        MonoBehaviour last = Piece(obstacle, trigger, true, new List<GameObject>(), new[] { part, part2 });
        obstacle.SetActive(true);
        Scene.Set(a, "countTime", true);
        Scene.Set(a, "moveTimeStamp", 0.5f);
        EngineHost.Run(0.46f);
        Assert.All(parts, p => Assert.False(p.activeSelf || p.GetComponent<Animator>().enabled));
        var path = a as SpikeChoosePathTrigger;
        path?.UpDiamond.transform.localPosition = new Vector3(5, 5, 0);
        EngineHost.Run(0.1f);
        Assert.Single(parts, p => p.activeSelf);
        Assert.All(parts, p => Assert.Equal(p.activeSelf, p.GetComponent<Animator>().enabled));
        Assert.True(path == null || path.UpDiamond.transform.localPosition == new Vector3(0, 1, 0));
        Scene.Contact(a, "PipeDestroyer");
        Assert.All(parts, p => Assert.False(p.activeSelf || p.GetComponent<Animator>().enabled));
        EngineHost.Frame();
        Assert.True(obstacle != null);
        Scene.Contact(last, "PipeDestroyer");
        EngineHost.Frame();
        Assert.True(obstacle == null);
    }

    [Fact]
    public void LaserPieces_PlayerPassHandsBeamOnAndLastPieceRemovesObstacle()
    {
        Scene.Reset();
        GameObject obstacle = Scene.Obj("Obstacle");
        obstacle.AddComponent<LaserObstacleManager>();
        LaserController[] box = new LaserController[2];
        LaserObstacleTrigger[] piece = new LaserObstacleTrigger[2];
        for (int i = 0; i < 2; i++)
        {
            box[i] = Scene.Child<LaserController>(obstacle.transform, "Box");
            box[i].laserBeam = Scene.Obj("Beam", box[i].transform);
            piece[i] = Scene.Child<LaserObstacleTrigger>(box[i].transform, "Trigger");
            piece[i].curLaserBox = box[i].gameObject;
        }
        piece[0].nextLaserBox = box[1].gameObject;
        piece[1].isLastPipe = true;
        box[1].laserBeam.SetActive(false);
        obstacle.SetActive(true);
        EngineHost.Frame();
        Scene.Contact(piece[0], "Player");
        Assert.False(box[0].laserBeam.activeSelf);
        Assert.True(box[1].laserBeam.activeSelf);
        Scene.Contact(piece[1], "Player");
        Assert.False(box[1].laserBeam.activeSelf);
        var beams = new HashSet<bool>();
        for (int i = 0; i < 20; i++)
        {
            Scene.Contact(piece[0], "PipeDestroyer");
            beams.Add(box[0].laserBeam.activeSelf);
        }
        Assert.Equal(2, beams.Count);
        EngineHost.Frame();
        Assert.True(obstacle != null);
        Scene.Contact(piece[1], "PipeDestroyer");
        EngineHost.Frame();
        Assert.True(obstacle == null);
    }
}
