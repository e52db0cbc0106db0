/*
 * Tints this object's material cyan, turns it red when a collider tagged bumper enters, and turns
 * it back to cyan when any collider leaves.
 */
using UnityEngine;

public class RideBumpers : MonoBehaviour {

	// Use this for initialization
	void Start () {
		 transform.gameObject.GetComponent<Renderer>().material.color = new Color(0,1,1,1);
	}
	
	void OnTriggerEnter(Collider other){
		
		if (other.tag == "bumper"){
			 transform.gameObject.GetComponent<Renderer>().material.color = new Color(1,0,0,1);
		}
		
	}
	void OnTriggerExit(Collider other){
		 transform.gameObject.GetComponent<Renderer>().material.color = new Color(0,1,1,1);
	}
}
