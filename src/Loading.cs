using UnityEngine;

/// <summary>
/// Simple overlay; onClose runs before it is hidden.
/// </summary>
public class Loading : MonoBehaviour {
    public EventDelegate onClose;

    public void closeWindow()
    {
        if(onClose != null)
        {
            onClose.Execute();
        }
        gameObject.SetActive(false);
    }

    public void showWindow(float time = -1)
    {
        gameObject.SetActive(true);

        // A close timed by an earlier show no longer applies.
        CancelInvoke("closeWindow");
        // Zero or a negative time keeps it open until closed by hand.
        if (time > 0)
            Invoke("closeWindow", time);
    }
}
