using UnityEngine;

/// <summary>
/// The scene's experience counter. Enemies report the experience of each kill here.
/// </summary>
public class GetEx : MonoBehaviour {
	public static GetEx Instance;

	void Awake () {
		Instance = this;
	}

	public void PlayerGetEx(int ex){
		StaticClass.TotalExOfPlayer += ex;
	}
}
