/*
 * Replaces its UILabel's text with the translation of wordId and sets the language font, once in
 * Awake; later language changes are not applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translator : MonoBehaviour {
    public string wordId;

    void Awake() {
        UILabel label = GetComponent<UILabel>();
        label.text = LanguageManager.instance.translate(wordId);

        label.trueTypeFont = LanguageManager.instance.getLanguageFont();

    }
}
