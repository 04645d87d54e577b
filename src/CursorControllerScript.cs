/*
 * An empty MonoBehaviour; the engine finds no messages to send it.
 */
using UnityEngine;

public class CursorControllerScript : MonoBehaviour
{
}
