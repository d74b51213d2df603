/*
 * Tests drive the player's own entry points with semicolon-separated command strings, then inspect
 * the scene through Engine.Objects, GameObject.Find and PlayerPrefs. Start resets the static prefs
 * and keys, then rebuilds the scene for a level. Run feeds more commands to the same scene and
 * stops once a scene other than Main is loaded. The helpers turn grid cells into mouse pixels and
 * build clicks, layer painting and the Return press that ends a layer.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays the Main scene through the player's own commands.
public class JobTests {
	
	/// <summary>
	/// Begin only clears the scene, so prefs and held keys left by an earlier test are reset first;
	/// the level reaches CurrentLevel as the first argument.
	/// </summary>
	string Start(int level, string commands) {
		PlayerPrefs.DeleteAll();
		Input.ResetInputAxes();
		Player.Begin(new[]{ "" + level });
		return Run(commands);
	}
	
	/// <summary>
	/// An empty part between semicolons has no words and is skipped. Command returns false when a
	/// scene other than Main loads, and any commands after that are dropped.
	/// </summary>
	static string Run(string commands) {
		var output = new StringWriter();
		foreach(var line in commands.Split(';'))
			if(!Player.Command(line, output))
				break;
		return output.ToString();
	}
	
	// The mouse over grid cell (x, z): 50 pixels a cell, (675, 300) is the cell (0, 0).
	static string Mouse(int x, int z) {
		// For example Mouse(1, 0) gives "mouse 725 300;".
		return "mouse " + (675 + 50*x) + " " + (300 + 50*z) + ";";
	}
	
	static string Click(int x, int z) {
		// One frame passes before the press so the cursor is over the cell first; the button is
		// then held for one frame.
		return Mouse(x, z) + "frames 1;down Mouse0;frames 1;up Mouse0;";
	}
	
	// Paints the 3 x 3 cells a row at a time; the clamp keeps the cursor inside them.
	const string PaintLayer = "mouse 0 250;frames 1;down Mouse0;frames 1;mouse 1000 250;frames 1;mouse 0 300;frames 1;" +
		"mouse 1000 300;frames 1;mouse 0 350;frames 1;mouse 1000 350;frames 1;up Mouse0;";
	
	/// <summary>
	/// GetKeyDown sees Return for exactly one frame, so each use ends exactly one layer.
	/// </summary>
	const string NextLayer = "down Return;frames 1;up Return;";
	
	static int CountUnder(string parent, string prefix) {
		return Engine.Objects.Count(g => g.transform.parent == GameObject.Find(parent).transform && g.name.StartsWith(prefix));
	}
	
	[Fact]
	public void LevelStartsWithBaseGridsTargetAndCamera() {
		Start(1, "frames 1");
		Assert.Equal(25, CountUnder("Grid", "Base "));
		Assert.Equal(25, CountUnder("BaseGrid", "Base "));
		Assert.Equal(27, CountUnder("BaseGrid", "User "));
		// The whole BaseGrid sits about 2000 units along x, the same offset the side camera test
		// shows.
		Assert.All(Engine.Objects.Where(g => g.transform.parent == GameObject.Find("BaseGrid").transform), g => Assert.InRange(g.transform.position.x, 1998f, 2002f));
		Assert.Equal(6f, GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize);
	}
	
	[Fact]
	public void CursorFollowsMouseClampedInsideBaseGrid() {
		Start(1, "frames 1;" + Mouse(1, 0) + "frames 1");
		Assert.Equal("(1, 0.1, 0)", GameObject.Find("Cube(Clone)").transform.position.ToString());
		Run("mouse 0 0;frames 1");
		// Pixel (0, 0) lies left of and below the grid, so the cursor clamps to the corner cell
		// (-1, -1).
		Assert.Equal("(-1, 0.1, -1)", GameObject.Find("Cube(Clone)").transform.position.ToString());
	}
	
	[Fact]
	public void DragPaintsEveryCellBetweenAndRepaintSwapsMaterial() {
		// The trailing space makes the show prefix "Cube ", which excludes the cursor
		// "Cube(Clone)" and lists only placed cubes.
		var shown = Start(1, "frames 1;" + Mouse(-1, 0) + "frames 1;down Mouse0;frames 1;" + Mouse(1, 0) + "frames 1;show Cube ");
		// WriteLine may end lines with "\r\n", so the carriage returns are dropped before
		// comparing.
		Assert.Equal("Cube -1,0,0 (-1, 0, 0) Color1\nCube 0,0,0 (0, 0, 0) Color1\nCube 1,0,0 (1, 0, 0) Color1\n", shown.Replace("\r", ""));
		Run("down Alpha2;frames 1");
		Assert.Equal("Color2", GameObject.Find("Cube 1,0,0").renderer.material.name);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Cube").Length);
	}
	
	[Fact]
	public void ColourSixAndShiftEraseCubesAndOutlines() {
		Start(1, "frames 1;" + Mouse(-1, 0) + "frames 1;down Mouse0;" + Mouse(1, 0) + "frames 2;up Mouse0;down Alpha6;" + Click(1, 0));
		Assert.Null(GameObject.Find("Cube 1,0,0"));
		Assert.Null(GameObject.Find("Vector Cube 1,0,0"));
		Assert.NotNull(GameObject.Find("Vector Cube 0,0,0"));
		Run("up Alpha6;down Alpha1;frames 1;down LeftShift;down Mouse0;" + Mouse(-1, 0) + "frames 1");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Cube"));
		Assert.Null(GameObject.Find("Vector Cube -1,0,0"));
		Assert.Null(GameObject.Find("Vector Cube 0,0,0"));
	}
	
	[Fact]
	public void NumberKeysSelectColourAndLowestHeldWins() {
		Start(1, "frames 1;down Alpha6;frames 1");
		var chooser = GameObject.Find("ColorChooser").GetComponent<ColorScript>();
		Assert.Equal(6, chooser.selectedColor);
		Assert.Equal(2.5f, GameObject.Find("Arrow").transform.localPosition.x);
		Run("down Keypad2;frames 1");
		Assert.Equal(2, chooser.selectedColor);
		Assert.Equal(-1.5f, GameObject.Find("Arrow").transform.localPosition.x);
	}
	
	[Fact]
	public void TimerOrReturnStartsNextLayerAndLowersBothGrids() {
		// At 0.02 s a frame, 1499 frames use 29.98 of the 30 seconds; the next 3 frames pass zero
		// with room for float rounding.
		Start(1, "frames 1499");
		Assert.Equal(0f, GameObject.Find("Grid").transform.position.y);
		Run("frames 3");
		Assert.Equal(-1f, GameObject.Find("Grid").transform.position.y);
		Assert.Equal(-1f, GameObject.Find("BaseGrid").transform.position.y);
		Assert.Equal("30", GameObject.Find("Timer").GetComponent<TextMesh>().text);
		Run(NextLayer + "frames 1");
		Assert.Equal(-2f, GameObject.Find("Grid").transform.position.y);
		Assert.Equal(-2f, GameObject.Find("BaseGrid").transform.position.y);
	}
	
	[Fact]
	public void FinishShowsScoreCountingEachFaultOnceAndKeepsBest() {
		// The finished text is hidden at the start, so show prints nothing for it.
		Assert.Equal("", Start(1, "frames 1;show Finished"));
		var shown = Run(PaintLayer + NextLayer + PaintLayer + NextLayer + PaintLayer + NextLayer + "frames 1;show Finished");
		Assert.Equal("FinishedFont (0, 0, 0) \"Finished! Score: 100 %\"", shown.Trim());
		Assert.Equal(100f, PlayerPrefs.GetFloat("Score1", 0));
		
		// One cube of the wrong colour and one missing: two faults, (27-2)/27.
		Player.Begin(new string[0]);
		Run("frames 1;" + PaintLayer + "down Alpha2;" + Click(0, 0) + "up Alpha2;down LeftShift;" + Click(1, 1) + "up LeftShift;down Alpha1;frames 1;up Alpha1;" +
			NextLayer + PaintLayer + NextLayer + PaintLayer + NextLayer + "frames 1");
		Assert.Equal("Finished! Score: 92.59 %", GameObject.Find("FinishedFont").GetComponent<TextMesh>().text);
		Assert.Equal(100f, PlayerPrefs.GetFloat("Score1", 0));
	}
	
	[Fact]
	public void ReturnAfterFinishLoadsNextLevelOrMenuAndKeysReload() {
		// Three Returns end the three layers; the fourth, after the finish, loads Main again for
		// level 2.
		var shown = Start(1, "frames 1;" + NextLayer + NextLayer + NextLayer + NextLayer);
		Assert.Equal("Loaded Main", shown.Trim());
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel", 0));
		Assert.Equal("Loaded Main", Run("frames 1;down R;frames 1;up R;frames 1").Trim());
		// Loading Levels ends the run, so the show after it never executes.
		Assert.Equal("Loaded Levels", Run("down Escape;frames 1;show").Trim());
		
		shown = Start(10, "frames 1;" + NextLayer + NextLayer + NextLayer + NextLayer + NextLayer + NextLayer + "show");
		Assert.Equal("Loaded Levels", shown.Trim());
		Assert.Equal(11, PlayerPrefs.GetInt("CurrentLevel", 0));
	}
	
	[Fact]
	public void SideCameraFollowsAndPlacedCubeGrowsWithItsOutline() {
		Start(1, "frames 1");
		var cam = GameObject.Find("Main Camera");
		cam.transform.position = new Vector3(3, 10, 1);
		cam.GetComponent<Camera>().orthographicSize = 8;
		Run(Click(0, 0) + "frames 1");
		// Main camera x 3 plus the 2000 offset gives 2003, with the same height and z.
		Assert.Equal("(2003, 10, 1)", GameObject.Find("Side Camera").transform.position.ToString());
		Assert.Equal(8f, GameObject.Find("Side Camera").GetComponent<Camera>().orthographicSize);
		var cube = GameObject.Find("Cube 0,0,0").transform;
		var outline = GameObject.Find("Vector Cube 0,0,0").transform;
		// Right after placing, the cube is still growing, and its outline copies the cube's scale
		// on every frame.
		Assert.InRange(cube.localScale.x, 0.1f, 0.9f);
		Assert.Equal(cube.localScale.ToString(), outline.localScale.ToString());
		Run("frames 10");
		Assert.Equal("(1, 1, 1)", outline.localScale.ToString());
		Assert.Equal(cube.position.ToString(), outline.position.ToString());
	}
}
