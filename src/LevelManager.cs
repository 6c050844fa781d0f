/*
 * Static balance values for the game: life gain and drain, base damage and health, per-enemy-type
 * rates, magic upgrade steps, and costs. They are public static fields rather than constants, so
 * any code can change them at runtime and every reader sees the change.
 */
using UnityEngine;

public class LevelManager
{
	/// <summary>
	/// LifeManager adds and subtracts these amounts on its life bar each call. Taking a full bar as
	/// 1, one drain step of 0.0014 empties it in about 715 calls, and one gain of 0.04 offsets
	/// about 29 drains.
	/// </summary>
	public static float lifeDecreaseAmount = 0.0014f;
	public static float lifeIncreaseAmount = 0.04f;
	public static long scoreIncreaseAmount = 11;

	public static int primaryAttackDamage = 150;
	public static int primaryAttackAdditionDamage = 30; 
	public static int crystalLife = 1000;
	public static int crystalLifeIcreasementAmount = 200;

	/// <summary>
	/// These seven fields have no initializer, so they start at 0 until other code sets them.
	/// </summary>
	public static int swordMasterDamage;
	public static int soulGatherPercent;
	public static int darkMagicPercent;
	public static int fireMagicPercent;
	public static int iceMagicPercent;
	public static int lightningMagicPercent;
	public static int poisonMagicPercent;

	/// <summary>
	/// Each Addition value is the step for the matching field above.
	/// </summary>
	public static int swordMasterAdditionDamage = 33;
	public static int soulGatherAdditionPercent = 3;
	public static int darkMagicAdditionPercent = 3;
	public static int fireMagicAdditionPercent = 3;
	public static int iceMagicAdditionPercent = 3;
	public static int lightningMagicAdditionPercent = 3;
	public static int poisonMagicAdditionPercent = 3;

	public static int passiveCostIncreasementAmount = 300;

	public static float enemyStageRate = 1.01f; 
	public static float enemyStageHealthAmount = 15;

	public static float enemyPrimaryDamage = 40;
	public static float enemyPrimaryDamageAddtionAmount = 0.5f;
	public static float enemyPrimaryHealth = 185;

	public static float speedDamageRate = 0.7f;
	public static float speedHealthRate = 0.6f;

	/// <summary>
	/// Each enemy type has a damage and health rate pair, and speed is the only type with both
	/// below 1.
	/// </summary>
	public static float tankerDamageRate = 2.4f; 
	public static float tankerHealthRate = 1.7f; 

	public static float magicianDamageRate = 1.5f; 
	public static float magicianHealthRate = 0.4f; 

	public static float commanderDamageRate = 3f; 
	public static float commanderHealthRate = 7f; 

	public static float healerDamageRate = 0.2f; 
	public static float healerHealthRate = 8f; 

	public static float elementalDamageRate = 3f; 
	public static float elementalHealthRate = 5.5f; 

	public static float paladinDamageRate = 2f; 
	public static float paladinHealthRate = 6.5f; 

	public static float dragonDamageRate = 10f; 
	public static float dragonHealthRate = 17f; 

	public static int maxUpgradeMagicLevel = 30;

	public static int tickUnit = 10;

	//Soul gain formula
	public static int rewardSoulPerFiveStage = 5;
	public static int rewardBossRate = 3;
	//slot cost Fomular
	public static int slotOpenCost = 100;
	//inital enemy number
	public static int initEnemyNumber = 15;
}
