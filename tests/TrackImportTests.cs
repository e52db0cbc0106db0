/*
 * Runs the track importer in edit mode against a text file in the temp folder and checks the
 * points it creates. It then rides a path through those points.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Importing a track file in the editor.
public class TrackImportTests : Scene {

	static importTrack Importer (string file) {
		// Puts the importer in edit mode and points the data path at the temp folder, where the
		// test files are written.
		Application.isPlaying = false;
		Application.dataPath = System.IO.Path.GetTempPath ();
		var import = Make<importTrack> ("import");
		import.trackPoint = Host.Prefab ("point").transform;
		import.trackFolder = Make<Transform> ("track");
		import.trackTextFile = file;
		import.makeTrack = true;
		return import;
	}

	[Fact]
	public void EachThreeLinesMakeATrackPointThatARideRunsAlong () {
		string file = Guid.NewGuid () + ".txt";
		// Values come in threes as x, z and y, divided by 1000. So 10000, 0, 500 becomes (10, 0.5,
		// 0), and 10000, 10000, 0 becomes (10, 0, 10).
		File.WriteAllText (System.IO.Path.Combine (System.IO.Path.GetTempPath (), file), "0\n0\n0\n10000\n0\n500\n10000\n10000\n0\n0\n10000\n0\n");
		importTrack import = Importer (file);
		Host.Frame ();
		File.Delete (System.IO.Path.Combine (System.IO.Path.GetTempPath (), file));
		Transform track = import.trackFolder;
		Assert.Equal (4, track.childCount);
		Assert.Equal (new Vector3 (10, 0.5f, 0), track.GetChild (1).position);
		Assert.Equal (new Vector3 (10, 0, 10), track.GetChild (2).position);
		Assert.False (import.makeTrack);

		Application.isPlaying = true;
		var ride = Make<QUARERENLobbyRideEngine> ("ride");
		ride.motionPath = track.gameObject.AddComponent<RidePath> ();
		ride.speed = 10;
		// The closed loop through the four points is about 40 m long.
		Assert.InRange (ride.motionPath.pathInMeters, 40, 50);
		Host.Frame ();
		// One frame at 10 m/s moves the ride 0.2 m from the first point.
		Assert.Equal (0.2f, Vector3.Distance (Vector3.zero, ride.transform.position), 2);
	}

	[Fact]
	public void AMissingFileIsLoggedAndMakesNothing () {
		importTrack import = Importer (Guid.NewGuid () + ".txt");
		var log = new StringWriter ();
		TextWriter error = Console.Error;
		// Standard error is captured so the logged exception can be checked, and is then restored.
		Console.SetError (log);
		Host.Frame ();
		Console.SetError (error);
		Assert.Contains ("FileNotFoundException", log.ToString ());
		Assert.Equal (0, import.trackFolder.childCount);
	}
}
