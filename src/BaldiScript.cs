/*
 * Hear points this object's NavMeshAgent at each heard sound's location.
 */
using UnityEngine;
using UnityEngine.AI;

public class BaldiScript : MonoBehaviour
{
    public void Hear(Vector3 soundLocation, int priority)
    {
        GetComponent<NavMeshAgent>().SetDestination(soundLocation);
    }
}
