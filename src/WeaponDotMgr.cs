/*
 * Shows one dot per weapon and highlights one of them. set rebuilds the dots from DotPrefab, and
 * setSelectDotActive marks the dot at the given index as selected and every other dot as not.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponDotMgr : MonoBehaviour {

    [SerializeField]
    private GameObject DotPrefab;

    private int iDotCount;
    private GameObject[] Dots;

    void Start () {
		
	}

    public void set(int weapon_count)
    {
        // Old dots are destroyed before the array is replaced, so calling set again leaves no
        // extra dots behind.
        if(Dots != null)
        {
            //Delete
            for (int a = 0; a < iDotCount; a++)
            {
                if (Dots[a] != null)
                {
                    Destroy(Dots[a]);
                }
            }
        }

        iDotCount = weapon_count;
        Dots = new GameObject[iDotCount];

        for (int a = 0; a < iDotCount; a++)
        {
            Dots[a] = Instantiate(DotPrefab, transform);
            Dots[a].GetComponent<DotMgr>().setSelectImage(false);
            Dots[a].SetActive(true);
        }
    }

    /// <summary>
    /// An index outside 0 to count - 1 leaves every dot unselected.
    /// </summary>
    public void setSelectDotActive(int index)
    {
        bool is_selected = false;
        for (int a = 0; a < iDotCount; a++)
        {
            if(a == index)
            {
                is_selected = true;
            }
            else
            {
                is_selected = false;
            }

            Dots[a].GetComponent<DotMgr>().setSelectImage(is_selected);
        }
    }

}
