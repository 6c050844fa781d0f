/*
 * Offsets each child transform by a delta from its recorded starting position, spreading the work
 * over frames at ten transforms per frame. init records the children and their positions and has
 * to run before moveLazily. A new moveLazily call stops a move in progress and starts again from
 * the first child with the new delta.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Percent;

public class LazyMover : MonoBehaviour {
    private List<Transform> moveTarget = new List<Transform>();
    private List<Vector2> originPos = new List<Vector2>();
    private readonly int HANDLING_NUM = 10;

    private bool isRunnigCoroutine;
    private Coroutine cachedMoveCoroutine;
    private Vector2 delta;
    public void init() {
        Transform[] tf = GetComponentsInChildren<Transform>();
        // GetComponentsInChildren returns this object's own transform first, so index 0 is
        // skipped.
        for(int i = 1 /*skip body*/; i < tf.Length; i++){
            moveTarget.Add(tf[i]);
            // Stored as Vector2, so moves write z as 0.
            originPos.Add(tf[i].position);
        }
    }

    public void moveLazily(Vector2 delta) {
        this.delta = delta;
        if(isRunnigCoroutine) {
            StopCoroutine(cachedMoveCoroutine);
        }

        cachedMoveCoroutine = StartCoroutine(this.moveCoroutine());
    }

    private IEnumerator moveCoroutine() {
        isRunnigCoroutine = true;
        // Runs Count / 10 + 1 batches: 25 targets give batches covering 0–9, 10–19 and 20–24,
        // while exactly 20 ends with an empty batch that only waits a frame.
        for(int i = 0; i <= moveTarget.Count / HANDLING_NUM; i++) {
            for(int j = 0; j < HANDLING_NUM; j++) {
                int k = i * HANDLING_NUM + j;
                if(moveTarget.Count <= k) {
                    break;
                }

                moveTarget[k].position = originPos[k] + delta;
            }
            yield return null;
        }
        isRunnigCoroutine = false;
    }
}
