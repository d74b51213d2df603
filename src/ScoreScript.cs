using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScoreScript : MonoBehaviour {
	
	public bool show;
	
	// The finished text with the score shows only once the game is over.
	public void Update () {
		renderer.enabled = show;
	}
}
