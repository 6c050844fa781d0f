/*
 * Switches between the main, magic-list and store tabs, showing one tab, giving its button the
 * blue sprite and graying the others. Every switch is blocked until the visual guide pref is set.
 * Once it is set, a switch closes the option panel, fades the tab in and activates only the chosen
 * tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabEventHandler : MonoBehaviour {
    public GameObject mainTab;
    public GameObject selectMagicTab;
    public GameObject storeTab;
    public SceneAnimationManager sceneAnim;
    public UIButton home;
    public UIButton magics;
    public UIButton store;
    public VisualGuide goMagicListTabGuide;
    public OptionShower optionShower;

    const string FOCUS_ON = "ui_btn_tab_blue";
    const string FOCUS_OFF = "ui_btn_tab_gray";
    bool didVisualGuide;

    void Awake() {
        // Read only once, so the tab buttons stay inert for this object's lifetime even if the
        // pref changes later.
        didVisualGuide = PrefManager.instance.getIntValue("didVisualGuide").Equals(0) ? false : true;
    }

    public void showMainTab() {
        if (!didVisualGuide) {
            return;
        }

        sceneAnim.fadeInTab();
        // hideAll has to run before the chosen tab is activated and focused, or it would turn that
        // tab off and gray its button again.
        hideAll();
        mainTab.SetActive(true);
        home.normalSprite = FOCUS_ON;
    }

    public void showSelectMagicTab() {
        if (!didVisualGuide) {
            return;
        }
        // Marks the magic-list guide done on every visit, not just the first.
        goMagicListTabGuide.doneGuide();
        sceneAnim.fadeInTab();
        hideAll();
        selectMagicTab.SetActive(true);
        magics.normalSprite = FOCUS_ON;
    }


    public void showStoreTab() {
        if (!didVisualGuide) {
            return;
        }
        sceneAnim.fadeInTab();
        hideAll();
        storeTab.SetActive(true);
        store.normalSprite = FOCUS_ON;
    }

    void hideAll() {
        hideOption();
        eraseFocusAllTab();
        mainTab.SetActive(false);
        selectMagicTab.SetActive(false);
        storeTab.SetActive(false);
    }

    void eraseFocusAllTab() {
        home.normalSprite = FOCUS_OFF;
        magics.normalSprite = FOCUS_OFF;
        store.normalSprite = FOCUS_OFF;
    }

    void hideOption() {
        if (optionShower.isShowing) {
            optionShower.hide();
        }
    }
}
