/*
 * Moves one pooled traffic car along a TrafficPath and returns it to the TrafficManager pool once
 * it is too far from the target. The manager sets the manager, path, start node, target and
 * removal distance, then sets IsEnabled. Each frame UpdateNodes steers toward the current node
 * plus a per-spawn random offset and advances to the next node on arrival. CheckTarget then tests
 * the distance to the target.
 */
using System;
using UnityEngine;

namespace VELVADOR
{
    public class TrafficAgent : MonoBehaviour
    {
        public TrafficPath Path;
        public bool DrawGizmos;
        public bool IsEnabled;

        /// <summary>
        /// The index into Path.Nodes that the car is heading for. GetNodePos clamps it to the last
        /// node.
        /// </summary>
        public int currentNodeID;
        /// <summary>
        /// This is compared with the squared distance. The default 1 means within 1 unit, and a
        /// value of 4 means within 2 units.
        /// </summary>
        public float ReachDistance = 1.0f;
        public float Speed = 5.0f;
        public float RotationSpeed = 10.0f;
        public Vector3 pointOffset = new Vector3();

        private TrafficManager manager;
        private float closestDist = Mathf.Infinity;
        private bool calculatedNearestPoint;

        private float distanceToRemove;

        private Transform target;

        private Vector3 pOffset;

        private void Update()
        {
            if (!IsEnabled)
                return;

            UpdateNodes();
            CheckTarget();
        }

        /// <summary>
        /// closestDist is a field and is never reset. A later call only picks a node closer than
        /// any found before, and returns 0 if none is.
        /// </summary>
        private int GetNearestNode()
        {
            int closestIndex = 0;
            for (int i = 0; i < Path.Nodes.Length; i++)
            {
                var p = Path.Nodes[i].position;
                float dist = (transform.position - p).magnitude;
                if (dist < closestDist)
                {
                    // New Nearest
                    closestDist = dist;
                    closestIndex = i;
                }
            }

            calculatedNearestPoint = true;

            return closestIndex;
        }

        private void CheckTarget()
        {
            // target must be set through SetTargetAndDistance before IsEnabled. The car is
            // returned once it is at distanceToRemove or farther from the target.
            if (!InRange(target.position, transform.position, distanceToRemove))
                Return();
        }

        private void UpdateNodes()
        {
            Vector3 p = Path.GetNodePos(currentNodeID) + pOffset;

            Vector3 dir = p - transform.position;

            // When the squared distance equals ReachDistance exactly, neither branch runs that
            // frame.
            if (dir.sqrMagnitude > ReachDistance)
            {
                dir = dir.normalized;

                // The car moves at Speed world units per second along the direction to the offset
                // node.
                transform.Translate(dir*Speed*Time.deltaTime, Space.World);

                var qDir = Quaternion.LookRotation(dir);

                // Each frame turns RotationSpeed × deltaTime of the remaining angle, e.g. 10 ×
                // 0.016 = 0.16. dir is non-zero here, so LookRotation has a direction.
                transform.rotation = Quaternion.Slerp(transform.rotation, qDir, RotationSpeed*Time.deltaTime);
            }
            else if(dir.sqrMagnitude < ReachDistance)
            {
                ChangeDestNode();
            }
        }

        private void ChangeDestNode()
        {
            // No bound check; past the last node GetNodePos gives the last node, where the car waits.
            currentNodeID++;
        }

        private void OnDrawGizmos()
        {
            if (DrawGizmos)
            {
                Gizmos.color = Color.red;
                // Red points to the raw node and yellow to the offset target the car actually
                // steers to.
                Gizmos.DrawLine(transform.position, Path.GetNodePos(currentNodeID));

                Gizmos.color = Color.yellow;
                Gizmos.DrawLine(transform.position, Path.GetNodePos(currentNodeID) + pOffset);
            }
        }

        private bool InRange(Vector3 pos1, Vector3 pos2, float range)
        {
            bool inRange = false;
            float distance = Vector3.Distance(pos1, pos2);
            if (distance < range)
                inRange = true;

            return inRange;
        }

        public void SetCurrentNode(int id)
        {
            // Starts one node past the spawn index; past the last node the car heads for the last one.
            currentNodeID = id + 1;
        }

        public void SetTargetAndDistance(Transform target, float distance)
        {
            this.target = target;
            distanceToRemove = distance;

            // Each axis is drawn independently within ±pointOffset, e.g. (2,0,0) puts x anywhere
            // in [-2, 2] and leaves y and z at 0. It is redrawn on every spawn.
            pOffset = new Vector3(UnityEngine.Random.Range(-pointOffset.x, pointOffset.x),
                UnityEngine.Random.Range(-pointOffset.y, pointOffset.y),
                UnityEngine.Random.Range(-pointOffset.z, pointOffset.z));
        }

        public void Return()
        {
            // manager must have been set by SetManager before this is called.
            manager.ReleaseObject(gameObject);
        }

        public void SetPath(TrafficPath path)
        {
            Path = path;
        }

        public void SetNodes(Transform[] pathNodes)
        {
            // This replaces the nodes on the shared TrafficPath object, so every agent using that
            // path sees the change.
            Path.SetNodes(pathNodes);
        }

        public void SetSpeeds(float speed, float rotationSpeed)
        {
            Speed = speed;
            RotationSpeed = rotationSpeed;
        }

        public void SetManager(TrafficManager manager)
        {
            this.manager = manager;
        }
    }
}
