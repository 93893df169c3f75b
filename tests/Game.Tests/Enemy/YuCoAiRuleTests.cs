/*
 * Checks the parts of the enemy AI one at a time. The field of view runs in a scene with boxes
 * placed around it, and the behaviour tree is driven by direct Run calls. Nav mesh path requests
 * go through two named calculators on one entity, and a stepped turn is ticked by hand. The view
 * and path tests start from EngineHost.Reset, so their scene holds only the objects they create.
 */
using System.Collections.Generic;
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using UnityEngine;
using Xunit;
using YusamCommon;

namespace Game.Tests.Enemy
{
    /// <summary>Rules that the enemy rests on: the view cone, the behaviour tree's aborter, path requests and stepped turns.</summary>
    public class YuCoAiRuleTests
    {
        static BoxCollider Box(string name, Vector3 position)
        {
            var box = new GameObject(name).AddComponent<BoxCollider>();
            box.transform.position = position;
            return box;
        }

        [Fact]
        public void FieldOfViewFindsOnlyCollidersInsideItsAngleAndRadius()
        {
            EngineHost.Reset();
            // The view sits at the origin facing +z. The results below show that a 90 degree
            // viewAngle admits 45 degrees on each side, and 5 is the reach.
            var view = new GameObject("View").AddComponent<YuCoFieldOfView>();
            view.viewAngle = 90f;
            view.viewRadiusFar = 5f;
            // Inside (1, 0, 3) is about 18 degrees off the axis and 3.16 away, so it is found.
            // OutsideAngle (4, 0, 3) is about 53 degrees off, OutsideRadius is 6 away, and Behind
            // is 180 degrees off.
            BoxCollider inside = Box("Inside", new Vector3(1f, 0f, 3f));
            Box("OutsideAngle", new Vector3(4f, 0f, 3f));
            Box("OutsideRadius", new Vector3(0f, 0f, 6f));
            Box("Behind", new Vector3(0f, 0f, -2f));
            // Targets are read only after frames have run, both here and after the turn, so the
            // list is expected to be refreshed by updates rather than by the read.
            EngineHost.Run(11);

            Assert.Equal(new List<Collider> { inside }, view.GetFarTargets());

            // Turned 180 degrees, the view faces -z. Behind now lies 2 units straight ahead, and
            // every other box falls outside the angle.
            view.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            EngineHost.Run(11);
            Assert.Equal("Behind", Assert.Single(view.GetFarTargets()).name);
        }

        [Fact]
        public void AborterStopsItsRunningChildAndFails()
        {
            var leaf = new Leaf();
            bool abort = false, aborted = false;
            // A selector holds one sequence, which passes a true condition on to the leaf. abort
            // is read by the aborter, and its last argument sets aborted.
            var tree = new YuCoBehaviourTreeNodeAborter(new YuCoBehaviourTreeNodeSelector(new IYuCoBehaviourTreeNode[]
            {
                new YuCoBehaviourTreeNodeSequence(new IYuCoBehaviourTreeNode[] { new YuCoBehaviourTreeNodeCondition(() => true), leaf })
            }), () => abort, () => aborted = true);

            // On the first run the leaf is entered and updated, and its Running passes up through
            // the sequence, selector and aborter.
            Assert.Equal(YuCoBehaviourTreeResultEnum.Running, tree.Run(0.02f));
            Assert.Equal("enter update ", leaf.Log);
            abort = true;
            // With abort set, the run fails and the leaf gets abort before exit.
            Assert.Equal(YuCoBehaviourTreeResultEnum.Failure, tree.Run(0.02f));
            Assert.Equal("enter update abort exit ", leaf.Log);
            Assert.True(aborted);

            abort = false;
            // With abort cleared, the next run enters the leaf afresh instead of resuming it.
            tree.Run(0.02f);
            Assert.Equal("enter update abort exit enter update ", leaf.Log);
        }

        [Fact]
        public void PathCalculatorsKeepTheirOwnPathsAndAFailedPathIsReported()
        {
            EngineHost.Reset();
            var walker = new GameObject("Walker").AddComponent<SceneEntity>();
            walker.AddTransform(walker.transform);
            new AtCoNavMeshInstaller().Install(walker);
            // Both calculators share one walker but have separate names. The chase request must
            // not replace the patrol path.
            var patrol = new AtCoNavMeshCalc(walker, "Patrol");
            var chase = new AtCoNavMeshCalc(walker, "Chase");

            patrol.RequestCalculatedPathToPoint(new Vector3(0f, 0f, 5f));
            chase.RequestCalculatedPathToPoint(new Vector3(5f, 0f, 0f));
            // The patrol path is just the target point, at index 0.
            Assert.Equal(new[] { new Vector3(0f, 0f, 5f) }, patrol.GetNavMeshPoints());
            Assert.Equal(0, patrol.GetNavMeshPathPointIndex().Value);

            // An unreachable target: the nav mesh finds no path and raises no event.
            int requests = 0;
            // From here each request reaches this counting action. Two requests for the same
            // unreachable point count 2, so a failed request is passed on again rather than
            // skipped.
            walker.SetNavMeshCalculatePathAction(new BaseAction<string, Vector3>((_, _) => requests++));
            patrol.RequestCalculatedPathToPoint(new Vector3(50f, 0f, 0f));
            Assert.True(patrol.IsLastRequestFail());
            patrol.RequestCalculatedPathToPoint(new Vector3(50f, 0f, 0f));
            Assert.Equal(2, requests);
        }

        [Fact]
        public void ASteppedTurnEndsOnItsAngle()
        {
            var turn = new AtCoRotateStepAngle();
            Transform body = new GameObject("Body").transform;
            turn.Reset(90f, 100f);
            // Twelve ticks of 0.1 make 1.2 in total, and TransformStep after each Tick turns the
            // body. The final yaw must be 90 to two decimal places, so the last step cannot
            // overshoot.
            for (int i = 0; i < 12; i++)
            {
                turn.Tick(0.1f);
                turn.TransformStep(body);
            }

            Assert.True(turn.IsFinish());
            Assert.Equal(90f, body.rotation.eulerAngles.y, 2);
        }

        /// <summary>A leaf that keeps running and logs its lifetime calls.</summary>
        class Leaf : YuCoBehaviourTreeNodeAbstract
        {
            public string Log = "";

            protected override void OnEnter() => Log += "enter ";

            protected override YuCoBehaviourTreeResultEnum OnUpdate(float deltaTime)
            {
                Log += "update ";
                // Always Running, so the leaf never ends by itself; only the aborter stops it.
                return YuCoBehaviourTreeResultEnum.Running;
            }

            protected override void OnExit() => Log += "exit ";

            protected override void OnAbort() => Log += "abort ";
        }
    }
}
