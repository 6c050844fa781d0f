/*
 * On Start, writes a stored int or long pref into the UILabel on this object, then removes only
 * this component, so the label is not updated again.
 */
using UnityEngine;

public class PrefToLabel : MonoBehaviour {
    public enum DataType{
        Int, Long
    }
    public string prefName;
    public DataType type;
	void Start () {
        switch (type)
        {
            case DataType.Int:
                GetComponent<UILabel>().text = PrefManager.instance.getIntValue(prefName).ToString();
                break;
            case DataType.Long:
                GetComponent<UILabel>().text = PrefManager.instance.getLongValue(prefName).ToString();
                break;
        }        
        Destroy(this);
	}
}
