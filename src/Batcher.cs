/*
 * Runs queued EventDelegate jobs in one batch, either all in one frame or one job per interval
 * through a coroutine. Each job is removed from the shared list once it has run. The static
 * instance that callers use is set by the last Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Batcher : MonoBehaviour {

	public static Batcher instance;
	public List<EventDelegate> jobList = new List<EventDelegate>();

	void Awake() {
		instance = this;
	}
	public void doBatchJob(float interval = 0){
		if (jobList.Count.Equals (0)) {
			return;
		}

		// An interval of exactly 0 runs every job synchronously in the current frame.
		if (interval.Equals (0)) {
			doBatchJobWithNoInterval();
		} else {
			StartCoroutine (doBatchJobWithInterval (interval, jobList.Count));
		}
	}

	void doBatchJobWithNoInterval(){		
		for (int count = 0; count<jobList.Count; count++) {			
			jobList [count].Execute ();
			jobList.RemoveAt (count);
			// Stepping the index back after RemoveAt keeps count at 0, so the loop keeps running
			// the head of the list until the list is empty.
			count--;
		}	
	}

	IEnumerator doBatchJobWithInterval(float interval, int countOfJob){
		WaitForSeconds waitInterval = new WaitForSeconds(interval);
		// Another run may have taken jobs while this one waited, so the count is kept within the list.
		while(Mathf.Min(countOfJob, jobList.Count) > 0){
			// Jobs run from the end of the list backwards. Example: with 3 jobs, indexes 2, 1 and
			// 0 run, with a wait after each.
			countOfJob = Mathf.Min(countOfJob, jobList.Count) - 1;
			jobList [countOfJob].Execute ();
			jobList.RemoveAt(countOfJob);
			yield return waitInterval;
		}
	}

}
