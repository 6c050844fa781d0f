/*
 * Shows one FunitureId's entry from the FunitureInfos singleton in a UI panel. Awake binds the
 * thumbnail, name, skill text and size once and passes the model to an optional purchaser.
 * onUpdate then reads the ownership flag. An owned item's skill icon and label get full alpha and
 * the activate sprite; otherwise they get 0.3 alpha and the deactivate sprite.
 */
using UnityEngine;

public class FunitureInfoBinder : UIEventReceiver
{
    public FunitureId id;
    public UI2DSprite thumbnail;
    public UILabel displayName;
    public UILabel skill;
    public UISprite skillStatus;
    public UILabel size;

    public FuniturePurchaser purchaser;

    private TweenAlpha skillLabelAlphaTween;

    private void Awake()
    {
        bind();
        skillLabelAlphaTween = skill.GetComponent<TweenAlpha>();
    }

    private void bind()
    {
        // infos and funitureOwnStatus are both indexed by the enum value, so their order must
        // follow FunitureId.
        FunitureModel model = Singleton<FunitureInfos>.Instance.infos[(int)id];
        thumbnail.sprite2D = Singleton<SpriteDictionary>.Instance.getSprite(model.spriteName);
        displayName.text = model.displayName;
        skill.text = model.skillDes;
        size.text = model.size;

        if (purchaser != null)
        {
            purchaser.init(model);
        }
    }

    /// <summary>
    /// Refreshes from current ownership, then lets the purchaser refresh its own state.
    /// </summary>
    public override void onUpdate()
    {
        bool isOwn = Singleton<FunitureInfos>.Instance.funitureOwnStatus[(int)id];
        updateUI(isOwn);
    }

    private void updateUI(bool isOwn)
    {
        if (isOwn)
        {
            skillStatus.alpha = 1.0f;
            skill.alpha = 1.0f;
            skillStatus.spriteName = "ui_skill_activate";
            skillStatus.MakePixelPerfect();

            // The tween's target is kept in step, so a later replay ends at the same alpha.
            if (skillLabelAlphaTween != null)
            {
                skillLabelAlphaTween.to = 1.0f;
            }
        }
        else
        {
            skillStatus.alpha = 0.3f;
            skill.alpha = 0.3f;
            skillStatus.spriteName = "ui_skill_deactivate";
            skillStatus.MakePixelPerfect();

            if (skillLabelAlphaTween != null)
            {
                skillLabelAlphaTween.to = 0.3f;
            }
        }

        if (purchaser != null)
        {
            purchaser.updateUI();
        }
    }

    /// <summary>
    /// Like updateUI, but it animates the skill label when a tween is present instead of setting
    /// its alpha directly; the status icon's alpha is set at once.
    /// </summary>
    public void onCheck(bool isOwn)
    {
        if (isOwn)
        {
            if (skillLabelAlphaTween != null)
            {
                skillLabelAlphaTween.to = 1.0f;
                skillLabelAlphaTween.ResetToBeginning();
                skillLabelAlphaTween.PlayForward();
                skillStatus.alpha = 1.0f;
            }
            else
            {
                skillStatus.alpha = 1.0f;
                skill.alpha = 1.0f;
            }
            
            skillStatus.spriteName = "ui_skill_activate";
            skillStatus.MakePixelPerfect();
        }
        else
        {
            if (skillLabelAlphaTween != null)
            {
                skillLabelAlphaTween.to = 0.3f;
                skillLabelAlphaTween.ResetToBeginning();
                skillLabelAlphaTween.PlayForward();
                skillStatus.alpha = 0.3f;
            }
            else
            {
                skillStatus.alpha = 0.3f;
                skill.alpha = 0.3f;
            }
            skillStatus.spriteName = "ui_skill_deactivate";
            skillStatus.MakePixelPerfect();
        }
    }
}
