/*
 * Serializable record of a map's display name, the scene to load and a preview texture.
 */
using UnityEngine;

[System.Serializable]
public class LoadLevelInformation
{
    public string mapName;
    public string sceneName;
    public Texture mapPreview;
}
