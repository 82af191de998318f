/*
 * Hooks renderer callbacks for a traffic car. OnWillRenderObject stops early for any camera not
 * named "_GameCamera", and the visibility callbacks only log. Return hands the car back to its
 * pool through Agent.
 */
using UnityEngine;

namespace VELVADOR
{
    public class TrafficAgentHelper : MonoBehaviour
    {
        public TrafficAgent Agent;

        private float returnSpeed = 1;

        private void OnWillRenderObject()
        {
            if (Camera.current.name != "_GameCamera")
                return;
        }

        private void OnBecameVisible()
        {
            Debug.Log("OnBecameVisible: " + gameObject);
        }

        private void OnBecameInvisible()
        {
            Debug.Log("OnBecameInvisible: " + gameObject);
        }

        private void Return()
        {
            Agent.Return();
        }
    }
}
