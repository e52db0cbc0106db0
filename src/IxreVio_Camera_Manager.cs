/*
 * Switches which of several camera GameObjects is active from the number keys, and toggles a
 * freeze state with Z. CamSwap turns every entry in cameras off and then turns on the one at
 * currentCam, so only one is left active. Start runs it once, so the scene opens on currentCam.
 * Keys 1 to 9 and 0 pick indices 0 to 9. From key 3 upward, a press is ignored unless cameras has
 * at least that many entries.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Mitavex/Camera Manager")]


public partial class IxreVio_Camera_Manager : MonoBehaviour {

	/// <summary>
	/// CamSwap calls SetActive on every slot, so each slot must hold a GameObject.
	/// </summary>
	public GameObject[ ] cameras = new GameObject[ 2 ];

	/// <summary>
	/// Index of the active camera in cameras. It must stay below cameras.Length.
	/// </summary>
	public int currentCam = 0;

    public int camOff = 0;

	public bool freezeCam = false;




	public virtual void  CamSwap (){
		
		freezeCam = false;

	



		// Turning every camera off first means no earlier camera stays on beside the chosen one.
		for (camOff = 0; camOff < cameras.Length; camOff++) {
						cameras [camOff].SetActive (false);
				}

		cameras [ currentCam ].SetActive ( true );
				
	}





	public virtual void  Start (){
	
		CamSwap();

	
	}




	public virtual void  Update (){

		//Keyboard controls to swap between cameras
	

		if (Input.GetKeyDown ("1")) {

			CamUnfreeze ();
				
				currentCam =0;

			CamSwap();

				
				}

		

		if (Input.GetKeyDown ("2")) {

			CamUnfreeze ();

				
				currentCam =1;

				CamSwap();

				
				}
	

		
		
		if ((Input.GetKeyDown ("3")) && cameras.Length >= 3) {
			
			CamUnfreeze ();

				
				currentCam =2;

				CamSwap();

				
				}
		

		
		if ((Input.GetKeyDown ("4")) && cameras.Length >= 4) {
			
			CamUnfreeze ();

				
				currentCam =3;

				CamSwap();

				
				}
		

		
		if ((Input.GetKeyDown ("5")) && cameras.Length >= 5) {
			
			CamUnfreeze ();

				
				currentCam =4;

				CamSwap();

				
				}
		


		
		if ((Input.GetKeyDown ("6")) && cameras.Length >= 6) {

			CamUnfreeze ();

				
				currentCam =5;

				CamSwap();

				
				}
		
		
		
		if ((Input.GetKeyDown ("7")) && cameras.Length >= 7) {
			
			CamUnfreeze ();

				
				currentCam =6;

				CamSwap();

				
				}
		

		
		if ((Input.GetKeyDown ("8")) && cameras.Length >= 8) {
			
			CamUnfreeze ();

				
				currentCam =7;

				CamSwap();

				
				}
		
		
		if ((Input.GetKeyDown ("9")) && cameras.Length >= 9) {
			
			CamUnfreeze ();

				
				currentCam =8;

				CamSwap();

				
				}


		if ((Input.GetKeyDown ("0")) && cameras.Length >= 10) {
						
						CamUnfreeze ();

				
				currentCam =9;

				CamSwap();

				
				}

		//Keyboard key that toggles camera freeze

		if ( Input.GetKeyDown ("z")) {

			// The flag is flipped before the branch, so its new value picks CamFreeze or
			// CamUnfreeze.
			freezeCam = !freezeCam;

			if(freezeCam){
				CamFreeze ();
			} else {
				
				CamUnfreeze();
			}


		}
			     


	}
}
