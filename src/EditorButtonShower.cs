using UnityEngine;

/// <summary>
/// An edit panel (it stays active, as pieces find it by name): its buttons show while a piece of
/// the panel's kind is selected.
/// </summary>
public abstract class EditorButtonShower : MonoBehaviour
{
    public GameObject buttons;

    Lean.Touch.LeanTapSelect tapSelect;

    void Awake()
    {
        tapSelect = GameObject.Find("LeanTapSelect").GetComponent<Lean.Touch.LeanTapSelect>();
        buttons.SetActive(false);
    }

    public void onSelect(Lean.Touch.LeanFinger finger)
    {
        buttons.SetActive(isShownFor(tapSelect.CurrentSelectable.GetComponent<Funiture>().funitureType));
    }

    public void onDeselect()
    {
        buttons.SetActive(false);
    }

    protected abstract bool isShownFor(FunitureType type);
}
