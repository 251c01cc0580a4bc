/*
 * Holds an identifier, an array of related values and an unlocked flag behind read-write
 * properties; the constructor starts it locked.
 */
using UnityEngine;
public class Achievement : MonoBehaviour
{
	private string mName;
	private System.Array mProps;
	private bool mUnlocked;
	public Achievement( string theId, System.Array theRelatedProps )
	{
		mName=theId;
		mProps=theRelatedProps;
		mUnlocked=false;
	}
	
	public string MName {
		get {
			return this.mName;
		}
		set {
			mName = value;
		}
	}
	
	public System.Array MProps {
		get {
			return this.mProps;
		}
		set {
			mProps = value;
		}
	}
	
	public bool MUnlocked {
		get {
			return this.mUnlocked;
		}
		set {
			mUnlocked = value;
		}
	}
}
