/*
 * Base for a one-time second chance. Only the first giveChance call runs onAcceptChance, and after
 * that hasChance is false. Each refuseChance call forwards to onRefuseChance.
 */
using UnityEngine;

public abstract class OneMoreChance : MonoBehaviour
{
    public bool hasChance()
    {
        return !gaveChance;
    }

    private bool gaveChance;

    public void giveChance()
    {
        if (gaveChance == false)
        {
            gaveChance = true;
            onAcceptChance();
        }
    }

    public void refuseChance()
    {
        onRefuseChance();
    }

    protected abstract void onAcceptChance();

    protected abstract void onRefuseChance();
}
