/*
 * Localization lookup in which each Word maps an id to strings for several languages. translate
 * finds the word by linear search and returns its string for the current language. If that is
 * absent it falls back to defaultLanguage, and then to an empty string. The font is picked the
 * same way, once, in Awake. In AUTO mode the language comes from the device, while in MANUAL it
 * stays as set in the inspector.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour
{
  public static LanguageManager instance{
  get;set;
  }

	public Mode mode;
  public Word[] words;
	public SystemLanguage language;
	public SystemLanguage defaultLanguage;

	public Fonts[] fonts;
	Font currentFont;

  void Awake(){
    // The first instance wins. Later instances still run but can't be reached through instance.
    if(instance == null){
      instance = this.GetComponent<LanguageManager>();
    }

		if(mode.Equals(Mode.AUTO)){
			language = Application.systemLanguage;
		}

		// The font is chosen only here, so changing language afterwards does not change
		// getLanguageFont's result.
		setCurrentFont();
  }

	void setCurrentFont(){
		for(int i = 0; i < fonts.Length; i++){
			if(fonts[i].lang.Equals(language)){
				currentFont = fonts[i].font;
				return;
			}
		}

		// If neither language has a font entry, currentFont stays null and getLanguageFont returns
		// null.
		for(int i = 0; i < fonts.Length; i++){
			if(fonts[i].lang.Equals(defaultLanguage)){
				currentFont = fonts[i].font;
				return;
			}
		}

		Debug.Log("Set current font FAIL, Set Default font");

	}

  public string translate(string id){
    int objIndex = indexOf(id);
    // -1 is the value indexOf returns when no word matches.
    if(objIndex.Equals(-1)){
      Debug.Log("Invalid word ID");
			return string.Empty;
    }

    return getTranslated(objIndex);
  }

  /// <summary>
  /// The first match is returned, so a duplicate id hides every later entry with that id.
  /// </summary>
  int indexOf(string id){
    for(int i = 0; i < words.Length; i++){
      if(words[i].id.Equals(id)){
        return i;
      }
    }
    return -1;
  }

	string getTranslated(int index){
		Word editedWord = words[index];

		for(int i = 0; i < editedWord.str.Length; i++){
			if(editedWord.str[i].lang.Equals(language)){
				return editedWord.str[i].str;
			}
		}

    for(int i = 0; i < editedWord.str.Length; i++){
			if(editedWord.str[i].lang.Equals(defaultLanguage)){
				return editedWord.str[i].str;
			}
		}

    Debug.Log("There is no translated default words");
		return string.Empty;
	}

	public Font getLanguageFont(){
		return currentFont;
	}

	public void logAllText(SystemLanguage lang){
		Debug.Log("All " + lang + " Text : " + getAllText(lang));
	}
	public void logAllTextUnique(SystemLanguage lang){
		string context = getAllText(lang);
		Debug.Log("All " + lang + " Text Unique : " +
			TanUtil.RemoveDuplicates(context));
	}

	/// <summary>
	/// Every string in lang is joined in word order with no separator. Words without that language
	/// add nothing.
	/// </summary>
	string getAllText(SystemLanguage lang){
		string context = string.Empty;
    for(int i = 0; i < words.Length; i++){
			for(int j = 0; j < words[i].str.Length; j++){
				if(words[i].str[j].lang.Equals(lang)){
					context += words[i].str[j].str;
				}
			}
    }
		return context;
	}

	public enum Mode {AUTO, MANUAL}

  [System.Serializable]
  public struct Word{
		public string id;
		public Translated[] str;
  }

	[System.Serializable]
	public struct Fonts{
		public SystemLanguage lang;
		public Font font;
	}

  //Struct In Struct
	[System.Serializable]
	public struct Translated{
		public SystemLanguage lang;
		[TextArea]
		public string str;
	}
}
