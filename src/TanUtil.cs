using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using UnityEngine;

/// <summary>
/// Shared helpers: colours from 0-255 values, enum counts, strings, saving [Serializable] objects as
/// a string, NGUI buttons and the 2D rectangles that keep a pointer inside the camera view.
/// </summary>
public static class TanUtil
{
    public static Color getColorBaseFloat(int r, int g, int b, int a)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    public static int GetEnumEntries<T>()
    {
        return Enum.GetNames(typeof(T)).Length;
    }

    /// <summary>
    /// Keeps the first of each character, in order; e.g. "hello" gives "helo".
    /// </summary>
    public static string RemoveDuplicates(string s)
    {
        return new string(s.Distinct().ToArray());
    }

    public static void clear(StringBuilder sb)
    {
        sb.Length = 0;
    }

    /// <summary>
    /// Writes every field of a [Serializable] object graph, public or not, as text that fits in a
    /// PlayerPrefs string.
    /// </summary>
    public static string serializeObjToString(object obj)
    {
        DataContractSerializer serializer = new DataContractSerializer(obj.GetType());
        StringWriter sw = new StringWriter();
        using (XmlWriter writer = XmlWriter.Create(sw))
        {
            serializer.WriteObject(writer, obj);
        }
        return sw.ToString();
    }

    public static T deserializeStringSerializedToObj<T>(string serialized)
    {
        DataContractSerializer serializer = new DataContractSerializer(typeof(T));
        using (XmlReader reader = XmlReader.Create(new StringReader(serialized)))
        {
            return (T)serializer.ReadObject(reader);
        }
    }

    /// <summary>
    /// Fits the collider to the sprite's drawn area, in the collider's own space.
    /// </summary>
    public static void matchBox2DColliderToSprite(SpriteRenderer sprite, BoxCollider2D collider)
    {
        Bounds bounds = sprite.bounds;
        Transform trans = collider.transform;
        collider.offset = trans.InverseTransformPoint(bounds.center);
        collider.size = new Vector2(bounds.size.x / trans.lossyScale.x, bounds.size.y / trans.lossyScale.y);
    }

    public static void setUIButtonEnable(UIButton button)
    {
        button.isEnabled = true;
    }

    public static void setUIButtonDisable(UIButton button)
    {
        button.isEnabled = false;
    }

    /// <summary>
    /// The main camera's view in world units, relative to the camera's position, with each side
    /// pulled in by its padding.
    /// </summary>
    public static Rect getWorldBoundary(float top, float bottom, float right, float left)
    {
        float halfHeight = Camera.main.orthographicSize;
        float halfWidth = halfHeight * Screen.width / Screen.height;
        return Rect.MinMaxRect(-halfWidth + left, -halfHeight + bottom, halfWidth - right, halfHeight - top);
    }

    public static Vector2 vector2(Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }

    /// <summary>
    /// Scales the rect's width and height about its centre.
    /// </summary>
    public static Rect scaleRect(float scaleX, float scaleY, Rect rect)
    {
        Rect scaled = new Rect(0, 0, rect.width * scaleX, rect.height * scaleY);
        scaled.center = rect.center;
        return scaled;
    }

    /// <summary>
    /// Unit direction in the xy plane from the tail's position to the head.
    /// </summary>
    public static Vector3 tailTo2DVector(Transform tail, Vector3 head)
    {
        Vector2 direction = vector2(head) - vector2(tail.position);
        return direction.normalized;
    }

    /// <summary>
    /// The point where the line from the boundary's centre to the target leaves the boundary; a
    /// target inside is returned as it is.
    /// </summary>
    public static Vector3 getInBoundaryVector(Vector3 target, Rect boundary)
    {
        Vector2 center = boundary.center;
        Vector2 delta = vector2(target) - center;
        float t = 1f;
        if (Mathf.Abs(delta.x) > boundary.width / 2f)
            t = Mathf.Min(t, boundary.width / 2f / Mathf.Abs(delta.x));
        if (Mathf.Abs(delta.y) > boundary.height / 2f)
            t = Mathf.Min(t, boundary.height / 2f / Mathf.Abs(delta.y));
        Vector2 inside = center + delta * t;
        return new Vector3(inside.x, inside.y, target.z);
    }
}
