using UnityEngine;
using System.IO;
using System.Text;

[ExecuteInEditMode]
public class importTrack : MonoBehaviour 
{

	public Transform trackPoint;
	public Transform trackFolder;

	/// <summary>
	/// Tracks which coordinate the next line holds (1 = X, 2 = Y, 3 = Z). Each load starts at X.
	/// </summary>
	private int pointCounter = 1;
	
	public float trackPointPosX;
	public float trackPointPosY;
	public float trackPointPosZ;
	   
	/// <summary>
	/// Acts as an inspector button: set it true to import once. Update clears it before loading.
	/// </summary>
	public bool makeTrack;
	public string trackTextFile = "track.txt";
	
	void Start() 
	{
	}
	
	void Update () 
	{
		if(makeTrack)
		{
			makeTrack = false;
			// The file name is taken relative to the project's Assets folder.
			string fileName = Application.dataPath + "/" + trackTextFile;
			Load (fileName);
		}
	}
	
    bool Load(string fileName)
    {
        // Handle any problems that might arise when reading the text
        try 
        {
            string line;
            pointCounter = 1;
			

			
            StreamReader theReader = new StreamReader(fileName, Encoding.Default);
			
            // Using operator...
            using(theReader)
            {
                 // While there's lines left in the text file, do this:
                 do
                 {
                     line = theReader.ReadLine();
                     
                     if (line != null && line.Trim () != "")
                     {
                     	if(pointCounter == 1) {
                     		trackPointPosX = float.Parse(line, System.Globalization.CultureInfo.InvariantCulture);
                     		// Each value is divided by 1000, so a line reading 2500 becomes 2.5.
                     		trackPointPosX = trackPointPosX/1000.0f;
                     		pointCounter = 2;
                     	} else if(pointCounter == 2) {
                     		trackPointPosY = float.Parse(line, System.Globalization.CultureInfo.InvariantCulture);
                     		trackPointPosY = trackPointPosY/1000.0f;
                     		pointCounter = 3;
                     	} else if(pointCounter == 3) {
                     		trackPointPosZ = float.Parse(line, System.Globalization.CultureInfo.InvariantCulture);
                     		trackPointPosZ = trackPointPosZ/1000.0f;
                     		pointCounter = 1;
                     		

                     		Transform clone;
							// The file's second value goes to Unity's Z and its third to Y.
							clone = Instantiate(trackPoint,new Vector3(trackPointPosX, trackPointPosZ, trackPointPosY), Quaternion.identity);
							clone.transform.parent = trackFolder.transform;	
                     	}

                     }
                 }
                 while (line != null);
                 // Done reading, close the reader and return true to broadcast success    
                 theReader.Close();
                 return true;
            }
         }
         
         // If anything broke in the try block, we log the exception with information
         // on what didn't work
         catch (System.Exception e) when (e is IOException || e is System.FormatException)
         {
             Debug.Log(e);
             return false;
         }
    }

}
