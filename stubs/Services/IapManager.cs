// Stands in for the game's IapManager, its wrapper of the app store's in-app billing. There is no
// store here: every purchase is answered unpaid and a restore finds nothing. Only a test's own call
// (TestAnswer, visible to the test assembly alone) can make a purchase pay.
using System.Collections;
using System.Runtime.CompilerServices;
using Percent;
using UnityEngine;

[assembly: InternalsVisibleTo("tests")]

public class IapManager : Singleton<IapManager>
{
    bool testPays;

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

    public void makeAndroidRestore()
    {
        Engine.Out.WriteLine("billing: restore purchases -> nothing to restore");
    }
}
