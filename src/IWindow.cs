using UnityEngine.Events;

/// <summary>
/// A shared window that GlobalUI shows and hides; one action may be set to run once it has hidden.
/// </summary>
public interface IWindow
{
    void show();
    void hide();
    void addOnHideAction(UnityAction action);
    void removeOnHideAction();
}
