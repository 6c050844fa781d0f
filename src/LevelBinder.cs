/*
 * Shows the level of one skill, chosen by skillType (time pause, bomb or same-colour pop), as a
 * faded or full icon and a "Lv. n" label. It refreshes on every level change and once in Start.
 * The level passed in is not read; the shown value comes from the skill itself.
 */
using UnityEngine;

public class LevelBinder : MonoBehaviour {
    public SKillType skillType;

    public UISprite[] iconSprites;
    public UILabel[] levelLabels;

    private readonly Color COLOR_ENABLE = TanUtil.getColorBaseFloat(255, 255, 255, 255);
    /// <summary>
    /// The same white with alpha 60 of 255, used when the skill is at level 0.
    /// </summary>
    private readonly Color COLOR_DISABLE = TanUtil.getColorBaseFloat(255, 255, 255, 60);

    public TimePause timePause;
    public Explosion explosion;
    public SameColorPop sameColorPop;

    void Awake() {
        GameObject.Find("@PoPongGameManager").GetComponent<PoPongGameManager>().onLevelChange += onLevelChange;
    }

    void Start() {
        onLevelChange(0);
    }

    public void onLevelChange(int level) {
        int skillLevel = 0;
        switch (skillType) {
            case SKillType.TIME_PAUSE:
            skillLevel = timePause.getSkillLevel();
            break;
            case SKillType.BOMB:
            skillLevel = explosion.getSkillLevel();
            break;
            case SKillType.SAME_COLOR_POP:
            skillLevel = sameColorPop.getSkillLevel();
            break;
        }

        // Icons and labels are indexed by the enum value of skillType, so both arrays need an
        // entry at that position.
        if (skillLevel.Equals(0)) {
            iconSprites[(int)skillType].color = COLOR_DISABLE;
            levelLabels[(int)skillType].text = "Lv. 0";
        }
        else {
            iconSprites[(int)skillType].color = COLOR_ENABLE;
            levelLabels[(int)skillType].text = "Lv. " + skillLevel;
        }
    }
}
