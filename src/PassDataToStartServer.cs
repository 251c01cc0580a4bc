/*
 * Stores the trimmed server name, password and description in StaticClass, then loads GameStart
 * unless the name is blank.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassDataToStartServer : MonoBehaviour
{

    public Text serverName;
    public Text serverPassword;
    public Text serverDescription;
	public Text alert;

    public void PassData()
    {
        StaticClass.ServerName = serverName.text.Trim();
        StaticClass.Password = serverPassword.text.Trim();
        StaticClass.serverDescription = serverDescription.text.Trim();
		
		
		// A blank or whitespace-only name shows the alert instead, though the values are already
		// stored.
		if (serverName.text.Trim() == string.Empty || serverName.text.Trim()==null){
			alert.text="Insert Server Name!";
		} else 
			Application.LoadLevel("GameStart");
    }
}
