/*
 * A component that holds only a public running flag and has no behaviour.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    public bool isRunning;
}
