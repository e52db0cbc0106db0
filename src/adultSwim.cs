/*
 * Moves any collider that enters this trigger to startPosition's position.
 */
using UnityEngine;


[System.Serializable]
public class adultSwim : MonoBehaviour {
	public Transform startPosition;

	public virtual void  OnTriggerEnter ( Collider theCollider   ){
		theCollider.transform.position=startPosition.position;
	}
}
