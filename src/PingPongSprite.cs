/*
 * Alternates a UISprite between two sprite names, waiting period seconds through
 * DalleMex.WaitForRealSeconds. onPong fires on every other swap. The loop starts on enable only
 * when pingOnEnable is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class PingPongSprite : MonoBehaviour
{
    public float period;
    public string pingSpriteName;
    public string pongSpriteName;
    public bool pingOnEnable = true;
    public UnityEvent onPong;
    private UISprite uiSprite;

    private string[] pingPongSpriteNames = new string[2];

    private void Awake()
    {
        uiSprite = GetComponent<UISprite>();
        pingPongSpriteNames[0] = pingSpriteName;
        pingPongSpriteNames[1] = pongSpriteName;
    }

    private void OnEnable()
    {
        if (pingOnEnable == true)
        {
            StartCoroutine(pingPongCoroutine());
        }
    }

    IEnumerator pingPongCoroutine()
    {
        int i = 0;
        while (true)
        {
            uiSprite.spriteName = pingPongSpriteNames[i];
            // i cycles 0, 1, 0. After the ping name is shown, i is 1, so onPong fires together
            // with the ping sprite.
            i = (i + 1) % 2;
            if (onPong != null && i == 1)
            {
                onPong.Invoke();
            }
            yield return DalleMex.WaitForRealSeconds(period);
        }
    }
}
