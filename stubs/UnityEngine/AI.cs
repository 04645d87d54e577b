// Part of the Unity stand-in: no navigation mesh, agents walk straight.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 velocity, destination;
        public void SetDestination(Vector3 target) { destination = target; }
        public void Warp(Vector3 newPosition) { transform.position = destination = newPosition; }
        public void Step(float deltaTime)
        {
            Vector3 way = destination - transform.position;
            // 1e-6f: no 0 / 0 when stopped there.
            velocity = way * MathF.Min(1f / deltaTime, speed / (way.magnitude + 1e-6f));
            transform.position = transform.position + velocity * deltaTime;
        }
    }
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.SceneManagement
{
}
