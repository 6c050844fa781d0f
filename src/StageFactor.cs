/// <summary>
/// Tuning of one stage brand (PopongLevelDesign holds one per brand): the pop score and how fast
/// blocks arrive. Periods are seconds between two spawns.
/// </summary>
[System.Serializable]
public class StageFactor
{
	public long startPopScore;
	public int increasementPerNext;
	public float speedPeriodStart;
	public float speedPeriodDeltaPerNext;
	public float speedPeriodStartMin;
	public float speedDeltaPeriodByCounter;
	public float speedDeltaPeriodByWrongInput;
	public float speedPeriodMin;
}
