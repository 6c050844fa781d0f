// Stands in for the game's IapManager, its wrapper of the app store's in-app billing. There is no
// store here: every purchase is answered unpaid and a restore finds nothing. Only a test's own call
// (TestAnswer, visible to the test assembly alone) can make a purchase pay; a restore then hands each
// product so paid to the handler registered for it.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Percent;
using UnityEngine;
using UnityEngine.Events;

[assembly: InternalsVisibleTo("tests")]

public class IapManager : Singleton<IapManager>
{
    bool testPays;
    readonly HashSet<int> paid = new HashSet<int>();
    readonly Dictionary<int, UnityAction<bool>> restoreHandlers = new Dictionary<int, UnityAction<bool>>();

    internal void TestAnswer(bool paid)
    {
        testPays = paid;
    }

    /// <summary>
    /// The callers do not show what the third argument means (Tan's InAppPurchaser passes true);
    /// it changes nothing here.
    /// </summary>
    public void buy(int index, BoolEvent onPurchaseProcessComplete, bool option = false)
    {
        Engine.Out.WriteLine("billing: buy product " + index + " -> " + (testPays ? "paid" : "unpaid"));
        if (testPays) paid.Add(index);
        StartCoroutine(answer(onPurchaseProcessComplete, testPays));
    }

    /// <summary>
    /// The store answers on a later frame, as a real store's callback does.
    /// </summary>
    IEnumerator answer(BoolEvent onPurchaseProcessComplete, bool paid)
    {
        yield return null;
        onPurchaseProcessComplete.Invoke(paid);
    }

    /// <summary>
    /// The handler that a restore hands the product to, as set in the inspector.
    /// </summary>
    public void setRestoreHandler(int index, UnityAction<bool> handler)
    {
        restoreHandlers[index] = handler;
    }

    public void makeAndroidRestore()
    {
        bool found = false;
        foreach (int index in paid)
        {
            if (!restoreHandlers.ContainsKey(index)) continue;
            Engine.Out.WriteLine("billing: restore product " + index);
            restoreHandlers[index](true);
            found = true;
        }
        if (!found) Engine.Out.WriteLine("billing: restore purchases -> nothing to restore");
    }
}
