using UnityEngine;

[System.Serializable]
public class Lightning : MonoBehaviour {
    public float minTime = 0.5f;
    public float thresh = 0.5f;
    private int lastTime;
    private object myLight;
    // Use this for initialization
    public virtual void Start () {
        myLight = GetComponent(typeof(Light));
    }
	
	// Update is called once per frame
	public virtual void Update () {
        // lastTime holds the previous frame's time cut to whole seconds, e.g. 3.7 becomes 3.
        if(Time.time - lastTime > minTime){
            // The light turns on with chance 1 minus thresh; 0.5 gives even odds.
            if (Random.value > thresh){
                GetComponent<Light>().enabled = true;
            }
            else
            {
                GetComponent<Light>().enabled = false;
            }
        }
        lastTime = (int)Time.time;
	}
}
