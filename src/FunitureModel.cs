/*
 * Serializable record for one furniture item. It holds catalog data set in the inspector, plus
 * hidden placement state (cell, world position, rotation, landed and wall flags, sorting order)
 * that Funiture.onSetSpec applies and that undo restores from PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class FunitureModel
{
    public FunitureType type;
    public FunitureId funitureId;
    public Brand brand;
    [HideInInspector]
    public int id;
    public string funitureName;
    public string displayName;
    public string spriteName;
    [HideInInspector]
    public SerializableVector3 regionCellPos;
    [HideInInspector]
    public SerializableVector3 worldPos;
    [HideInInspector]
    public int rotation;
    [HideInInspector]
    public bool isLanded;
    [HideInInspector]
    public bool meetWall;

    public bool hasColor;
    public SerializableColor color;

    public string skillDes;
    public int passiveBonus;
    public string size;
    public long price;
    [HideInInspector]
    public int sortingOrder;
}
