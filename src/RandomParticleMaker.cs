/*
 * Spawns a random number of pooled particles at random points inside a rectangle. Awake finds the
 * pool by poolTagName, and draw starts the spawning coroutine. Each particle is either parented
 * under uiRootTransform at a local position or placed in world space.
 */
using UnityEngine;
using System.Collections;

public class RandomParticleMaker : MonoBehaviour {
    public string poolTagName;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    public float z;
    public Vector3 rotation;
    public int minParticleNum;
    public int maxParticleNum;

    public bool isUI;
    public Transform uiRootTransform;

    EZObjectPools.EZObjectPool particlePool;
	// Use this for initialization
	void Awake () {
        particlePool = GameObject.FindGameObjectWithTag(poolTagName).GetComponent<EZObjectPools.EZObjectPool>();
	}
	
	public void draw () {
        StartCoroutine("drawParicleByDivision");
	}

    IEnumerator drawParicleByDivision()
    {
        // The integer Range excludes the maximum: 3 and 6 give 3 to 5 particles.
        int randomNumberOfParticle = Random.Range(minParticleNum, maxParticleNum);
        for (int i = 0; i < randomNumberOfParticle; i++)
        {
            drawParticle();
            // WaitForSeconds waits at least one frame, so at most one particle appears per frame.
            yield return new WaitForSeconds(Random.Range(0,0.005f));
        }
    }
    void drawParticle()
    {
        float willDrawParticlePosX = Random.Range(minX, maxX);
        float willDrawParticlePosY = Random.Range(minY, maxY);
        GameObject willDrawParticle;
        if (isUI)
        {
            Quaternion particleRotation = Quaternion.identity;
            particleRotation.eulerAngles = rotation;
            // If the pool has nothing free, this particle is skipped.
            if (!particlePool.TryGetNextObject(Vector3.zero, particleRotation, out willDrawParticle))
            {
                return;
            }
            willDrawParticle.transform.parent = uiRootTransform;
            willDrawParticle.transform.localPosition = new Vector3(willDrawParticlePosX, willDrawParticlePosY, z);
        }
        else
        {
            // The rotation field is used only on the UI path. World particles get the identity
            // rotation, and a failed pool request is ignored.
            particlePool.TryGetNextObject(new Vector3(willDrawParticlePosX, willDrawParticlePosY, z), Quaternion.identity, out willDrawParticle);
        }
    }
}
