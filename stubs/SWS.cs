// Working replacement for the Simple Waypoint System (SWS), written from its callers: a PathManager
// holds a path's waypoints; splineMove carries its object along them at speed, from the first
// waypoint, once it starts, and stops at the last.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints = new Transform[0];
    }

    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float speed;
        int next = -1;

        void Start()
        {
            if (pathContainer != null) StartMove();
        }

        public void StartMove()
        {
            transform.position = pathContainer.waypoints[0].position;
            next = 1;
        }

        void Update()
        {
            if (next < 0 || pathContainer == null || next >= pathContainer.waypoints.Length) return;
            Vector3 target = pathContainer.waypoints[next].position;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            if (transform.position == target) next++;
        }
    }
}
