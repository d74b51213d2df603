// The Main scene as its scene file would hold it, built in code: the host's part, since the
// scenes are not written. The art is blank: each material has its own empty texture.
using UnityEngine;

/// <summary>
/// The Cube set up below is a prefab outside the scene, so its CubeScript never runs; only its
/// Instantiate copies, named "Cube(Clone)", join the scene and get updated.
/// </summary>
public static class MainScene {
	
	public static void Build() {
		var cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 10, 0);
		var sideCam = new GameObject("Side Camera");
		sideCam.AddComponent<Camera>();
		// BaseCamScript gets the main camera here; the side camera test later expects the side
		// camera to match it, shifted 2000 units along x.
		sideCam.AddComponent<BaseCamScript>().userCam = cam;
		
		// Grid and BaseGrid start empty; the tests count the cubes that end up parented to them
		// after the first frame.
		new GameObject("Grid");
		new GameObject("BaseGrid");
		
		var chooser = new GameObject("ColorChooser");
		chooser.transform.position = new Vector3(-10, 0, 0);
		chooser.AddComponent<ColorScript>().cam = cam;
		var arrow = new GameObject("Arrow");
		arrow.transform.parent = chooser.transform;
		arrow.transform.localPosition = new Vector3(-2.5f, 0, 1);
		arrow.AddComponent<Renderer>().material = MakeMaterial("Arrow");
		
		var timer = new GameObject("Timer");
		timer.AddComponent<TextMesh>();
		timer.AddComponent<Renderer>();
		var timerScript = timer.AddComponent<TimerScript>();
		
		var finished = new GameObject("FinishedFont");
		finished.AddComponent<TextMesh>().text = "Finished! Score: [SCORE]";
		finished.AddComponent<Renderer>();
		
		// Engine.Prefab keeps this object out of Engine.Objects, so GameObject.Find and show never
		// see it.
		var cube = Engine.Prefab("Cube");
		cube.AddComponent<Renderer>().material = MakeMaterial("Cursor");
		cube.AddComponent<CubeScript>().lineMaterial = MakeMaterial("Line");
		
		var game = new GameObject("Game").AddComponent<GameScript>();
		game.go = cube;
		// Slots 0 to 4 get Color1 to Color5 and slot 5 gets Base, so the array always holds six
		// materials.
		game.colors = new Material[6];
		for(var i = 0; i < 5; i++)
			game.colors[i] = MakeMaterial("Color" + (i+1));
		game.colors[5] = MakeMaterial("Base");
		game.cam = cam;
		// The ScoreScript sits on the finished text so that its Update hides that text's renderer
		// until show is set.
		game.score = finished.AddComponent<ScoreScript>();
		// Set before any frame runs, because TimerScript.Update calls game.NextLayer as soon as a
		// layer ends.
		timerScript.game = game;
	}
	
	/// <summary>
	/// Each material gets its own empty Texture, and its name is what show prints after an object's
	/// position.
	/// </summary>
	static Material MakeMaterial(string name) {
		var material = new Material();
		material.name = name;
		material.mainTexture = new Texture();
		return material;
	}
}
