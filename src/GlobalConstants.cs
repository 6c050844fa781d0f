/*
 * Shared constants used across the game: saved-preference keys, layer, sound, scene and tag names,
 * and the world size limits.
 */
using UnityEngine;

public static class GlobalConstants {
    //Define vals

    //Integer
    public const int INT_NULL = -1;

    //String
    public const string STRING_NULL = "";

    //PREFERENCE
    public const string PREF_BEST_SCORE = "bestScore";
    /// <summary>
    /// These strings are keys for stored values, so changing one leaves data saved under the old
    /// key unread.
    /// </summary>
    public const string PREF_COIN = "coin";
    public const string PREF_SWORD = "sword";
    public const string PREF_CURRENT_SWORD = "currentSword";
    public const string PREF_CHALLENEGE_STAGE = "challengeStage";
    public const string PREF_CURRENT_STAGE="currentStage";

    //LAYER
    public const string LAYER_COLLISION = "Collision";
    public const string LAYER_DEFAULT = "Default";

    //SOUND
    public const string SOUND_DEAD = "dead";

    //SCENE_NAME
    public const string SCENE_START = "start";
    public const string SCENE_LOBBY = "lobby";
    public const string SCENE_IN_GAME = "InGame";
    public const string SCENE_BOSS_MODE = "bossMode";
    public const string SCENE_CHARACTER_CHANGE = "changeCharacter";
		public const string SCENE_CHANGE_MAGIC = "SelectMultiItem";
    //TAG

    //For single tag usage
    public const string TAG_PLAYER = "Player";
    /// <summary>
    /// Tag strings must match the project's tags exactly, because Unity compares tags as exact
    /// strings.
    /// </summary>
    public const string TAG_ENEMY_GENERATOR = "EnemyGenerator";
	  public const string TAG_SPARK_MAKER= "SparkMaker";
    public const string TAG_HIT_DISPLAY = "HitLabel";
    public const string TAG_ENEMY_STATUS_POOL = "EnemyStatusBarPool";
	public const string TAG_SWORD_AURA="SwordAura";
	public const string TAG_MONSTER="Monster";
	public const string TAG_RESULT_COLLECTOR = "ResultCollector";
	/// <summary>
	/// This value sits among the tags but has no TAG_ prefix.
	/// </summary>
	public const string RESULT_KILL = "kill";

    //LIMIT
    public const float WORLD_BOUNDARY_WIDTH = 26;
    /// <summary>
    /// The world area is 26 wide and 36 high in the same units as the width constant above.
    /// </summary>
    public const float WORLD_BOUNDARY_HEIGHT = 36;
    /// <summary>
    /// This is a static field rather than a const, so it can change at runtime, and every reader
    /// sees the current value.
    /// </summary>
    public static float UI_VOLUME = 1;
}
