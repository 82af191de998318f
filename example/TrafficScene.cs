using System.Linq;
using UnityEngine;

namespace VELVADOR
{
    /// <summary>
    /// Builds the traffic scene as its scene would: a road of ten waypoints 10 apart along z, a
    /// spawn entry with a path to generate at the road's start, a pool of two cars and a target.
    /// </summary>
    public static class TrafficScene
    {
        public static TrafficManager Create(bool staticWaypoints)
        {
            var manager = new GameObject("Traffic").AddComponent<TrafficManager>();
            manager.GetStaticWaypoints = staticWaypoints;
            manager.Target = new GameObject("Player").transform;
            manager.Target.position = new Vector3(0, 0, -100);

            var car = new GameObject("Car");
            car.AddComponent<TrafficAgent>();
            car.SetActive(false);
            manager.TrafficEntries = new[] { new TrafficManager.TrafficEntry { Prefab = car, Count = 2 } };
            manager.objectPool = new GameObject("Pool").AddComponent<ObjectPool>();

            var road = new GameObject("Road");
            for (int i = 1; i <= 10; i++)
            {
                var waypoint = new GameObject("Waypoint" + i).transform;
                waypoint.position = new Vector3(0, 0, 10 * i);
                waypoint.parent = road.transform;
            }
            manager.WaypointsParent = road.transform;
            manager.GeneralPath = road.AddComponent<TrafficPath>();
            manager.SpawnPointsParent = new GameObject("SpawnPoints").transform;

            var path = new GameObject("GeneratedPath").AddComponent<TrafficPath>();
            manager.SpawnEntries = new[]
            {
                new TrafficManager.SpawnEntry
                {
                    SpawnPoint = path.transform, Path = path, NodesLength = 10, SpaceBetweenNodes = new Vector3(0, 0, 10)
                }
            };
            return manager;
        }

        /// <summary>
        /// The pool's cars out on the road, that is active.
        /// </summary>
        public static TrafficAgent[] ActiveCars(TrafficManager manager)
        {
            return manager.objectPool.GetComponentsInChildren<TrafficAgent>().Where(a => a.gameObject.activeSelf).ToArray();
        }
    }
}
