using UnityEngine;


/// <summary>
/// FX_Activator turns on audio and particle systems based on volume proximity.
/// In some cases you may want to add more conditional checks in here for hooking up to gameplay events.
/// </summary>


[AddComponentMenu("Mitavex/FX Activator")]
public class IxreVio_FX_Activator : MonoBehaviour 
{
	public GameObject FxObject;
	
	/// <summary>
	/// Checks collision for activating special effects
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other) 
	{
		// Any collider turns the effect on, whatever kind it is.
		FxObject.SetActive(true);
	}
	
	/// <summary>
	/// This turns off particles attached to spawn volumes after trigger exit
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerExit(Collider other) 
	{
		// The first collider to leave switches it off, even while another is still inside.
		FxObject.SetActive(false);
		
	}

}
