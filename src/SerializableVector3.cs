/// <summary>
/// Plain copies of a Vector3 and a Color that can be saved inside a FunitureModel.
/// </summary>
[System.Serializable]
public struct SerializableVector3
{
    public float x;
    public float y;
    public float z;
}

[System.Serializable]
public struct SerializableColor
{
    public float r;
    public float g;
    public float b;
    public float a;
}
