/*
 * Sends clicks from a list of buttons to one overridable onItemClick, which receives the clicked
 * object.
 */
using UnityEngine;

public class ItemClickListener : MonoBehaviour {
    public GameObject[] targetItem;
    // Use this for initialization
    protected virtual void Awake() {
        for (int i = 0; i < targetItem.Length; i++) {
            // The delegate names the method as a string and fills its first parameter, so
            // onItemClick must keep that name and take one GameObject.
            EventDelegate clickDelegate = new EventDelegate(this, "onItemClick");
            clickDelegate.parameters[0].value = targetItem[i];

            EventDelegate.Set(targetItem[i].GetComponent<UIButton>().onClick, clickDelegate);
        }
    }

    public int indexOf(GameObject item) {
        for (int i = 0; i < targetItem.Length; i++) {
            // Matches by name, so the first item with that name wins; -1 means no match.
            if (targetItem[i].name.Equals(item.name)) {
                return i;
            }
        }
        return -1;
    }
    public int indexOf(string itemName) {
        for (int i = 0; i < targetItem.Length; i++) {
            if (targetItem[i].name.Equals(itemName)) {
                return i;
            }
        }
        return -1;
    }

    public virtual void onItemClick(GameObject item) { }
}
