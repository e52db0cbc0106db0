using UnityEngine;

public class destroy_ball : MonoBehaviour {
   
	void OnTriggerEnter ( Collider other  )
   {
     // Removes the parent of whatever enters, so the entering collider must have a parent.
     Destroy(((GameObject)other.transform.parent.gameObject));
   }
}
