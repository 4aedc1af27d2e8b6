/*
 * Moves target each frame to the midpoint of player1 and player2 while followCenter is set,
 * drawing debug lines to both, and plays or stops named clips on the attached Animation; Awake
 * stores the instance that GetInstance returns.
 */
using UnityEngine;

public class CameraAnimtion : MonoBehaviour
{
    private static CameraAnimtion sInstance;

    public static CameraAnimtion GetInstance()
    {
        return sInstance;
    }

    public bool followCenter;
    public Tracer tracer;
    public GameObject target;
    public GameObject center;
    public GameObject player1;
    public GameObject player2;

    void Awake()
    {
        sInstance = this;
    }

    public void StartCameraAnim(string cameraAnim)
    {
        animation.Play(cameraAnim);
    }

    public void StopCameraAnim()
    {
        animation.Stop();
    }

    void Update()
    {
        if (followCenter)
        {
            // Players at (0,0,0) and (4,0,2) put target at (2,0,1).
            target.transform.position = (player1.transform.position + player2.transform.position) / 2f;

            Dev.DrawLine(target.transform.position, player1.transform.position, Color.blue);
            Dev.DrawLine(target.transform.position, player2.transform.position, Color.green);
        }
    }
}
