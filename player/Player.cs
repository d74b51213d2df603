// The start: does the host's part for the Main scene. It reads what the player does from standard
// input, one command a line, runs the frames and prints what is on screen.
using System;
using System.IO;
using UnityEngine;

public static class Player {
	
	public static void Main(string[] args) {
		Begin(args);
		string line;
		while((line = Console.ReadLine()) != null)
			if(!Command(line, Console.Out))
				break;
	}
	
	// LEVEL stands in for the level menu scene, which this project doesn't hold.
	public static void Begin(string[] args) {
		if(args.Length > 0)
			PlayerPrefs.SetInt("CurrentLevel", int.Parse(args[0]));
		Screen.width = 1000;
		Screen.height = 600;
		Time.deltaTime = 0.02f;
		Engine.Clear();
		MainScene.Build();
	}
	
	// Returns false when the run ends: a scene that this project doesn't hold was loaded.
	public static bool Command(string line, TextWriter output) {
		var words = line.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return true;
		if(words[0] == "mouse")
			Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
		else if(words[0] == "down")
			Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
		else if(words[0] == "up")
			Input.Release((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
		else if(words[0] == "frames"){
			for(var i = int.Parse(words[1]); i > 0; i--){
				var level = Engine.Frame();
				if(level == null)
					continue;
				output.WriteLine("Loaded " + level);
				if(level != "Main")
					return false;
				MainScene.Build();
			}
		} else if(words[0] == "show"){
			var prefix = words.Length > 1 ? line.Substring(line.IndexOf(' ')+1) : "";
			foreach(var go in Engine.Objects){
				if(go.renderer == null || !go.renderer.enabled || !go.name.StartsWith(prefix))
					continue;
				var text = go.GetComponent<TextMesh>();
				output.WriteLine(go.name + " " + go.transform.position + (go.renderer.material != null ? " " + go.renderer.material.name : "") + (text != null ? " \"" + text.text + "\"" : ""));
			}
		} else if(words[0] == "prefs"){
			foreach(var pref in PlayerPrefs.All)
				output.WriteLine(pref.Key + " = " + pref.Value);
		} else
			output.WriteLine("Unknown command: " + line);
		return true;
	}
}
