/*
 * Covers the level loading scripts. Trigger builds an s_LoadLevel component with a sphere, a
 * GUIText message and GUITexture overlays; a visitor sphere is moved onto it, and the test reads
 * the overlays, the static levelfinder.location_change code and Host.loadedLevel. s_LevelStarter
 * and s_LevelStarter4 are checked to move a visitor to one of the numbered start spots chosen by
 * that code. Host.Reset and zeroing location_change between cases stop state from one case
 * reaching the next.
 */
using System;
using UnityEngine;
using Xunit;

// The bootstrap and level manager, the load triggers, and arrival placement.
public class LevelTests : Scene {

	/// <summary>
	/// The order pairs row by row with the expected table in
	/// EachTriggerShowsItsOverlaySetsItsCodeAndLoadsItsScene.
	/// </summary>
	static readonly Type[] triggers = {
		typeof (s_LoadLevel_1_2), typeof (s_LoadLevel_1_3), typeof (s_LoadLevel_1_4a), typeof (s_LoadLevel_1_4b),
		typeof (s_LoadLevel_1_4c), typeof (s_LoadLevel_2_1), typeof (s_LoadLevel_3_1a), typeof (s_LoadLevel_3_1b),
		typeof (s_LoadLevel_4_1a), typeof (s_LoadLevel_4_1b), typeof (s_LoadLevel_4_1c) };

	// A load trigger as a scene holds it: its message text, its loading and not-ready overlays.
	static dynamic Trigger (Type type, Vector3 position) {
		// AddComponent(Type) returns a Component, so dynamic is what lets msg, myObject and
		// myObject2 be set on the concrete types.
		dynamic t = new GameObject (type.Name).AddComponent (type);
		t.transform.position = position;
		Sphere (t, 1);
		t.msg = Make<GUIText> ("msg");
		t.msg.text = "Loading";
		t.myObject = new GameObject ("loading");
		t.myObject.AddComponent<GUITexture> ();
		// Only some trigger types declare myObject2, the not-ready overlay; GetField finds only
		// public fields.
		if (type.GetField ("myObject2") != null) {
			t.myObject2 = new GameObject ("not ready");
			t.myObject2.AddComponent<GUITexture> ();
		}
		return t;
	}

	static GUITexture Overlay (GameObject go) {
		return go.GetComponent<GUITexture> ();
	}

	[Fact]
	public void BootstrapKeepsOneLevelManagerThatEveryLoadTriggerCounts () {
		GameObject prefab = Host.Prefab ("manager");
		prefab.AddComponent<s_LevelManager> ();
		dynamic first = null;
		// The builder runs on each Host.Load of "scene", so the second load brings a fresh
		// bootstrap and a fresh set of triggers.
		Host.Register ("scene", () => {
			Make<s_bootstrap> ("bootstrap").prefabLM = prefab;
			foreach (Type type in triggers) {
				dynamic trigger = Trigger (type, new Vector3 (0, 0, 100));
				// first is the first trigger of the first load; ?? keeps it on the second load.
				first = first ?? trigger;
			}
		});
		Host.Load ("scene");
		Host.Frame ();
		GameObject manager = GameObject.Find ("LevelManager");
		// getTimes counts one per trigger in the scene, so 11 after the first load.
		Assert.Equal (triggers.Length, manager.GetComponent<s_LevelManager> ().getTimes ());
		Assert.Equal (" ", (string)first.msg.text);
		Assert.Null (GameObject.Find ("bootstrap"));

		Host.Load ("scene");
		Host.Frame ();
		// After the second load the same manager object is still found, and its count reaches 2 ×
		// 11 = 22.
		Assert.Same (manager, GameObject.Find ("LevelManager"));
		Assert.Equal (2 * triggers.Length, manager.GetComponent<s_LevelManager> ().getTimes ());
	}

	[Fact]
	public void EachTriggerShowsItsOverlaySetsItsCodeAndLoadsItsScene () {
		// Row i gives trigger i's location code and scene; for example s_LoadLevel_1_2 sets 21 and
		// loads JII_S2_Ride.
		object[,] expected = {
			{ 21, "JII_S2_Ride" }, { 31, "JII_S3_Theater" }, { 41, "JII_S4_Works" }, { 42, "JII_S4_Works" },
			{ 43, "JII_S4_Works" }, { 11, "JII_S1_Outside" }, { 12, "JII_S1_Outside" }, { 13, "JII_S1_Outside" },
			{ 14, "JII_S1_Outside" }, { 15, "JII_S1_Outside" }, { 16, "JII_S1_Outside" } };
		for (int i = 0; i < triggers.Length; i++) {
			Host.Reset ();
			// location_change is static, so it is zeroed per case and the asserted code can only
			// come from this trigger.
			levelfinder.location_change = 0;
			dynamic trigger = Trigger (triggers[i], new Vector3 (0, 0, 10));
			Transform visitor = Make<Transform> ("visitor");
			Sphere (visitor, 0.5f);
			Host.Frame ();
			Assert.False (Overlay (trigger.myObject).enabled);

			visitor.position = new Vector3 (0, 0, 10);
			Host.Frame ();
			Assert.True (Overlay (trigger.myObject).enabled);
			Assert.Equal (expected[i, 0], levelfinder.location_change);
			Assert.Equal (expected[i, 1], Host.loadedLevel);
		}
	}

	[Fact]
	public void ALevelNotYetStreamedShowsNotReadyUntilTheVisitorLeaves () {
		// Level index 1 is set to half streamed; any level not set reports 1.
		Host.SetStreamProgress (1, 0.5f);
		dynamic trigger = Trigger (typeof (s_LoadLevel_1_2), new Vector3 (0, 0, 10));
		Transform visitor = Make<Transform> ("visitor");
		Sphere (visitor, 0.5f);
		Host.Frame ();
		visitor.position = new Vector3 (0, 0, 10);
		Host.Frame ();
		Assert.True (Overlay (trigger.myObject2).enabled);
		Assert.False (Overlay (trigger.myObject).enabled);
		// The not-ready overlay shows in place of the loading one, and no scene is requested.
		Assert.Null (Host.loadedLevel);

		visitor.position = Vector3.zero;
		Host.Frame ();
		Assert.False (Overlay (trigger.myObject2).enabled);
	}

	static Transform Spot (int i) {
		return Make<Transform> ("start" + i, new Vector3 (i, 0, 0));
	}

	[Fact]
	public void ArrivalPlacesTheVisitorByCodeAndAsksForTheZoneMusic () {
		// Each row holds the code, the visitor's expected x and the music zone. Spot i is at x i,
		// so code 12 puts the visitor on start2 at x 2 with zone 4; code 0 gives x 0, on no spot.
		int[,] expected = { { 0, 0, 1 }, { 11, 1, 2 }, { 12, 2, 4 }, { 13, 3, 1 }, { 14, 4, 3 }, { 15, 5, 3 }, { 16, 6, 3 } };
		for (int i = 0; i < expected.GetLength (0); i++) {
			Host.Reset ();
			levelfinder.location_change = expected[i, 0];
			var starter = Make<s_LevelStarter> ("starter");
			starter.target = new GameObject ("visitor");
			starter.Musicman = Make<MusicManager> ("music");
			starter.startPosition = Spot (1);
			starter.startPosition2 = Spot (2);
			starter.startPosition3 = Spot (3);
			starter.startPosition4 = Spot (4);
			starter.startPosition5 = Spot (5);
			starter.startPosition6 = Spot (6);
			Host.Frame ();
			Assert.Equal (expected[i, 1], starter.target.transform.position.x);
			Assert.Equal (expected[i, 2], starter.Musicman.oldMusicZone);
		}
	}

	[Fact]
	public void TheWorksStarterPlacesTheVisitorByItsOwnCodes () {
		for (int code = 41; code <= 43; code++) {
			Host.Reset ();
			levelfinder.location_change = code;
			var starter = Make<s_LevelStarter4> ("starter");
			starter.target = new GameObject ("visitor");
			starter.startPosition = Spot (1);
			starter.startPosition2 = Spot (2);
			starter.startPosition3 = Spot (3);
			Host.Frame ();
			// Codes 41 to 43 pick start1 to start3, so code minus 40 is both the spot number and
			// its x.
			Assert.Equal (code - 40, starter.target.transform.position.x);
		}
	}
}
