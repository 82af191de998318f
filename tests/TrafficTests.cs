/*
 * Drives the traffic manager in both spawn modes, static waypoints and a generated path, by moving
 * its target and stepping the frame loop. The tests check that cars appear at spawn points, drive
 * toward the next node and go back to the object pool once the target is far away. The random seed
 * is fixed so the spawns repeat from run to run.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace VELVADOR
{
    /// <summary>
    /// Road traffic in both spawn modes, and the pool behind it, through the frame loop.
    /// </summary>
    public class TrafficTests
    {
        /// <summary>
        /// Moving the target here is what sends the active car in these tests back to the pool.
        /// </summary>
        private static readonly Vector3 farAway = new Vector3(0, 0, -1000);

        public TrafficTests()
        {
            EngineLoop.Reset();
            UnityEngine.Random.seed = 3;
        }

        [Fact]
        public void WithStaticWaypointsACarSpawnsDrivesAndIsPooled()
        {
            var manager = TrafficScene.Create(true);
            Program.Run(2);
            var entry = manager.SpawnEntries.First(e => e != null);
            // With static waypoints an entry's index lines up with the general path's nodes, so
            // the car heads for the node one past that index.
            var nextNode = manager.GeneralPath.GetNodePos(Array.IndexOf(manager.SpawnEntries, entry) + 1);

            AssertCarSpawnsDrivesAndIsPooled(manager, entry.SpawnPoint.position, nextNode);
        }

        [Fact]
        public void WithAGeneratedPathACarSpawnsDrivesAndIsPooled()
        {
            var manager = TrafficScene.Create(false);
            EngineLoop.Step(Program.FrameTime);
            var entry = manager.SpawnEntries[0];

            AssertCarSpawnsDrivesAndIsPooled(manager, entry.SpawnPoint.position, entry.Path.GetNodePos(1));
        }

        [Fact]
        public void ACarPastItsPathsEndWaitsAtTheLastNodeAndIsPooled()
        {
            var manager = TrafficScene.Create(false);
            var entry = manager.SpawnEntries[0];
            // The path gets one node, set before the first step, so node 0 is both the first and
            // the last node.
            entry.NodesLength = 1;
            EngineLoop.Step(Program.FrameTime);
            var lastNode = entry.Path.GetNodePos(0);
            // Halfway between the spawn and the last node keeps the target near enough for the car
            // to stay active while it waits.
            manager.Target.position = (entry.SpawnPoint.position + lastNode) * 0.5f;

            Program.Run(5);
            var car = TrafficScene.ActiveCars(manager).Single();
            Assert.True(Vector3.Distance(car.transform.position, lastNode) <= 1);

            manager.Target.position = farAway;
            EngineLoop.Step(Program.FrameTime);
            Assert.False(car.gameObject.activeSelf);
        }

        [Fact]
        public void OnlyPooledGivesNullWhenNoneIsLeft()
        {
            var pool = TrafficScene.Create(true).objectPool;
            EngineLoop.Step(Program.FrameTime);
            // After one frame the pool holds two cars. A third request limited to pooled ones
            // gives null, while without that limit an active object named Car is still given.
            pool.GetObjectForType("Car", true);
            pool.GetObjectForType("Car", true);

            Assert.Null(pool.GetObjectForType("Car", true));
            var extra = pool.GetObjectForType("Car", false);
            Assert.Equal("Car", extra.name);
            Assert.True(extra.activeSelf);
        }

        private static void AssertCarSpawnsDrivesAndIsPooled(TrafficManager manager, Vector3 spawn, Vector3 nextNode)
        {
            Assert.Empty(TrafficScene.ActiveCars(manager));
            manager.Target.position = spawn;
            EngineLoop.Step(Program.FrameTime);
            var car = TrafficScene.ActiveCars(manager).Single();
            Assert.Equal(spawn, car.transform.position);

            Program.Run(0.3f);
            Assert.True(Vector3.Distance(car.transform.position, nextNode) < Vector3.Distance(spawn, nextNode));

            manager.Target.position = farAway;
            EngineLoop.Step(Program.FrameTime);
            Assert.False(car.gameObject.activeSelf);
            // The pooled car is the same object that the next pooled request hands back.
            Assert.Same(car.gameObject, manager.objectPool.GetObjectForType("Car", true));
        }
    }
}
