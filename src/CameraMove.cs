using UnityEngine;

/// <summary>
/// On the camera: puts it over a point of the lobby, keeping its distance.
/// </summary>
public class CameraMove : MonoBehaviour
{
    public void move(Vector3 pos)
    {
        transform.position = new Vector3(pos.x, pos.y, transform.position.z);
    }
}
