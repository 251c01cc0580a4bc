// Stand-in for the effects pack's demo mover: the scripts only switch it on and off.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour { }
