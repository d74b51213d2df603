/*
 * Runs a layer-by-layer cube-building round. It loads a target shape for the level stored in
 * PlayerPrefs, builds that shape on a second plate offset 2000 units along x, and lets the player
 * paint cubes on a matching plate one horizontal layer at a time. Update maps the mouse to a grid
 * cell, moves the cursor there and adds, recolors or deletes cubes along the drag path. Every cube
 * is named after its position, so later lookups go through GameObject.Find by name. NextLayer
 * advances the layer or ends the round, and GetScore then compares the player's cube strings with
 * the target list to give a percentage that is kept as the best score for the level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameScript : MonoBehaviour {
	
	/// <summary>
	/// Prefab instantiated for the cursor, for every painted cube and for every plate cube.
	/// </summary>
	public GameObject go;
	private bool gameover;
	/// <summary>
	/// Half-extent of the plate along z. Cells run from -maxHeight to maxHeight, but the cursor is
	/// clamped one cell short of that.
	/// </summary>
	private int maxHeight = 2;
	private int maxWidth = 2;
	/// <summary>
	/// Number of layers in the round. NextLayer ends the round once level+1 reaches this value.
	/// </summary>
	private int maxLevel = 2;
	private GameObject cursor;
	private ColorScript color;
	private GameObject grid;
	/// <summary>
	/// Index of the layer being painted, starting at 0. It is baked into cube names and also drives
	/// the grid's y offset.
	/// </summary>
	private int level;
	/// <summary>
	/// Indexed by selected color minus 1, so colors 1–5 map to slots 0–4. Slot 5 is the material
	/// for plate cubes.
	/// </summary>
	public Material[] colors;
	public Camera cam;
	/// <summary>
	/// Fraction of the screen width that mouseToGrid treats as the play view.
	/// </summary>
	private float viewWidth = 0.65f;
	/// <summary>
	/// (1000,1000) marks "no previous cell yet". Update replaces it with the first mapped cell.
	/// </summary>
	private Vector2 lastPos = new Vector2(1000, 1000);
	private GameObject compGrid;
	private TimerScript timer;
	private TextMesh finishedFont;
	public ScoreScript score;
	/// <summary>
	/// Target entries in "x,layer,z,color" form. GetScore removes entries from this list during
	/// scoring.
	/// </summary>
	private ArrayList compareLevel;
	private ArrayList actualLevel;
	
	public void Start () {
		// compGrid must already be found before LoadLevel runs, because CreateLevel parents the
		// target cubes to it. LoadLevel must also run before the plate generators, since it sets
		// maxWidth and maxHeight.
		cursor = (GameObject)Instantiate(go);
		grid = GameObject.Find("Grid");
		color = GameObject.Find("ColorChooser").GetComponent<ColorScript>();
		compGrid = GameObject.Find("BaseGrid");
		timer = GameObject.Find("Timer").GetComponent<TimerScript>();
		finishedFont = GameObject.Find("FinishedFont").GetComponent<TextMesh>();
		LoadLevel();
		GenerateBaseGrid();
		GenerateBaseCompGrid();
				
		int max = maxHeight;
		if(maxWidth > maxHeight)
			max = maxWidth;
		
		// Fits the larger half-extent plus a margin. For example, a max of 4 gives an orthographic
		// size of 7.
		cam.orthographicSize = (max+10)/2f;
	}
	
	private float modifierCamera;
	/// <summary>
	/// Stays false during the frame in which gameover first applies. This keeps a Return press from
	/// advancing the level on that same frame.
	/// </summary>
	private bool framePassed;
	
	public void Update () {
		if(Input.GetKeyDown(KeyCode.R))
			Application.LoadLevel("Main");
		else if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("Levels");
		
		// Moves the grid down by one unit per layer. New cubes are placed at world y 0, so each
		// one ends up at local height equal to its layer, while the current layer always sits at
		// the same world height.
		int temp = level * -1;
		var tempPos = grid.transform.position;
		tempPos.y = temp;
		grid.transform.position = tempPos;
		// The target plate copies the player grid's height, so both show the same layer offset.
		var temp2 = grid.transform.position.y;
		var tempPos2 = compGrid.transform.position;
		tempPos2.y = temp2;
		compGrid.transform.position = tempPos2;
				
		// World units per screen pixel: the ortho height spans 2*size units over Screen.height
		// pixels. mouseToGrid reads this value, so it must be set first.
		modifierCamera = cam.orthographicSize*2f / Screen.height;
		if(!gameover){
			Vector2 v2 = mouseToGrid();
			v2.x = Mathf.Clamp(v2.x, (maxWidth-1)*-1, maxWidth-1);
			v2.y = Mathf.Clamp(v2.y, (maxHeight-1)*-1, maxHeight-1);
			// A clamped cell can never equal the sentinel, so this only fires before the first
			// frame's cell is stored.
			if(lastPos == new Vector2(1000,1000))
				lastPos = v2;
			
			var tempCursor = cursor.transform.position;
			tempCursor.x = v2.x;
			cursor.transform.position = tempCursor;
			tempCursor = cursor.transform.position;
			tempCursor.y = 0.1f;
			cursor.transform.position = tempCursor;
			tempCursor = cursor.transform.position;
			tempCursor.z = v2.y;
			cursor.transform.position = tempCursor;
			
			if (Input.GetMouseButton(0) && !Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift) ){
				// Steps lastPos at most one cell per axis per pass until it reaches v2, painting
				// every cell in between. This fills gaps when the mouse moves several cells in one
				// frame. Because it is a do-while, the current cell is painted even when the mouse
				// has not moved.
				do{
					if(v2.x < lastPos.x)
						lastPos.x--;
					else if(v2.x > lastPos.x)
						lastPos.x++;
				
					if(v2.y < lastPos.y)
						lastPos.y--;
					else if(v2.y > lastPos.y)
						lastPos.y++;
				
					var go = GameObject.Find("Cube " + lastPos.x + "," + level + "," + lastPos.y);
					// Selected color 6 acts as an eraser. Otherwise the cell is created if empty
					// or recolored if occupied.
					if(go == null && color.selectedColor != 6)
						addCube(lastPos, color.selectedColor);
					else if(go != null && color.selectedColor == 6)
						deleteCube(go);
					else if(go != null)
						go.renderer.material = colors[color.selectedColor-1];
				} while(v2 != lastPos);
			}	else if (Input.GetMouseButton(0) && (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) ) ){
				// Holding Shift while dragging walks the same path but only deletes cubes.
				do{
					if(v2.x < lastPos.x)
						lastPos.x--;
					else if(v2.x > lastPos.x)
						lastPos.x++;
				
					if(v2.y < lastPos.y)
						lastPos.y--;
					else if(v2.y > lastPos.y)
						lastPos.y++;
				
					var go2 = GameObject.Find("Cube " + lastPos.x + "," + level + "," + lastPos.y);
					if(go2 != null)
						deleteCube(go2);
				} while(v2 != lastPos);
			}	else
				lastPos = v2;
					
				
		} else{
			if(Input.GetKeyDown(KeyCode.Return) && framePassed){
				// The stored level is incremented even after level 10, where the Levels scene is
				// loaded instead of Main.
				int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
				PlayerPrefs.SetInt("CurrentLevel", currentLevel+1);
				if(currentLevel == 10)
					Application.LoadLevel("Levels");
				else
					Application.LoadLevel("Main");
			}
			
			framePassed = true;
		}
	}

	public Vector2 mouseToGrid() {
		Vector2 tmp = new Vector2();
		// Subtracting 0.35W and then (W-0.35W)/2 puts the origin at 0.675 of the screen width, the
		// center of the right-hand view. For example, with W=1000, H=600 and size 6, the factor is
		// 0.02, so a mouse x of 775 gives (775-675)*0.02 = 2.
		tmp.x = Mathf.Round((Input.mousePosition.x - Screen.width*(1-viewWidth) - (Screen.width - Screen.width*(1-viewWidth))/2f)*modifierCamera);
		tmp.y = Mathf.Round((Input.mousePosition.y - Screen.height/2f)*modifierCamera);
		return tmp;
	}
		
	public void addCube(Vector2 v2, int selectedColor){
		var cube = (GameObject)Instantiate(go);
		// The cube is placed in world space before parenting, so it lands at world y 0 whatever
		// the grid's current offset.
		cube.transform.position = new Vector3(v2.x, 0, v2.y);
		cube.transform.parent = grid.transform;
		// The name format "Cube x,level,z" is what Update's Find calls and GetCubeString depend
		// on.
		cube.transform.name = "Cube " + v2.x + "," + level + "," + v2.y;
		// The "Cube" tag is what GetStringList uses to collect player cubes for scoring.
		cube.tag = "Cube";
		cube.renderer.material = colors[selectedColor-1];
	}
	
	public void deleteCube(GameObject go){
		// Also destroys any object named "Vector " plus this cube's name, if one exists.
		Destroy(GameObject.Find("Vector " + go.name));
		Destroy(go);
	}
	
	public void CreateBaseCube(int j, int k){
		var cube = (GameObject)Instantiate(go);
		cube.transform.position = new Vector3(j,-1,k);
		cube.transform.parent = grid.transform;
		// Plate cubes get a "Base" name and no tag, so cube lookups and scoring ignore them.
		cube.transform.name = "Base " + j + ",-1," + k;
		cube.renderer.material = colors[5];
	}
	
	public void CreateBaseCompCube(int j, int k){
		var cube = (GameObject)Instantiate(go);
		// The 2000-unit x offset keeps the target plate apart from the player plate.
		cube.transform.position = new Vector3(j+2000,-1,k);
		cube.transform.parent = compGrid.transform;
		cube.transform.name = "Base " + j + ",-1," + k;
		cube.renderer.material = colors[5];
	}
	
	public void GenerateBaseGrid(){
		// Mirrors each (i,j) into four quadrants, skipping duplicate mirrors on the zero axes.
		// This covers -maxWidth..maxWidth by -maxHeight..maxHeight, so maxWidth=maxHeight=2 gives
		// 5*5=25 cubes at y -1.
		for(var i = 0; i <= maxWidth; i++){
			for(var j = 0; j <= maxHeight; j++){
				CreateBaseCube(i, j);
				if(i != 0)
					CreateBaseCube(-1*i, j);
				if(j != 0)
					CreateBaseCube(i, -1*j);				
				if(i != 0 && j != 0)
					CreateBaseCube(-1*i, -1*j);
			}
		}
	}
	
	public void addCube(Vector3 v3, int selectedColor){
		var cube = (GameObject)Instantiate(go);
		// localPosition is set while the cube has no parent, so it acts as the world position.
		// Parenting afterwards keeps that world spot, 2000 units along x.
		cube.transform.localPosition = new Vector3(v3.x+2000, v3.y, v3.z);
		cube.transform.parent = compGrid.transform;
		// These cubes are named "User" and left untagged, so GetStringList never counts them. The
		// name is built from x, the current level and v3.y.
		cube.transform.name = "User " + v3.x + "," + level + "," + v3.y;
		cube.renderer.material = colors[selectedColor-1];
	}
	
	public void GenerateBaseCompGrid(){
		for(var i = 0; i <= maxWidth; i++){
			for(var j = 0; j <= maxHeight; j++){
				CreateBaseCompCube(i, j);
				if(i != 0)
					CreateBaseCompCube(-1*i, j);
				if(j != 0)
					CreateBaseCompCube(i, -1*j);				
				if(i != 0 && j != 0)
					CreateBaseCompCube(-1*i, -1*j);
			}
		}
	}
	
	public string GetLevelText(){
		var arr = GetStringList();
		string tmp = string.Empty;
		foreach(object i in arr){
			// Each entry is followed by "/", so the result ends with a trailing slash, for example
			// "0,0,0,1/1,0,0,2/".
			tmp += i + "/";
		}
		return tmp;
	}
	
	public ArrayList GetStringList(){
		GameObject[] arr = GameObject.FindGameObjectsWithTag("Cube");
		ArrayList tmp = new ArrayList();
		for(var i = 0; i < arr.Length; i++)
			tmp.Add(GetCubeString(arr[i]));
		return tmp;
	}
	
	public string GetCubeString(GameObject go){
		// Stripping "Cube " from a name like "Cube 1,0,-1" and appending the color gives
		// "1,0,-1,3", the same form as a target entry.
		return go.transform.name.Replace("Cube ", string.Empty) + "," + GetColorNumber(go);
	}
	
	public int GetColorNumber(GameObject go){
		// Matches by the material's mainTexture rather than the material itself, returning slot
		// index plus 1. Any texture not in the first five slots yields 6.
		if(go.renderer.material.mainTexture == colors[0].mainTexture)
			return 1;
		else if(go.renderer.material.mainTexture == colors[1].mainTexture)
			return 2;
		else if(go.renderer.material.mainTexture == colors[2].mainTexture)
			return 3;
		else if(go.renderer.material.mainTexture == colors[3].mainTexture)
			return 4;
		else if(go.renderer.material.mainTexture == colors[4].mainTexture)
			return 5;
		else
			return 6;
	}
	
	public void LoadLevel(){
		// Defaults to level 1 when nothing is stored. Each level sets the plate half-extents, the
		// layer count and the target cube list.
		int i = PlayerPrefs.GetInt("CurrentLevel", 1);
		string levelText = null;
		if(i == 1){
			maxHeight = 2;
			maxWidth = 2;
			maxLevel = 3;
			// Entries are "x,layer,z,color" separated by "/", all parsed by CreateLevel.
			levelText = "-1,0,1,1/-1,0,0,1/-1,0,-1,1/0,0,-1,1/1,0,-1,1/1,0,0,1/1,0,1,1/0,0,1,1/0,0,0,1/-1,1," +
			"1,1/-1,1,0,1/-1,1,-1,1/0,1,-1,1/1,1,-1,1/1,1,0,1/1,1,1,1/0,1,1,1/0,1,0,1/-1,2,1,1/-1,2,0,1/-1,2,-1,1/0,2,-1,1/1,2,-1,1/1,2,0,1/1,2,1,1/0,2,1,1/0,2,0,1";
		} else if(i == 2){
			maxHeight = 2;
			maxWidth = 3;
			maxLevel = 6;
			levelText = "-1,0,1,4/-1,0,0,4/-1,0,-1,4/0,0,-1,4/1,0,-1,4/1,0,0,4/1,0,1,4/0,0,1,4/0,0,0,4/-2,1,1,4/-2,1,0,4/-2,1,-1,4/-1,1,-1,4/0,1,-1,4/1,1,-1,4/2,1" +
			",-1,4/2,1,0,4/2,1,1,4/1,1,1,4/0,1,1,4/-1,1,1,4/-1,1,0,4/0,1,0,4/1,1,0,4/-2,2,1,4/-2,2,0,4/-2,2,-1,4/-1,2,-1,4/0,2,-1,4/1,2,-1,4/2,2,-1,4/2,2,0,4/2,2,1,4/" +
			"1,2,1,4/0,2,1,4/-1,2,1,4/-1,2,0,4/0,2,0,4/1,2,0,4/-2,3,1,4/-2,3,0,4/-2,3,-1,4/-1,3,-1,4/0,3,-1,4/1,3,-1,4/2,3,-1,4/2,3,0,4/2,3,1,4/1,3,1,4/0,3,1,4/-1,3" +
			",1,4/-1,3,0,4/0,3,0,4/-2,4,1,4/-2,4,0,4/-2,4,-1,4/-1,4,-1,4/0,4,-1,4/1,4,-1,4/2,4,-1,4/2,4,0,4/2,4,1,4/1,4,1,4/0,4,1,4/-1,4,1,4/-1,4,0,4/0,4,0,4/1,4,0,4/" +
			"-1,5,1,4/-1,5,0,4/-1,5,-1,4/0,5,-1,4/1,5,-1,4/1,5,0,4/1,5,1,4/0,5,1,4/0,5,0,4/1,3,0,4";
		} else if(i == 3){
			maxHeight = 2;
			maxWidth = 2;
			maxLevel = 6;
			levelText = "-1,0,1,5/1,0,1,5/-1,0,-1,5/1,0,-1,5/-1,1,1,5/1,1,1,5/-1,1,-1,5/1,1,-1,5/-1,2,1,5/-1,2,0,5/-1,2,-1,5/0,2,-1,5/1,2,-1,5/1,2,1,5/0,2,1,5/0,2,0,5/1,2," +
			"0,5/0,3,1,5/-1,4,1,5/0,4,1,5/1,4,1,5/-1,3,1,5/1,3,1,5/-1,5,1,5/0,5,1,5/1,5,1,5";
		} else  if(i == 4){
			maxHeight = 2;
			maxWidth = 4;
			maxLevel = 7;
			levelText = "0,0,1,1/0,0,0,1/0,0,-1,1/-1,1,1,1/-1,1,0,1/-1,1,-1,1/0,1,-1,1/" +
			"1,1,-1,1/1,1,0,1/1,1,1,1/0,1,1,1/0,1,0,1/-2,2,1,1/-2,2,0,1/-2,2,-1,1/" +
			"-1,2,-1,1/0,2,-1,1/1,2,-1,1/2,2,-1,1/2,2,0,1/2,2,1,1/1,2,1,1/0,2,1,1/" +
			"-1,2,1,1/-1,2,0,1/0,2,0,1/1,2,0,1/-2,4,1,1/-2,4,-1,1/-1,4,-1,1/-1,4,1,1/" +
			"1,4,1,1/1,4,-1,1/2,4,-1,1/2,4,1,1/-2,3,1,1/-3,3,1,1/-3,3,0,1/-3,3,-1,1/" +
			"-2,3,-1,1/-1,3,-1,1/0,3,-1,1/1,3,-1,1/2,3,-1,1/3,3,-1,1/3,3,0,1/3,3,1,1/" +
			"2,3,1,1/1,3,1,1/0,3,1,1/-1,3,1,1/-2,3,0,1/-1,3,0,1/0,3,0,1/1,3,0,1/2,3,0,1/" +
			"-3,4,1,1/-3,4,0,1/-3,4,-1,1/0,4,-1,1/3,4,-1,1/3,4,0,1/3,4,1,1/0,4,1,1/" +
			"-2,4,0,1/-1,4,0,1/0,4,0,1/1,4,0,1/2,4,0,1/-3,5,1,1/-3,5,0,1/-3,5,-1,1/" +
			"-2,5,-1,1/-1,5,-1,1/0,5,-1,1/1,5,-1,1/2,5,-1,1/3,5,-1,1/3,5,0,1/3,5,1,1/" +
			"2,5,1,1/1,5,1,1/0,5,1,1/-1,5,1,1/-2,5,1,1/-2,5,0,1/-1,5,0,1/0,5,0,1/1,5,0,1/" +
			"2,5,0,1/-2,6,1,1/-2,6,0,1/-2,6,-1,1/-1,6,-1,1/-1,6,0,1/-1,6,1,1/1,6,1,1/2,6,1,1/" +
			"2,6,0,1/1,6,0,1/1,6,-1,1/2,6,-1,1";
		} else if( i ==5){
			maxHeight = 2;
			maxWidth = 2;
			maxLevel = 3;
			levelText = "-1,0,1,1/-1,0,0,1/-1,0,-1,1/0,0,-1,1/1,0,-1,1/1,0,0,1/1,0,1,1/0,0,1,1/0,0,0,1/1,1,0,2/" +
			"0,1,0,2/-1,1,0,2/-1,1,1,2/0,1,1,2/1,1,1,2/-1,2,1,3/0,2,1,3/1,2,1,3";
		} else if( i ==6){
			maxHeight = 2;
			maxWidth = 2;
			maxLevel = 6;
			levelText = "0,0,0,2/0,1,0,2/0,2,0,2/1,1,0,2/-1,1,0,2/-1,5,-1,4/0,5,-1,4/1,5,-1,4/-1,4,-1,4/0,4,-1,5/1,4,-1,4/-1,3,-1,4/" +
			"0,3,-1,4/1,3,-1,4/0,3,0,2/0,4,0,2";
		} else if( i ==7){
			maxHeight = 4;
			maxWidth = 4;
			maxLevel = 9;
			levelText = "-1,0,0,5/1,0,0,5/0,0,0,5/0,0,-1,5/0,0,1,5/-1,1,0,5/0,1,-1,5/1,1,0,5/0,1,1,5/0,1,0,5/" +
			"0,2,3,2/0,2,2,2/0,2,1,2/0,2,0,2/0,2,-1,2/0,2,-2,2/0,2,-3,2/-3,2,0,2/-2,2,0,2/-1,2,0,2/1,2,0,2/2,2,0,2/3,2,0,2/-1,2,2,2" +
			"/-1,2,1,2/-2,2,1,2/-2,2,-1,2/-1,2,-1,2/-1,2,-2,2/1,2,-2,2/1,2,-1,2/2,2,-1,2/1,2,1,2/2,2,1,2/1,2,2,2/0,3,2,2/0,3,1,2/0,3," +
			"0,2/0,3,-1,2/0,3,-2,2/-2,3,0,2/-1,3,0,2/1,3,0,2/2,3,0,2/1,3,1,2/1,3,-1,2/-1,3,1,2/-1,3,-1,2/0,4,2,2/0,4,1,2/0,4,0,2/" +
			"0,4,-1,2/0,4,-2,2/-2,4,0,2/-1,4,0,2/1,4,0,2/2,4,0,2/1,4,1,2/1,4,-1,2/-1,4,-1,2/-1,4,1,2/0,5,1,2/0,5,0,2/0,5,-1,2/-1,5,0,2/" +
			"1,5,0,2/0,6,1,2/0,6,0,2/0,6,-1,2/-1,6,0,2/1,6,0,2/0,7,0,2/0,8,0,2";
		} else if(i == 8){
			maxHeight = 3;
			maxWidth = 4;
			maxLevel = 7;
			levelText = "-2,0,1,1/-1,0,1,1/0,0,1,1/1,0,-2,1/1,0,-1,1/1,0,0,1/1,0,1,1/1,0,2,1/0,0,2,1/" +
			"-1,0,2,1/-2,0,2,1/-3,0,2,1/2,0,2,1/2,0,1,1/2,0,0,1/2,0,-1,1/2,0,-2,1/3,0,-2,1/3,0,-1,1/3,0,0,1/3,0,2,1/-3,0,-2,1/-2,0,-2,5/-1,0,-2,5/0,0,-2,1/" +
			"-3,0,1,1/-3,0,0,1/-3,0,-1,1/-2,0,-1,1/-1,0,-1,1/0,0,-1,1/0,0,0,1/3,0,1,1/-1,0,0,1/-2,0,0,1/-3,1,2,1/-2,1,2,1/-1,1," +
			"2,1/0,1,2,1/1,1,2,1/2,1,2,1/3,1,2,1/3,1,-2,1/2,1,-2,3/1,1,-2,3/0,1,-2,1/-1,1,-2,5/-2,1,-2,5/-3,1,-2,1/-3,1,1,1/" +
			"-2,1,1,1/-1,1,1,1/0,1,1,1/1,1,1,1/2,1,1,1/3,1,1,1/3,1,0,1/3,1,-1,1/2,1,-1,1/1,1,-1,1/0,1,-1,1/-1,1,-1,1/-2,1,-1,1/" +
			"-3,1,-1,1/-3,1,0,1/-2,1,0,1/-1,1,0,1/0,1,0,1/1,1,0,1/2,1,0,1/-1,2,-2,5/0,2,-2,1/1,2,-2,3/-2,2,-2,5/-3,2,-2,1/" +
			"-3,2,2,1/-2,2,2,1/-1,2,2,1/0,2,2,1/1,2,2,1/2,2,2,1/3,2,2,1/3,2,-2,1/2,2,-2,3/2,2,-1,1/2,2,0,1/2,2,1,1/3,2,1,1/3,2,0,1/" +
			"3,2,-1,1/1,2,-1,1/0,2,-1,1/-1,2,-1,1/-2,2,-1,1/-3,2,-1,1/-3,2,0,1/-2,2,0,1/-1,2,0,1/0,2,0,1/1,2,0,1/1,2,1,1/0,2,1,1/" +
			"-1,2,1,1/-2,2,1,1/-3,2,1,1/-1,3,-1,1/3,3,2,1/2,3,2,1/1,3,2,1/0,3,2,1/-1,3,2,1/-2,3,2,1/-3,3,1,1/-3,3,2,1/-3,3," +
			"0,1/-3,3,-1,1/-2,3,-1,1/3,3,0,1/3,3,1,1/2,3,1,1/1,3,1,1/0,3,0,1/-1,3,0,1/-2,3,0,1/-2,3,1,1/-1,3,1,1/0,3,1,1/" +
			"2,3,0,1/1,3,0,1/0,3,-1,1/3,3,-1,1/2,3,-1,1/1,3,-1,1/-3,3,-2,1/-2,3,-2,1/-1,3,-2,1/0,3,-2,1/1,3,-2,1/2,3,-2,1/" +
			"3,3,-2,1/-3,4,0,5/-3,4,-1,5/-3,4,-2,5/-2,4,-2,5/-1,4,-2,5/0,4,-2,5/1,4,-2,5/2,4,-2,5/3,4,-2,5/-3,4,2,5/-2,4,2,5/" +
			"-1,4,2,5/0,4,2,5/1,4,2,5/2,4,2,5/3,4,2,5/3,4,1,5/3,4,0,5/3,4,-1,5/2,4,-1,5/1,4,-1,5/-1,4,-1,5/-2,4,-1,5/-2,4,0,5/" +
			"-2,4,1,5/-3,4,1,5/-1,4,1,5/0,4,1,5/1,4,1,5/2,4,1,5/2,4,0,5/1,4,0,5/0,4,0,5/-1,4,0,5/0,4,-1,5/-3,5,1,5/-2,5,1,5/" +
			"-1,5,1,5/0,5,1,5/1,5,1,5/2,5,1,5/3,5,1,5/-3,5,0,5/-2,5,0,5/-1,5,0,5/0,5,0,5/1,5,0,5/2,5,0,5/3,5,0,5/-3,5,-1,5" +
			"/-2,5,-1,5/-1,5,-1,5/0,5,-1,5/1,5,-1,5/2,5,-1,5/3,5,-1,5/-3,6,0,5/-2,6,0,5/-1,6,0,5/0,6,0,5/1,6,0,5/2,6,0,5/3,6,0,5";
		} else if(i==9){
			maxHeight = 4;
			maxWidth = 4;
			maxLevel = 1;
			levelText = "-3,0,3,2/-3,0,2,2/-3,0,1,2/-3,0,0,2/-3,0,-1,2/-3,0,-2,2/-3,0,-3,2/-2,0,-3,2/-1,0,-3,2/0,0,-3,2/" +
			"1,0,-3,2/2,0,-3,2/3,0," +
			"-3,2/3,0,-2,2/3,0,-1,2/3,0,0,2/3,0,1,2/3,0,2,2/3,0,3,2/2,0,3,2/1,0,3,2/0,0,3,2/-1,0,3,2/-2,0,3,3/-1,0,2,2/-1,0,1,2/-1,0,0,2/" +
			"-1,0,-1,2/0,0,-1,2/1,0,-1,2/1,0,0,2/1,0,1,2/-2,0,2,3/-2,0,1,3/-2,0,0,3/-2,0,-1,3/-2,0,-2,3/-1,0,-2,3/0,0,-2,3/1,0,-2,3/2,0,-2,3/2,0,-1,3/2,0,0,3/2,0,1,3/2,0,2,3/1,0,2,3/0,0,2,3/0,0,1,3/0,0,0,3";
		} else if(i==10){
			maxHeight = 3;
			maxWidth = 6;
			maxLevel = 5;
			levelText = "1,0,0,2/1,0,-2,2/-2,0,0,2/-2,0,-2,2/3,1,0,2/3,1,-1,2/3,1,-2,2/2,1,-2,2/2,1,-1,2/2,1,0,2/1,1,0,2/0,1,0,2/" +
			"-1,1,0,2/-2,1,0,2/-3,1,-1,2/-2,1,-2,2/-2,1,-1,2/-1,1,-2,2/0,1,-2,2/0,1,-1,2/1,1,-1,2/-1,1,-1,2/1,1,-2,2/1,2,-2,2/1,2,-1,2/" +
			"1,2,0,2/0,2,0,2/0,2,-1,2/0,2,-2,2/-1,2,-2,2/-2,2,-2,2/-1,2,0,2/-1,2,-1,2/-2,2,-1,2/-3,2,-1,2/-2,2,0,2/-4,2,-1,2/1,3,0,2/1,3,-1,2/1,3,-2,2/" +
			"2,3,-2,2/2,3,-1,2/2,3,0,2/3,3,0,2/3,3,-1,2/3,3,-2,2/2,2,-1,1/2,2,0,1/3,2,-1,1/4,2,-1,1/5,2,-1,1/-3,1,0,2/-3,2,0,2/-4,2,0,2/-5,2,0,2/" +
			"-5,2,1,2/-5,2,2,2/-4,2,1,2/2,4,-1,2/2,4,-2,3/2,4,0,3/1,4,0,2/1,4,-1,2/1,4,-2,2/2,2,-2,1";
		}
		// A stored level outside 1–10 leaves levelText null, and the Split call in CreateLevel
		// then throws.
		compareLevel = CreateLevel(levelText);
	}
	
	public ArrayList CreateLevel(string lvl){
		ArrayList tmp = new ArrayList();
		// Each entry is kept verbatim for scoring and also built as a visible target cube.
		// int.Parse throws on any field that is not an integer.
		string[] levelSplit = lvl.Split(new char[]{'/'});
		for(var i = 0; i < levelSplit.Length; i++){
			string[] cubeSplit = levelSplit[i].Split(new char[]{','});
			tmp.Add(levelSplit[i]);
			addCube(new Vector3(int.Parse(cubeSplit[0]), int.Parse(cubeSplit[1]), int.Parse(cubeSplit[2])), int.Parse(cubeSplit[3]));
		}
		return tmp;
	}
	
	public void NextLayer(){
		// With maxLevel 3, layers 0, 1 and 2 are played, and the call made on layer 2 ends the
		// round.
		if(level+1 >= maxLevel){
			gameover = true;
			score.show = true;
			// Replaces the "[SCORE]" placeholder in the finish text with the computed percentage.
			// GetScore is only called here.
			finishedFont.text = finishedFont.text.Replace("[SCORE]", GetScore());
			// Moves the cursor far away along z once painting stops.
			cursor.transform.position = new Vector3(0,0,5000);
		} else{
			level++;
			timer.StartTimer();
		}
	}
	
	public string GetScore(){
		actualLevel = GetStringList();
		var faultNumber = 0;
		foreach(object i in actualLevel){
			// A player cube with no exact match counts one fault. The target entry with the same
			// position is then removed, found by dropping the ",N" color suffix, so a wrong color
			// is not counted again as a missing cube in the second loop.
			if(!compareLevel.Contains(i.ToString())){
				// CASE: Colorchange
				faultNumber++;
				RemoveStringStartingWith(i.ToString().Substring(0, i.ToString().Length - 2));
			}
		}
		
		foreach(object j in compareLevel){
			// Every remaining target entry absent from the player's list counts one more fault.
			if(!actualLevel.Contains(j.ToString())){
				faultNumber++;
			}
		}
		
		// The count of paintable cells times the number of layers. For example, 2, 2 and 3 give
		// 3*3*3 = 27, and 2 faults then score (25/27)*100, rounded to 92.59.
		float totalPosition = ((maxHeight-1)*2+1)*((maxWidth-1)*2+1)*maxLevel;
		var tmp = ((totalPosition - faultNumber)/totalPosition)*100;
		var currentScore = PlayerPrefs.GetFloat("Score" + PlayerPrefs.GetInt("CurrentLevel", 1), 0.0f);
		// The stored best is only replaced when this result is equal or higher.
		if(currentScore <= tmp)
			PlayerPrefs.SetFloat("Score" + PlayerPrefs.GetInt("CurrentLevel", 1), Mathf.Round(tmp*100)/100);
		return Mathf.Round(tmp*100)/100 + " %";
	}
	
	public void RemoveStringStartingWith(string str){
		foreach(object i in compareLevel){
			// Removes only the first matching entry. The break also stops the loop right after the
			// list is changed.
			if(i.ToString().StartsWith(str)){
				compareLevel.Remove(i);
				break;
			}
		}
	}
}
