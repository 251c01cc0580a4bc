/// <summary>
/// One key mapping: the action's name and the name of the key that Input reads for it.
/// </summary>
public class InputManager {
	public string key;
	public string keyname;
}
