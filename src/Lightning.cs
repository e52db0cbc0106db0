using UnityEngine;

[System.Serializable]
public class Lightning : MonoBehaviour {
    public float minTime = 0.5f;
    public float thresh = 0.5f;
    private float lastTime;
    private object myLight;
    // Use this for initialization
    public virtual void Start () {
        myLight = GetComponent(typeof(Light));
    }
	
	// Update is called once per frame
	public virtual void Update () {
        // lastTime holds the time of the last roll, so the light rolls once every minTime.
        if(Time.time - lastTime > minTime){
            lastTime = Time.time;
            // The light turns on with chance 1 minus thresh; 0.5 gives even odds.
            if (Random.value > thresh){
                GetComponent<Light>().enabled = true;
            }
            else
            {
                GetComponent<Light>().enabled = false;
            }
        }
	}
}
