/*
 * Drives one raindrop. Each enable picks a random sprite and opacity and takes a start point and
 * fall direction from the RainDrop singleton. It then tweens the drop from there along that
 * direction. A finished tween invokes onMeetGroundEvent. returnPool only deactivates the object,
 * so the next enable starts a fresh drop.
 */
using UnityEngine;
using UnityEngine.Events;

public class Rain : MonoBehaviour
{
    public Sprite[] spriteVariation;

    [Range(0f, 1f)]
    public float opacityVariationMin;
    [Range(0f, 1f)]
    public float opacityVariationMax;
    public UnityEvent onMeetGroundEvent;

    private SpriteRenderer spriteRenderer;
    private Transform thisTrans;
    private TweenPosition posAnim;
     
    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        thisTrans = transform;

        posAnim = GetComponent<TweenPosition>();

        // Registered once in Awake, so each finished fall calls onMeetGround.
        posAnim.onFinished.Add(new EventDelegate(onMeetGround));
    }

    private void OnEnable()
    {
        raining();
    }

    public void raining()
    {
        setRandomSprite();
        setRandomOpacity();
        Vector3 startPosition = Singleton<RainDrop>.Instance.getRandomStartPosition();
        Vector3 dropAngleVector = Singleton<RainDrop>.Instance.dropAngleVector;
        float distance = Singleton<RainDrop>.Instance.distance;
        // The rotation is reset to zero on every drop.
        thisTrans.SetPositionAndRotation(startPosition, Quaternion.Euler(0f, 0f, 0f));
        posAnim.from = startPosition;
        // End point is start plus distance along the direction: start (0,5,0), distance 10 and
        // direction (0.2,-1,0) end at (2,-5,0).
        posAnim.to = startPosition + distance * dropAngleVector;
        // Rewinding before playing makes a reused tween run again from its start.
        posAnim.ResetToBeginning();
        posAnim.PlayForward();
    }

    private void setRandomSprite()
    {
        // Integer Range excludes the upper bound, so any index from 0 to Length-1 can be picked.
        spriteRenderer.sprite = spriteVariation[UnityEngine.Random.Range(0, spriteVariation.Length)];
    }

    private void setRandomOpacity()
    {
        Color color = spriteRenderer.color;
        color.a = UnityEngine.Random.Range(opacityVariationMin, opacityVariationMax );
        spriteRenderer.color = color;
    }

    public void onMeetGround()
    {
        if (onMeetGroundEvent != null)
        {
            onMeetGroundEvent.Invoke();
        }
    }

    public void returnPool()
    {
        gameObject.SetActive(false);
    }
}
