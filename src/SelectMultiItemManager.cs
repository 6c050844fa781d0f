/*
 * Holds up to maxSelection selected item names in fixed slots behind a static instance; an empty
 * string marks a free slot. Awake clears every slot and passes the array to an overridable load
 * hook. OnDestroy calls an overridable save hook.
 */
using System;
using UnityEngine;

public class SelectMultiItemManager : MonoBehaviour
{
    public int maxSelection;
    public string selectionPrefName;

    public static SelectMultiItemManager instance { get; set; }

    private string[] nameOfSelectedItems;

    private void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<SelectMultiItemManager>();
        }

        // The slot count is fixed here from maxSelection; later changes to maxSelection do not
        // resize it.
        nameOfSelectedItems = new string[maxSelection];
        loadSelectedItemFromPref();
    }

    private void loadSelectedItemFromPref()
    {
        for (int i = 0; i < nameOfSelectedItems.Length; i++)
        {
            nameOfSelectedItems[i] = string.Empty;
        }

        // Subclasses receive the live array and may fill it with earlier selections.
        onPreviousSelectedItemLoad(nameOfSelectedItems);
    }

    public virtual void onPreviousSelectedItemLoad(string[] nameOfSelectedItems)
    {

    }

    private void OnDestroy()
    {
        saveSeletedItemToPref();
    }

    public virtual void saveSeletedItemToPref()
    {
    }

    public void eraseItem(string itemName)
    {
        nameOfSelectedItems[Array.IndexOf(nameOfSelectedItems, itemName)] = string.Empty;
    }

    public void eraseItem(int itemIndex)
    {
        nameOfSelectedItems[itemIndex] = string.Empty;
    }

    public void selectItem(string itemName)
    {
        for (int i = 0; i < nameOfSelectedItems.Length; i++)
        {
            // A name already in a slot changes nothing.
            if (nameOfSelectedItems[i].Equals(itemName))
            {
                return;
            }
        }

        // Fills the first free slot, so ["a","",""] plus "b" becomes ["a","b",""]. When no slot is
        // empty, the name is dropped.
        for (int i = 0; i < nameOfSelectedItems.Length; i++)
        {
            if (nameOfSelectedItems[i].Equals(string.Empty))
            {
                nameOfSelectedItems[i] = itemName;
                break;
            }
        }

    }

    public string[] getNameOfSelectedItems()
    {
        // Returns the live array, so changes made by callers change the selection.
        return nameOfSelectedItems;
    }
}
