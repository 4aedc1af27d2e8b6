using System.Collections.Generic;
using UnityEngine;


internal class TronTrailSection {
    public Vector3 point;
    public Vector3 upDir;
    public float time;

    public TronTrailSection() {

    }

    public TronTrailSection(Vector3 p, float t) {
        point = p;
        time = t;
    }
}

public class WeaponTrailController : MonoBehaviour {
    public List<WeaponTrail> trails = new List<WeaponTrail>();

    private float t;
       
    private float animationIncrement = 0.003f;
    private float tempT;


	public void AddTrail(WeaponTrail trail){
		trails.Add (trail);
	}

    void Awake() {
    }
	
	void Start () {
	}
	
	void LateUpdate () {
		t = Time.deltaTime;
		if (t > 0)
		{
			// Sub-steps of 0.003 over this frame's scaled duration, each sampled at Time.time - t +
			// tempT, so the points cover the frame, and a paused game (time scale 0) adds none. The
			// remainder left in tempT carries into the next frame.
			while (tempT < t)
			{
				tempT += animationIncrement;
				foreach (WeaponTrail trailItem in trails)
				{
					if (trailItem.time > 0) trailItem.Itterate(Time.time - t + tempT);
					else trailItem.ClearTrail();
				}
			}
			tempT -= t;
			foreach (WeaponTrail trail in trails)
			{
				if (trail.time > 0) trail.UpdateTrail(Time.time, t);
			}
		}
	}
}
