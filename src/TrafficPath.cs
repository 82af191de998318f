/*
 * Holds the ordered node Transforms that traffic cars follow. They are either assigned through
 * SetNodes or generated as child GameObjects in a straight line by GeneratePath. GetNodePos clamps
 * ids past the end to the last node.
 */
using UnityEngine;

namespace VELVADOR
{
    public class TrafficPath : MonoBehaviour
    {
        public Transform[] Nodes;

        private Vector3 pos;

        public Vector3 GetNodePos(int id)
        {
            // An id past the last node gives the last node.
            return Nodes[Mathf.Min(id, Nodes.Length - 1)].position;
        }

        public void SetNodes(Transform[] nodes)
        {
            Nodes = nodes;
        }

        public void GeneratePath(PathGenerationType type, int nodesCount, Vector3 spaceBetweenNodes)
        {
            switch (type)
            {
                case PathGenerationType.Simple:
                    SimpleGeneration(nodesCount, spaceBetweenNodes);
                    break;
                case PathGenerationType.Complex:
                    // The Complex type only logs a warning and leaves Nodes unchanged.
                    ComplexGeneration();
                    break;
            }
        }

        private void SimpleGeneration(int nodesCount, Vector3 s)
        {
            Transform[] ts = new Transform[nodesCount];

            pos = transform.position;

            for (int i = 0; i < nodesCount; i++)
            {
                Transform t = new GameObject("Node" + i).transform;

                if (i == 0)
                {
                    // Node 0 is placed one step out, at pos + s, which is also where node 1 goes.
                    // Example: s = (0,0,5) from the origin gives z values 5, 5, 10, 15.
                    t.position = new Vector3(pos.x + (s.x*i + s.x), pos.y + (s.y*i + s.y), pos.z + (s.z*i + s.z));
                }
                else
                {
                     t.position = new Vector3(pos.x + (s.x*i), pos.y + (s.y*i), pos.z + (s.z*i));
                }

                // Parenting keeps the world position just set, so the nodes move with the path
                // afterwards.
                t.parent = transform;
                ts[i] = t;
            }

            Nodes = ts;
        }

        private void ComplexGeneration()
        {
            Debug.LogWarning("This method is not yet implemented!");
        }
    }
}
