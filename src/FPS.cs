/*
 * Shows the frame rate in a Text, refreshed about once per second.
 */
using UnityEngine;
using UnityEngine.UI;
public class FPS : MonoBehaviour {

	public Text Text;

	float counter;
	int frames;
	float fps;


	protected virtual void Update() {
		counter += Time.deltaTime;
		frames++;
		if (counter >= 1f) {
			// Example: 62 frames over 1.02 s gives 60.8, shown as "61"; the counters then restart.
			fps = frames / counter;
			counter = 0f;
			frames = 0;
		}
		if (Text != null) {
			Text.text = "FPS: " + fps.ToString("0");
		}
	}
}
