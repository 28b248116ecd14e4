/*
 * Writes value into the animator's "switch" integer every frame, so edits to value apply on the
 * next frame.
 */
using UnityEngine;

public class TestAnim : MonoBehaviour {

	public Animator animator;
	public int value = 1;

	void Start () {
	
	}
	
	void Update () {
		animator.SetInteger("switch", value);
	}
}
