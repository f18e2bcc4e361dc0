/*
 * Drives GameManager_Move over a small scene that the constructor builds. The scene has five way
 * points under Scene/WayPos, a table with a 2D collider at (1,1), and a role at (-0.5, 0) with a
 * SkeletonAnimation under Visible/Model. Each test asks for a walk and plays 0.02 s frames through
 * WalkUntil. It then checks the trail and when, and how often, the arrival callback ran. Corners
 * reduces a trail to the even-grid way points passed, so a route can be compared without its
 * in-between frames.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Spine.Unity;
using UnityEngine;
using Xunit;

// Walks roles along a small grid of way points, as the snack bar walks its waiters and customers.
public class MoveTests : IDisposable
{
    readonly GameObject world = new GameObject("World");
    readonly GameManager_Move move;
    readonly Probe_Helper_Scene scene;
    readonly Probe_Helper_Role role;

    public MoveTests()
    {
        move = world.AddComponent<GameManager_Move>();

        // Way points (0,0) (0,2) (2,0) (2,2), and (3,3) in line with none; a table at (1,1) stands
        // between opposite corners.
        GameObject sceneObj = Child(world, "Scene", Vector3.zero);
        GameObject wayPos = Child(sceneObj, "WayPos", Vector3.zero);
        foreach (Vector3 p in new[] { new Vector3(0, 0, 0), new Vector3(0, 2, 0), new Vector3(2, 0, 0), new Vector3(2, 2, 0), new Vector3(3, 3, 0) })
        {
            Child(wayPos, "p", p);
        }
        scene = sceneObj.AddComponent<Probe_Helper_Scene>();
        GameObject table = Child(sceneObj, "Table", new Vector3(1, 1, 0));
        table.AddComponent<Probe_Helper_Table>();
        table.AddComponent<BoxCollider2D>();

        GameObject roleObj = Child(world, "Role", new Vector3(-0.5f, 0, 0));
        Child(Child(roleObj, "Visible", Vector3.zero), "Model", Vector3.zero).AddComponent<SkeletonAnimation>();
        role = roleObj.AddComponent<Probe_Helper_Role>();
    }

    public void Dispose()
    {
        UnityEngine.Object.Destroy(world);
    }

    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    // Plays frames until the callback has run, recording where the role stands after each.
    List<Vector2> WalkUntil(Func<bool> arrived)
    {
        List<Vector2> trail = new List<Vector2>();
        // The cap of 1000 frames, 20 s of game time, makes a walk that never arrives fail the
        // assertion instead of looping for ever.
        for (int i = 0; i < 1000 && !arrived(); i++)
        {
            Host.Step(0.02f);
            trail.Add(role.transform.position);
        }
        Assert.True(arrived());
        return trail;
    }

    static List<Vector2> Corners(List<Vector2> trail)
    {
        List<Vector2> corners = new List<Vector2>();
        foreach (Vector2 p in trail)
        {
            // A point counts when both coordinates are multiples of 2 within 1e-4. That picks
            // (0,0), (0,2), (2,0) and (2,2), but not (3,3), the start or an aim. A point held over
            // several frames is kept once.
            bool onGrid = Math.Abs(p.x % 2) < 1e-4 && Math.Abs(p.y % 2) < 1e-4;
            if (onGrid && (corners.Count == 0 || corners[corners.Count - 1] != p))
            {
                corners.Add(p);
            }
        }
        return corners;
    }

    [Fact]
    public void BlockedWalkGoesThroughWayPointsAlongYThenX()
    {
        int calls = 0;
        Vector2 whereCalled = default;
        // The straight line from (-0.5, 0) to (2.5, 2) passes through the table at (1,1), so the
        // route runs up from (0,0) to (0,2) and then across to (2,2).
        Vector2 aim = new Vector2(2.5f, 2);
        move.AddWayFinding(scene, role, aim, () => { calls++; whereCalled = role.transform.position; });

        List<Vector2> trail = WalkUntil(() => calls > 0);

        Assert.Equal(new List<Vector2> { new Vector2(0, 0), new Vector2(0, 2), new Vector2(2, 2) }, Corners(trail));
        // The callback runs with the role exactly on the aim, which lies off the grid.
        Assert.True(whereCalled == aim);
        // Ten more frames show the callback runs once on arrival and not again on each later
        // frame.
        for (int i = 0; i < 10; i++)
        {
            Host.Step(0.02f);
        }
        Assert.Equal(1, calls);
    }

    [Fact]
    public void WalkToAWayPointInLineWithNoneGoesAsFarAlongTheGridAsItCan()
    {
        bool arrived = false;
        Vector2 aim = new Vector2(3, 3.2f);
        // Finding the path ran for ever once no way point lay further towards the end.
        Task<WayFinding> adding = Task.Run(() => move.AddWayFinding(scene, role, aim, () => arrived = true));
        Assert.True(adding.Wait(5000));

        List<Vector2> trail = WalkUntil(() => arrived);

        Assert.Equal(new List<Vector2> { new Vector2(0, 0), new Vector2(0, 2), new Vector2(2, 2) }, Corners(trail));
        // From (2,2) the walk reaches (3,3) and then ends on (3, 3.2).
        Assert.Contains(trail, p => p == new Vector2(3, 3));
        Assert.True(trail[trail.Count - 1] == aim);
    }

    [Fact]
    public void DirectWalkGoesStraightAndOutOfQueueStartsAtTheQueue()
    {
        bool arrived = false;
        Vector2 aim = new Vector2(-0.5f, 1.5f);
        // The aim lies straight above the start with nothing in between, so x stays -0.5 to four
        // decimals on every frame.
        move.AddWayFinding(scene, role, aim, () => arrived = true);
        foreach (Vector2 p in WalkUntil(() => arrived))
        {
            Assert.Equal(-0.5f, p.x, 4);
        }

        arrived = false;
        Vector2 queue = new Vector2(-0.5f, 0);
        // The role now stands at (-0.5, 1.5). The trail must first reach the queue point (-0.5, 0)
        // and then end on (0.5, 0).
        move.AddWayFindingOutQueue(scene, role, queue, new Vector2(0.5f, 0), () => arrived = true);
        List<Vector2> trail = WalkUntil(() => arrived);
        Assert.Contains(trail, p => p == queue);
        Assert.True(trail[trail.Count - 1] == new Vector2(0.5f, 0));
    }

    [Fact]
    public void WalkerOnItsWayIsRefusedUnlessResetAndStopsWhenRemoved()
    {
        bool firstArrived = false, secondArrived = false;
        Assert.NotNull(move.AddWayFinding(scene, role, new Vector2(-0.5f, 1), () => firstArrived = true));
        Host.Step(0.02f);

        // A second request for a walker already on its way answers null. Passing true as the last
        // argument replaces the walk instead, and the first callback never runs.
        Assert.Null(move.AddWayFinding(scene, role, new Vector2(-1, 0)));
        Assert.NotNull(move.AddWayFinding(scene, role, new Vector2(-1.5f, 0), () => secondArrived = true, true));
        WalkUntil(() => secondArrived);
        Assert.False(firstArrived);
        Assert.True((Vector2)role.transform.position == new Vector2(-1.5f, 0));

        move.AddWayFinding(scene, role, new Vector2(-1.5f, 1), () => firstArrived = true);
        Host.Step(0.02f);
        // Removing the walk leaves the role where it stands, and its callback never runs; the two
        // frames after it show the role does not move.
        move.RemoveWayFinding(role);
        Vector3 stopped = role.transform.position;
        Host.Step(0.02f);
        Host.Step(0.02f);
        Assert.True(role.transform.position == stopped);
        Assert.False(firstArrived);
    }
}
