/*
 * On Awake, activates the story level configuration and sets the level arguments and current level
 * name.
 */
using UnityEngine;
using MadLevelManager;

public class Default : MonoBehaviour {
    public MadLevelConfiguration configuration_story;

    void Awake()
    {
        configuration_story.active = true;
        MadLevelManager.MadLevel.arguments = "1";
        MadLevelManager.MadLevel.currentLevelName = "GameStart1";
    }
}
