using UnityEngine;

public class AILocationSelectorScript : MonoBehaviour
{
    public Vector3[] locations;
    public Vector3[] hallwayLocations;

    // The wanderers read the new place from this transform.
    public void GetNewTarget()
    {
        transform.position = locations[Random.Range(0, locations.Length)];
    }
    public void GetNewTargetHallway()
    {
        transform.position = hallwayLocations[Random.Range(0, hallwayLocations.Length)];
    }
}
