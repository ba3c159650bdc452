/*
 * Writes the wave number into the first child Text it finds.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaveInfo : MonoBehaviour
{
    public void SetWave(int waveNum)
    {
        GetComponentInChildren<Text>().text = "" + waveNum;
    }
}
