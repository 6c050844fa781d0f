using UnityEngine;

/// <summary>
/// One of PoPongLine's four lines: a sliced sprite stretched from the tapped cell to a popped block,
/// shown for a moment.
/// </summary>
public class LineAnimation : MonoBehaviour
{
	public float showTime = 0.15f;
	public float thickness = 0.1f;

	private SpriteRenderer lineSprite;
	private Transform thisTrans;

	private void Awake()
	{
		thisTrans = transform;
		lineSprite = GetComponent<SpriteRenderer>();
		lineSprite.enabled = false;
	}

	public void play(Vector3 src, Vector3 target)
	{
		thisTrans.position = (src + target) / 2.0f;
		lineSprite.size = new Vector2(Mathf.Max(Mathf.Abs(target.x - src.x), thickness), Mathf.Max(Mathf.Abs(target.y - src.y), thickness));
		lineSprite.enabled = true;
		CancelInvoke("hide");
		Invoke("hide", showTime);
	}

	private void hide()
	{
		lineSprite.enabled = false;
	}
}
