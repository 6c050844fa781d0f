/*
 * Lightning effect that shows a random sprite and fades it in each time it is enabled, then swaps
 * to a different random sprite 0.1 s later. onSpwanAnimEnd fades it out and, if shakeCameara is
 * set, shakes the camera.
 */
using UnityEngine;

public class InfiniteBossLightningSkill : MonoBehaviour
{
	public Sprite[] randomSprites;

	public TweenAlpha showTween;
	public TweenAlpha disappearTween;

	public bool shakeCameara;

	SpriteRenderer sprite;

	int lastRandom;

	void Awake(){
		sprite = GetComponent<SpriteRenderer>();
	}

	void OnEnable(){

		//change sprite
		int rand = Random.Range(0, randomSprites.Length);

		// The first pick is stored so changeSprite can avoid repeating it.
		lastRandom = rand;

		sprite.sprite = randomSprites[rand];

		showTween.ResetToBeginning();
		showTween.PlayForward();

		Invoke("changeSprite", 0.1f);
	}

	public void onSpwanAnimEnd(){
		disappearTween.ResetToBeginning();
		disappearTween.PlayForward();

		if(shakeCameara){
        EZCameraShake.CameraShaker.Instance.ShakeOnce(8,
            20,
            0.3f,
            0.3f);
		}
	}

	void changeSprite(){
		int rand = Random.Range(0, randomSprites.Length);

		// The roll repeats until the index differs from the first pick, so the swap is visible.
		// With one sprite, the length check stops the loop from spinning forever.
		while(randomSprites.Length > 1 && lastRandom.Equals(rand)){
		  rand = Random.Range(0, randomSprites.Length);
		}

		sprite.sprite = randomSprites[rand];
	}
}
