using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimerScript : MonoBehaviour {
	
	public GameScript game;
	public float layerTime;
	private float timeLeft;
	private bool running;
	private TextMesh text;
	
	public TimerScript() {
		layerTime = 30f;
	}
	
	public void Start () {
		text = GetComponent<TextMesh>();
		StartTimer();
	}
	
	public void StartTimer () {
		timeLeft = layerTime;
		running = true;
	}
	
	public void Update () {
		if(!running)
			return;
		timeLeft -= Time.deltaTime;
		// Ends the layer when the time runs out or Return goes down. NextLayer restarts the timer
		// unless the last layer is done, so after it the timer stays stopped.
		if(timeLeft <= 0 || Input.GetKeyDown(KeyCode.Return)){
			running = false;
			game.NextLayer();
		}
		text.text = "" + Mathf.Round(Mathf.Clamp(timeLeft, 0, layerTime));
	}
}
