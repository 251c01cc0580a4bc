// Stand-in for the on-screen controls plug-in's input reader: here it reads the same keys as the
// engine's Input.
using UnityEngine;

public static class CFInput
{
	public static bool GetKey(KeyCode key) { return Input.GetKey(key); }
	public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
}
