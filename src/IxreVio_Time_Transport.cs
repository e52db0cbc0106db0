/*
 * Changes Time.timeScale from keys. Fast forward, half speed and double speed each toggle on a key
 * press, and clear the other modes when switched on. Pause sets a near-zero scale. Turning any
 * mode off returns the scale to 1. The keys are checked in a fixed order, so on a shared frame the
 * later check sets the final scale.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Mitavex/Time Transport")]


public class IxreVio_Time_Transport : MonoBehaviour {
	public string MenuKey = "m";

		public bool PauseOn;
		public string PauseSceneKey = "p";
	
		public bool FastForwardOn;
		public string FastForwardKey = "o";
		public float FastForwardSpeed = 5;
	
		public bool HalfSpeedOn;
		public string HalfSpeedKey = "u";
		public float HalfSpeed = 0.5f;
	
		public bool DoubleSpeedOn;
		public string DoubleSpeedKey = "i";
		public float DoubleSpeed = 2;
	


	// Use this for initialization
	public virtual void  Start (){
	
		PauseOn = false;
		FastForwardOn = false;
		HalfSpeedOn = false;
		DoubleSpeedOn = false;
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){



		//Toggle FastForward


			if (Input.GetKeyDown (FastForwardKey)) {
			

							// Because other modes are cleared, a fast-forward press while half
							// speed is on sets HalfSpeedOn false. The next half-speed press then
							// turns it back on, not off.
							FastForwardOn = !FastForwardOn;

							if (FastForwardOn) {


						PauseOn = false;
						HalfSpeedOn = false;
						DoubleSpeedOn = false;

											Time.timeScale = FastForwardSpeed;
							
							}
							else{
								Time.timeScale = 1;
							}
		}	


		//Toggle HalfSpeed


		if (Input.GetKeyDown (HalfSpeedKey)) {
			
			
			HalfSpeedOn = !HalfSpeedOn;
			
			if (HalfSpeedOn) {

							PauseOn = false;
							FastForwardOn = false;
						DoubleSpeedOn = false;

					Time.timeScale = HalfSpeed;
	
			}
			else{
				Time.timeScale = 1;
			}
		}



		//Toggle DoubleSpeed


		if (Input.GetKeyDown (DoubleSpeedKey)) {
			
			
			DoubleSpeedOn = !DoubleSpeedOn;
			
			if (DoubleSpeedOn) {

							PauseOn = false;
							FastForwardOn = false;
						HalfSpeedOn = false;
		
					Time.timeScale = DoubleSpeed;

			}
			else{
				Time.timeScale = 1;
			}
		}





		

		//Toggle Pause




		if (Input.GetKeyDown (PauseSceneKey)) {
						// Pausing clears the speed modes. Any speed key pressed while paused
						// clears PauseOn and replaces the near-zero scale.
						PauseOn = !PauseOn;
	
				if (PauseOn) {

							Time.timeScale = 0.0000001f; //Maintain enough Timestep for mouselook
					
							FastForwardOn = false;
						HalfSpeedOn = false;
						DoubleSpeedOn = false;						

				}else{
						Time.timeScale = 1;
				}

		}
	
	}
}
