/*
 * Counts calls to bumpTimes and reports the running total through getTimes.
 */
using UnityEngine;

public class s_LevelManager : MonoBehaviour
{
    private int timesCalled;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void bumpTimes()
	{
	  timesCalled = timesCalled + 1;
	}
	
	public int getTimes()
	{
	 return (timesCalled);
	}
}
