/*
 * Play sets the "Play" trigger on the first Animator found on this object or below it.
 */
using UnityEngine;

public class ChangeButton : MonoBehaviour
{
    void Start()
    {
       
    }

    public void Play()
    {
        GetComponentInChildren<Animator>().SetTrigger("Play");
    }

}
