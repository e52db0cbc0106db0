using UnityEngine;

public class destroy_ball : MonoBehaviour {
   
	void OnTriggerEnter ( Collider other  )
   {
     // Removes the parent of whatever enters, or the object itself when it has none.
     Destroy(other.transform.parent != null ? other.transform.parent.gameObject : other.gameObject);
   }
}
