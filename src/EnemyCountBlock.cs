/*
 * One counter slot: OnOff activates the filled block and deactivates the empty one, or the
 * reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyCountBlock : MonoBehaviour
{
    [SerializeField] GameObject mEmptyBlock;
    [SerializeField] GameObject mFillBlock;

    public void OnOff(bool on)
    {
        mEmptyBlock.SetActive(!on);
        mFillBlock.SetActive(on);
    }
}
