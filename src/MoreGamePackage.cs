/*
 * Data record for one promoted game; aosPackage drives the install checks and store links.
 */
using UnityEngine;

public class MoreGamePackage
{
    public string aosPackage;
    public string iosAppID;
    public string imageURL;
    public Texture2D itemBGTexture;
}
