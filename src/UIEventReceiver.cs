/*
 * Registers onUpdate with an EventSender while enabled and removes it when disabled. Subclasses
 * that override OnEnable or OnDisable have to call the base method to keep this.
 */
using UnityEngine;

public abstract class UIEventReceiver : MonoBehaviour {
    public EventSender uiEventSender;

    protected virtual void OnEnable() {
        uiEventSender.addReceiver(onUpdate);
    }

    protected virtual void OnDisable() {
        uiEventSender.removeReceiver(onUpdate);
    }
    
    public abstract void onUpdate();
    
}
