/*
 * Serializable pair of an avatar preview transform and its tag name, editable in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class LoadAvatarInformation
{
    public Transform AvatarPreview;
    public string TagName;
}
