/*
 * Spawns a copy of EffectPrefabs at this object's position, scaled by 10, raised 2.5 units and
 * moved 2 units back on z, and destoryEffect destroys it later.
 */
using UnityEngine;

public class LotteryBoxMgr : MonoBehaviour 
{
    public GameObject EffectPrefabs;

    private GameObject mEffect;

    // Use this for initialization
    void Start ()
    {
    }

    public void PlaySound()
    {
    }

    public void SpawnDrops()
    {
        // mEffect keeps only the most recent instance, which is the one destoryEffect removes.
        mEffect = (GameObject)Instantiate(EffectPrefabs, transform.position, transform.rotation);

        float fMapTileSize = 10;
        mEffect.transform.localScale = new Vector3(fMapTileSize, fMapTileSize, fMapTileSize);
        mEffect.transform.localPosition = new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z - 2.0f);
    }

    public void destoryEffect()
    {
        Destroy(mEffect);
    }
}
