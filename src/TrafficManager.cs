/*
 * Spawns pooled traffic cars as the target approaches spawn points. Start either generates a
 * straight path for each configured SpawnEntry and enables at once, or reads static waypoints into
 * GeneralPath and creates random spawn points beside them over several frames, enabling when done.
 * It then builds the ObjectPool entries from TrafficEntries and initializes the pool. Update
 * checks every unspawned entry, takes a random car type when the target is in range and configures
 * its TrafficAgent. The agent later gives itself back through ReleaseObject.
 */
using System;
using System.Collections;
using UnityEngine;

namespace VELVADOR
{
    public class TrafficManager : MonoBehaviour
    {
        /// <summary>
        /// One car type. Count becomes the pool size for its prefab, and the speeds are written
        /// onto the prefab's agent.
        /// </summary>
        [Serializable]
        public class TrafficEntry
        {
            public GameObject Prefab;
            public int Count;
            public float Speed = 5.0f;
            public float RotationSpeed = 10.0f;
        }

        /// <summary>
        /// NodesLength and SpaceBetweenNodes are read only in generated mode. Spawned marks that
        /// the point has produced its car.
        /// </summary>
        [Serializable]
        public class SpawnEntry
        {
            public Transform SpawnPoint;
            public TrafficPath Path;
            public int NodesLength;
            public Vector3 SpaceBetweenNodes;
            public bool Spawned;
        }

        public TrafficEntry[] TrafficEntries;
        public SpawnEntry[] SpawnEntries;
        public ObjectPool objectPool;
        public bool DrawGizmos;
        public bool DelaySpawning;
        public float SpawnDelayTime = 5.2f;
        public float DistanceToSpawn = 10.0f;
        public Transform Target;
        public Transform WaypointsParent;
        public bool GetStaticWaypoints;
        public TrafficPath GeneralPath;
        public Transform SpawnPointsParent;

        private int trafficEntriesLength;
        private bool isEnabled;
        private Transform[] waypoints; 

        private void Start()
        {
            Instantiation();
        }

        private void Instantiation()
        {
            if (!GetStaticWaypoints)
            {
                GetSpawnPositions();
                DelayedStart();
            }
            else
            {
                GetWaypoints();
                StartCoroutine(CreateSpawnPoints());
            }
            

            // Spawning starts only in Update, which Unity first calls after Start, so the pool is
            // filled before any GetObjectForType call.
            PopulateObjectPool();
            objectPool.Instantiation();
        }

        private void DelayedStart()
        {
            isEnabled = true;
            
        }

        private void Update()
        {
            // isEnabled is set once CreateSpawnPoints finishes or the generated paths are built.
            if (!isEnabled)
                return;

            CheckTarget();
        }

        private void CheckTarget()
        {
            for (int i = 0; i < SpawnEntries.Length; i++)
            {
                var se = SpawnEntries[i];

                // Slots that CreateSpawnPoints chose to skip stay null and are passed over here.
                if (se == null || se.SpawnPoint == null)
                {
                    continue;
                }
                 
                // Spawned is never cleared, so each spawn point produces at most one car per
                // scene.
                if (!se.Spawned && InRange(Target.position, SpawnEntries[i].SpawnPoint.position, DistanceToSpawn))
                {
                    var obj = objectPool.GetObjectForType(ChooseRandomCar(), true);
                    if (obj != null)
                    {
                        obj.transform.position = se.SpawnPoint.position;
                        obj.transform.rotation = se.SpawnPoint.rotation;

                        var ta = obj.GetComponent<TrafficAgent>();
                        
                        ta.SetManager(this);
                        ta.SetPath(se.Path);
                        // The entry index is used as the node index. In static mode entry i was
                        // built beside waypoint i, which is also GeneralPath node i, so the car
                        // heads for node i + 1.
                        ta.SetCurrentNode(i);
                        // The spawn radius is reused as the removal radius. A car is returned once
                        // the target is DistanceToSpawn or farther from it.
                        ta.SetTargetAndDistance(Target, DistanceToSpawn);
                        ta.IsEnabled = true;

                        se.Spawned = true;
                    }
                }
            }
        }

        private IEnumerator CreateSpawnPoints()
        {
            int counter = 0;
            float tick = 0;

            int waypointsLength = waypoints.Length;

            // The shared UnityEngine.Random state is reseeded with a value drawn from itself. This
            // affects every later Random call in the scene.
            UnityEngine.Random.seed = UnityEngine.Random.Range(0, Int32.MaxValue);
            SpawnEntries = new SpawnEntry[waypointsLength];

            while (counter < waypointsLength)
            {
                SpawnEntry entry  = null;
                
                // There is about a one-in-two chance per waypoint, so ten waypoints yield about
                // five spawn points.
                if (ChooseIfSpawn())
                {
                    SpawnEntries[counter] = new SpawnEntry();
                    entry = SpawnEntries[counter];
                    Transform t = new GameObject("Waypoint" + counter).GetComponent<Transform>();

                    // Each spawn point is offset only along world x, by up to ±10. Parenting
                    // afterwards keeps this world position.
                    t.position = waypoints[counter].position + new Vector3(RandomPos(), 0, 0);
                    entry.SpawnPoint = t;
                    entry.Path = GeneralPath;
                    entry.SpawnPoint.parent = SpawnPointsParent;
                }
                
                counter++;

                // One waypoint is handled per frame, so 100 waypoints take 100 frames before
                // spawning is enabled.
                yield return null;
            }

            isEnabled = true;
        }

        private float RandomPos()
        {
            float f = 0;
            // Random.Range with ints excludes the maximum, so this picks 0 or 1. The result lies
            // in [-10, 10].
            if (UnityEngine.Random.Range(0, 2) > 0)
            {
                f = (UnityEngine.Random.value*10);
            }
            else
            {
                 f = (UnityEngine.Random.value * -10);
            }

            return f;
        }

        private bool ChooseIfSpawn()
        {
            return UnityEngine.Random.Range(0, 2) > 0;
        }

        private void GetWaypoints()
        {
            // GetComponentsInChildren also returns WaypointsParent's own Transform first, so node
            // 0 of GeneralPath is the parent itself.
            waypoints = WaypointsParent.GetComponentsInChildren<Transform>();
            GeneralPath.SetNodes(waypoints);
        }

        private bool InRange(Vector3 pos1, Vector3 pos2, float range)
        {
            bool inRange = false;
            float distance = Vector3.Distance(pos1, pos2);
            if (distance < range)
                inRange = true;

            return inRange;
        }

        private void DelayedSpawning()
        {
            
        }

        private void GetSpawnPositions()
        {
            for (int i = 0; i < SpawnEntries.Length; i++)
            {
                SpawnEntry se = SpawnEntries[i];

                // In generated mode each entry needs its Path set, and the nodes are created as
                // that path's children.
                se.Path.GeneratePath(PathGenerationType.Simple, se.NodesLength,se.SpaceBetweenNodes);
            }
        }

        private void PopulateObjectPool()
        {
            trafficEntriesLength = TrafficEntries.Length;

            // The pool's Entries array is replaced entirely with one entry per TrafficEntry.
            objectPool.Entries = new ObjectPool.ObjectPoolEntry[trafficEntriesLength];

            for (int i = 0; i < trafficEntriesLength; i++)
            {
                ObjectPool.ObjectPoolEntry objectPoolEntry = new ObjectPool.ObjectPoolEntry();

                TrafficEntry trafficEntry = TrafficEntries[i];

                objectPoolEntry.Prefab = trafficEntry.Prefab;
                objectPoolEntry.Count = trafficEntry.Count;

                var ta = objectPoolEntry.Prefab.GetComponent<TrafficAgent>();

                // These values are set on the prefab's own TrafficAgent before
                // objectPool.Instantiation runs.
                ta.DrawGizmos = DrawGizmos;
                ta.SetSpeeds(trafficEntry.Speed, trafficEntry.RotationSpeed);
                ta.SetPath(GeneralPath);

                objectPool.Entries[i] = objectPoolEntry;
            }
        }

        /// <summary>
        /// Places one car at every spawn entry and sets only its manager and path. It does not set
        /// a node or target and does not enable the car.
        /// </summary>
        private void SpawnObjects()
        {
            for (int i = 0; i < SpawnEntries.Length; i++)
            {
                SpawnEntry se = SpawnEntries[i];

                GameObject obj = objectPool.GetObjectForType(ChooseRandomCar(), true);
                if (obj != null)
                {
                    obj.transform.position = se.SpawnPoint.position;
                    obj.transform.rotation = se.SpawnPoint.rotation;

                    TrafficAgent ta = obj.GetComponent<TrafficAgent>();
                    ta.SetManager(this);
                    ta.SetPath(se.Path);
                }
            }
        }

        private string ChooseRandomCar()
        {
            // The int Range excludes the maximum, so any entry can be picked. The prefab name is
            // the type key passed to GetObjectForType.
            int rand = UnityEngine.Random.Range(0, TrafficEntries.Length);
            return TrafficEntries[rand].Prefab.name;
        }

        public void ReleaseObject(GameObject obj)
        {
            objectPool.PoolObject(obj);
        }
    }
}
