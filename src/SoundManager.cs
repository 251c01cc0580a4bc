/*
 * Every five seconds, starting one second after Start, plays a random clip from audios indices 0
 * to 3.
 */
using System;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioClip[] audios;

	public AudioSource audioSource;

	private void Start()
	{
		InvokeRepeating("PlaySound", 1f, 5f);
	}

	public void PlaySound()
	{
		this.audioSource.clip = this.audios[UnityEngine.Random.Range(0, 4)];
		this.audioSource.Play();
	}
}
