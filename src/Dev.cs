/*
 * Short names for Unity's debug log, error log and debug line drawing.
 */
using UnityEngine;

public class Dev
{
    public class Log
    {
        public static void D(object message)
        {
            Debug.Log(message);
        }

        public static void E(object message)
        {
            Debug.LogError(message);
        }
    }

    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
        Debug.DrawLine(start, end, color);
    }
}
