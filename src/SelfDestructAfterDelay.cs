/*
 * Asks Unity to destroy the GameObject four seconds later, repeating the request every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class SelfDestructAfterDelay : MonoBehaviour
{
    public virtual void Update() => Destroy(gameObject, 4f);
}
