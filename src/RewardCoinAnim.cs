/*
 * Holds a position tween and a target point for a reward coin; its Awake and OnEnable do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardCoinAnim : MonoBehaviour {
    public TweenPosition moveAnim;
    public Vector2 moveTo;

    void Awake() {
    }

    void OnEnable() {
    }

}
