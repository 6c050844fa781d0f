/*
 * Counts clicks on a hidden object and calls onGetHiddenItem, an empty virtual for subclasses to
 * override, once the count reaches zero. Nothing happens if a saved flag says the item was already
 * obtained.
 */
using UnityEngine;

public class HiddenItemManager : MonoBehaviour
{
    public int hiddenCount = 10;

    public bool callOnce = true;

    bool isHiddenGet;
    bool isCalled;

    void Awake()
    {
        // The flag is read only here, so an item earned during this run blocks further clicks only
        // after the next Awake.
        isHiddenGet = PrefManager.instance
            .getIntValue("isHiddenGet")
            .Equals(1) ? true : false;
    }

    public void clickHiddenObject()
    {
        if (!isHiddenGet)
        {
            hiddenCount--;

            if (hiddenCount <= 0)
            {
                // With callOnce, the reward and the saved flag happen on the first click that
                // reaches zero. Without it, nothing is saved, and every later click rewards again:
                // with hiddenCount 10, clicks 10, 11 and 12 each fire.
                if (callOnce)
                {
                    if (!isCalled)
                    {
                        writeGetHistoryToPref();
                        onGetHiddenItem();
                    }

                    isCalled = true;
                }
                else
                {
                    onGetHiddenItem();
                }
            }
        }
    }

    void writeGetHistoryToPref()
    {
        PrefManager.instance
            .setIntValue("isHiddenGet", 
                         1);
    }

    protected virtual void onGetHiddenItem()
    {

    }
}
