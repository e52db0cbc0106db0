/*
 * Spawns groups of prefabs on a timer, cycling through groups A to D in order. Start counts the
 * groups in use and copies the dispatch limit into PlatoonCountdown. Update runs
 * TimeToNextDispatch down by frame time. When it reaches zero, Update sends the group
 * PlatoonToggle names, moves the toggle on to the next group or back to 1, and restarts the timer.
 * Every instance is created at the world origin with no rotation.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Mitavex/Ride Dispatcher")]


public class IxreVio_Ride_Dispatcher : MonoBehaviour {

		/// <summary>
		/// Each array is one group, and each of its slots is passed to Instantiate when the group
		/// is sent. A default length of 1 means all four groups count as in use.
		/// </summary>
		public GameObject[] PlatoonGroupA = new GameObject[ 1 ];
		public GameObject[] PlatoonGroupB = new GameObject[ 1 ];
		public GameObject[] PlatoonGroupC = new GameObject[ 1 ];
		public GameObject[] PlatoonGroupD = new GameObject[ 1 ];

		[HideInInspector]
		public int NumOfPlatoonGroups = 1;

		public int DispatchTime = 5;

		public bool LimitedDispatches = false;

		public int NumOfDispatches = 10;

		/// <summary>
		/// Starting from its default of 0, the first timed Update sends group A at once instead of
		/// waiting DispatchTime.
		/// </summary>
		[HideInInspector]
		public float TimeToNextDispatch;

		[HideInInspector]
		public int PlatoonCountdown = 10;

	

		[HideInInspector]
		public int PlatoonToggle = 1;

	[HideInInspector]
	public int PlatoonCounter = 1;


	// Use this for initialization
	public virtual void  Start (){
	
		//when limited dispatches are true, use NumOfDispatches
		PlatoonCountdown = NumOfDispatches;
	
	
		//determine number of groups
		if (PlatoonGroupA.Length > 0)
						NumOfPlatoonGroups = 1;
		// The checks run A to D, so the last non-empty group sets the count. With B empty but C
		// filled the count is still 3, and B's turn sends nothing.
		if (PlatoonGroupB.Length > 0)
			NumOfPlatoonGroups = 2;
		if (PlatoonGroupC.Length > 0)
			NumOfPlatoonGroups = 3;
		if (PlatoonGroupD.Length > 0)
			NumOfPlatoonGroups = 4;
	
	}

	//Code to spawn Platoons
	public virtual void  SendGroupA (){
	
	
		for (PlatoonCounter = 0; PlatoonCounter < PlatoonGroupA.Length; PlatoonCounter++)
						Instantiate (PlatoonGroupA [PlatoonCounter], new Vector3 (0, 0, 0), Quaternion.identity);
	}
	
	public virtual void  SendGroupB (){
	
		for (PlatoonCounter = 0; PlatoonCounter < PlatoonGroupB.Length; PlatoonCounter++)
			Instantiate (PlatoonGroupB [PlatoonCounter], new Vector3 (0, 0, 0), Quaternion.identity);
	
	}
	
	public virtual void  SendGroupC (){

		for (PlatoonCounter = 0; PlatoonCounter < PlatoonGroupC.Length; PlatoonCounter++)
						Instantiate (PlatoonGroupC [PlatoonCounter], new Vector3 (0, 0, 0), Quaternion.identity);
	
	}

	
	public virtual void  SendGroupD (){
	
		for (PlatoonCounter = 0; PlatoonCounter < PlatoonGroupD.Length; PlatoonCounter++)
			Instantiate (PlatoonGroupD [PlatoonCounter], new Vector3 (0, 0, 0), Quaternion.identity);
	
	}

	// Update is called once per frame
	public virtual void  Update (){

		// Only one of the two branches runs per frame, and each else-if chain sends at most one
		// group per frame.
		if (LimitedDispatches) {

			//check for limited dispatches and countdown

			if (PlatoonCountdown > 0) {
			
				// The timer stops once the countdown reaches 0, so nothing more is sent.
				TimeToNextDispatch -= Time.deltaTime;
			
				//if there is 1 group we spit out PlatoonGroupA
				if ((TimeToNextDispatch <= 0) && (PlatoonToggle == 1)) {
				
						SendGroupA ();
				
						// PlatoonCountdown counts single sends, not cycles. With NumOfDispatches
						// 10 and four groups, the sends are A, B, C, D, A, B, C, D, A, B.
						if (NumOfPlatoonGroups > 1) {
								PlatoonToggle = 2;
								PlatoonCountdown = PlatoonCountdown - 1;
						} else {
								PlatoonToggle = 1;
								PlatoonCountdown = PlatoonCountdown - 1;
								
								
								
								
						}
							
						
						// The timer is reset rather than incremented, so any overshoot past 0 is
						// dropped and sends are at least DispatchTime seconds apart.
						TimeToNextDispatch = DispatchTime;
				}
			
				//if there are 2 groups we spit out PlatoonGroupB
				else if ((TimeToNextDispatch <= 0) && (PlatoonToggle == 2)) {
				
						SendGroupB ();
				
						if (NumOfPlatoonGroups > 2) {
								PlatoonToggle = 3;
								PlatoonCountdown = PlatoonCountdown - 1;
						} else {
								PlatoonToggle = 1;
								PlatoonCountdown = PlatoonCountdown - 1;
								
								

						}


						TimeToNextDispatch = DispatchTime;

				}
			
				//if there are 3 groups we spit out PlatoonGroupC
				else if ((TimeToNextDispatch <= 0) && (PlatoonToggle == 3)) {
				
						SendGroupC ();
				
						if (NumOfPlatoonGroups > 3) {
								PlatoonToggle = 4;
								PlatoonCountdown = PlatoonCountdown - 1;
						} else {
								PlatoonToggle = 1;
								PlatoonCountdown = PlatoonCountdown - 1;
								
								
						}

						TimeToNextDispatch = DispatchTime;

				}
			
				//and finally if there are 4 groups we spit out PlatoonGroupD
				else if ((TimeToNextDispatch <= 0) && (PlatoonToggle == 4)) {
				
						SendGroupD ();
				
						PlatoonToggle = 1;
						PlatoonCountdown = PlatoonCountdown - 1;
						
						TimeToNextDispatch = DispatchTime;

				}


			
		  }
		}








			// Same rotation as above, but PlatoonCountdown is left alone, so sending never stops.
			if (LimitedDispatches == false) {

				//else if not limited we do the same without subtractions
			
				TimeToNextDispatch -= Time.deltaTime;
			

				if ((TimeToNextDispatch <= 0) && (PlatoonToggle == 1)) {
				
						SendGroupA ();
					

						if (NumOfPlatoonGroups > 1) {
								PlatoonToggle = 2;
								

						} else {
								PlatoonToggle = 1;
								
								

						}
						
					
						TimeToNextDispatch = DispatchTime;
				

						
				} else if ((TimeToNextDispatch <= 0) && (PlatoonToggle == 2)) {
				
						SendGroupB ();
					

						if (NumOfPlatoonGroups > 2) {
								PlatoonToggle = 3;
						
								
						} else {
								PlatoonToggle = 1;
								
								
						}
						

						
						TimeToNextDispatch = DispatchTime;
				

						
				} else if ((TimeToNextDispatch <= 0) && (PlatoonToggle == 3)) {
				
						SendGroupC ();
					

						if (NumOfPlatoonGroups > 3) {
								PlatoonToggle = 4;
								

						} else {
								PlatoonToggle = 1;
								
								
						}
						
						
				
						TimeToNextDispatch = DispatchTime;
				

						
				} else if ((TimeToNextDispatch <= 0) && (PlatoonToggle == 4)) {
				
						SendGroupD ();
					

						PlatoonToggle = 1;
						
				
						TimeToNextDispatch = DispatchTime;
				
				
						
				}

		}
	
			}

}
