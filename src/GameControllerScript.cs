/*
 * Holds only the notebook count, which the example and tests set.
 */
using UnityEngine;

public class GameControllerScript : MonoBehaviour
{
    public int notebooks;
}
