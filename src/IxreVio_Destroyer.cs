using UnityEngine;


/// <summary>
/// Destroys anything in it's area. Donot drop me in ocean.
/// </summary>


[AddComponentMenu("Mitavex/Destroyer")]
public class IxreVio_Destroyer : MonoBehaviour 
{


	private void OnTriggerEnter(Collider other)
	{
		// Removes the parent of whatever enters, or the object itself when it has none.
		Destroy(other.transform.parent != null ? other.transform.parent.gameObject : other.gameObject);
	}

}
