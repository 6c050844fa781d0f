using UnityEngine;

public class ProbTable : MonoBehaviour {

	[System.Serializable]
	public struct Element {
		public int id;
		public float prob;
	}
	
	[System.Serializable]
	public struct ProbTableCol {
		public Element[] col;
		public float minInClusivePeriod;
		public float maxExclusivePeriod;
	}


	public ProbTableCol[] probTable;


	public int getRandomId(float period){
		int tableIndex = indexOf (period);
		// No row covers the period.
		if (tableIndex.Equals (-1)) {
			return -1;
		}
		
		// The roll is an integer from 0 to 99. Example: probs 30 and 70 pick the first id on 0–29
		// and the second on 30–99.
		int randValue = Random.Range (0, 100);
		
		float accumulated = 0;
		for (int count = 0; count<probTable[tableIndex].col.Length; count++) {
			accumulated += probTable [tableIndex].col [count].prob;
			if (randValue < accumulated) {				
				return probTable [tableIndex].col [count].id;
			}
		}
		// Reached when the probs in the row sum to no more than the roll.
		return -1;
	}

	public int indexOf(float period){
		for (int count = 0; count< probTable.Length; count++) {
			// Ranges include their min and exclude their max, and the first matching row wins.
			if (probTable [count].minInClusivePeriod <= period && period < probTable [count].maxExclusivePeriod) {
				return count;
			}
		}
		return -1;
	}
}
