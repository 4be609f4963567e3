/*
 * Each Update moves alpha toward 1 after FadeIn or 0 after FadeOut by at most deltaTime divided by
 * seconds, so a full fade takes that many seconds.
 */
using System;
using UnityEngine;

public class Fader : MonoBehaviour {
	public static Fader Instance;
	public float alpha;
	private float target;
	private float speed;

	void Awake () {
		Instance = this;
	}

	public void FadeIn (float seconds) {
		target = 1;
		speed = 1 / seconds;
	}

	public void FadeOut (float seconds) {
		target = 0;
		speed = 1 / seconds;
	}

	void Update () {
		float step = speed * Time.deltaTime;
		alpha += Math.Clamp (target - alpha, -step, step);
	}
}
