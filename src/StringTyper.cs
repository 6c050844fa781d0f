using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Setting displayString types it into this object's UILabel one character every Delay seconds,
/// then fires onTypeEnd.
/// </summary>
public class StringTyper : MonoBehaviour
{
    public UnityEvent onTypeEnd = new UnityEvent();
    [SerializeField]
    float delay = 0.1f;

    public float Delay { set { delay = value; } }

    public string displayString
    {
        set
        {
            StopAllCoroutines();
            StartCoroutine(type(value));
        }
    }

    IEnumerator type(string text)
    {
        UILabel label = GetComponent<UILabel>();
        label.text = "";
        for (int i = 0; i < text.Length; i++)
        {
            label.text += text[i];
            yield return new WaitForSeconds(delay);
        }
        onTypeEnd.Invoke();
    }
}
