using UnityEngine;

/// <summary>
/// A pooled puff of dust, made where a piece lands, sized to the piece.
/// </summary>
public class Dusts : MonoBehaviour
{
    public void make(Vector3 pos, float scale)
    {
        transform.position = pos;
        transform.localScale = new Vector3(scale, scale, 1f);
        gameObject.SetActive(true);
    }
}
