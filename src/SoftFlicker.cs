using UnityEngine;

[RequireComponent(typeof(Light))]
public class SoftFlicker : MonoBehaviour {

	private float random;
	public float minIntensity = .25f;
	public float maxIntensity = .5f;
	// Use this for initialization
	void Start () 
	{
		// Each light reads its own random row of the noise, so the lights don't flicker in step.
		random = Random.Range (0.0f, 65535.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		float noise = Mathf.PerlinNoise(random, Time.time);
		GetComponent<Light>().intensity = Mathf.Lerp(minIntensity, maxIntensity, noise);
	}
}
