/*
 * Hands out inspector-assigned materials by casting a MATERIAL value to an index, so list order
 * must follow the enum and LAST is the count.
 */
using UnityEngine;

public class MaterialManager : MonoBehaviour
{
    private static MaterialManager sMM;
    [SerializeField] public Material[] mMaterialList;

    public enum MATERIAL
    {
        STAGE = 0,
        WATER,
        LAST,
    }

    void Awake()
    {
        sMM = this;
    }

    public static MaterialManager GetInstance()
    {
        return sMM;
    }

    public Material GetMaterial(MATERIAL material)
    {
        return mMaterialList[(int)material];
    }
}
