/*
 * Spawns ride path prefabs on a countdown. When the countdown first runs out, all six are placed
 * at the origin. After that, each time it runs out, only RidePath1 is placed again.
 */
using UnityEngine;

public class dispatch : MonoBehaviour {
	
	public Transform RidePath1;
	public Transform RidePath3;
	public Transform RidePath5;
	public Transform RidePath7;
	public Transform RidePath9;
	public Transform RidePath11;
	
	private float cd_time;
	public float dispatch_time = 8.0f;
	
	private bool first_time;
	// Use this for initialization
	void Start () 
	{
		first_time = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// cd_time starts at 0, so the very first Update already meets the condition. With
		// dispatch_time 8, later RidePath1 copies then appear about every 8 seconds.
		cd_time -= Time.deltaTime;
		if(cd_time <= 0.0f && first_time)
		{
			Instantiate( RidePath1, new Vector3(0, 0, 0), Quaternion.identity );
			Instantiate( RidePath3, new Vector3(0, 0, 0), Quaternion.identity );
			Instantiate( RidePath5, new Vector3(0, 0, 0), Quaternion.identity );
			Instantiate( RidePath7, new Vector3(0, 0, 0), Quaternion.identity );
			Instantiate( RidePath9, new Vector3(0, 0, 0), Quaternion.identity );
			Instantiate( RidePath11, new Vector3(0, 0, 0), Quaternion.identity );
			first_time = false;
			cd_time = dispatch_time;
		}
		else if(cd_time <= 0.0f &! first_time)
		{
			Instantiate( RidePath1, new Vector3(0, 0, 0), Quaternion.identity );
			cd_time = dispatch_time;
		}
	}
}
