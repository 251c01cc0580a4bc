/*
 * Destroys its GameObject deadTime seconds after Awake; later edits to deadTime have no effect.
 */
using System;
using UnityEngine;

[Serializable]
public class DeadTime : MonoBehaviour
{
    public float deadTime;

    public virtual void Awake() => Destroy(gameObject, deadTime);
}
