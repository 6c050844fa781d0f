using UnityEngine;

/// <summary>
/// Settings shared by every pooled Rain drop: where drops start, the angle they fall at and how
/// far they fall.
/// </summary>
public class RainDrop : Singleton<RainDrop>
{
    public Vector3 startAreaMin;
    public Vector3 startAreaMax;
    /// <summary>
    /// Degrees from straight down; a positive angle slants the rain to the right.
    /// </summary>
    [SerializeField]
    float dropAngle;
    public float distance;

    public Vector3 dropAngleVector
    {
        get
        {
            float rad = dropAngle * Mathf.Deg2Rad;
            return new Vector3(Mathf.Sin(rad), -Mathf.Cos(rad), 0);
        }
    }

    public Vector3 getRandomStartPosition()
    {
        return new Vector3(Random.Range(startAreaMin.x, startAreaMax.x),
            Random.Range(startAreaMin.y, startAreaMax.y),
            Random.Range(startAreaMin.z, startAreaMax.z));
    }
}
