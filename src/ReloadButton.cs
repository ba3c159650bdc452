/*
 * Plays the reload animation at a speed set so that it finishes in the given number of frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReloadButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
		
    }

    public void Play(int totalFrame)
    {
		 Animator animator = GetComponentInChildren<Animator>();
		 animator.SetTrigger ("Play");
		 // A value of 30 frames plays at normal speed, and 60 frames plays at half speed.
		 animator.speed = 30.0f/totalFrame;
    }
}
