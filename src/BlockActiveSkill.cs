using UnityEngine;

public abstract class BlockActiveSkill : BlockSkill
{
	protected BlockGenerator blockGenerator;
	protected PoolContainer poolContainer;

	protected override void Awake()
	{
		base.Awake();
		blockGenerator = GameObject.Find("@BlockGenerator").GetComponent<BlockGenerator>();
		poolContainer = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();
	}

	/// <summary>
	/// The level comes from the furniture owned, which FunitureInfos reads in its own Start, so it
	/// is set here and not in Awake.
	/// </summary>
	private void Start()
	{
		onSetSpec();
	}

	protected abstract void onSetSpec();
}
