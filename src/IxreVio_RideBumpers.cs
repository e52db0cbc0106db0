using UnityEngine;

/// <summary>
/// Performs a sphere check and sets the color for ride occupancy
/// </summary>


[AddComponentMenu("Mitavex/Ride System/Ride Bumpers")]
public class IxreVio_RideBumpers : MonoBehaviour 
{

	public float goodColorR;
	public float goodColorG;
	public float goodColorB;
	public float rideEnvelope = 5f;
	public float badColorR = 1f;
	public float badColorG;
	public float badColorB;


	// Use this for initialization
	void Start () {
		// Channels run from 0 to 1. By default good is black and bad is red.
		transform.gameObject.GetComponent <Renderer> ().material.color = new Color (goodColorR, goodColorG, goodColorB, 1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		Collider[] items = Physics.OverlapSphere (transform.position, rideEnvelope);
		// Reset every frame, so the bad color lasts only while another bumper is within
		// rideEnvelope.
		transform.gameObject.GetComponent<Renderer> ().material.color = new Color(goodColorR,goodColorG,goodColorB,1);


		for (int i = 0; i < items.Length; i++) 
		{
			if (items[i].gameObject.GetComponent<IxreVio_RideBumpers>()) 
			{

				// OverlapSphere also returns this object's own collider, and skipping it keeps a
				// lone bumper from flagging itself.
				if (gameObject == items[i].gameObject) {
					continue;
				} else {
					transform.gameObject.GetComponent<Renderer> ().material.color = new Color(badColorR,badColorG,badColorB,1);
				}
			}
		}
	}
}
