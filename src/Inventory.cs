/*
 * Keeps the list of owned furniture models, reloaded from SaveAndLoader's LoadList in Awake and
 * after each addition. addFuniture gives a model a new id from a persisted counter, saves it and
 * refreshes the InventoryShower. onChangeFunitureStatus copies a placed Funiture's state back into
 * its model and saves it. getUnlandedFunitureModel returns the models not yet placed.
 */
using UnityEngine;
using System.Collections.Generic;
using Percent;

public class Inventory : MonoBehaviour {
    public List<FunitureModel> inventoryList;
    public InventoryShower shower;

	void Awake () {
	    bindInventoryData();
	}

    private void bindInventoryData() {
        inventoryList = Singleton<SaveAndLoader>.Instance.LoadList;
    }

    public void addFuniture(FunitureModel funitureModel) {
        // save unique ownFuniture id
        PrefManager.instance.addIntValue(SaveAndLoader.OWN_FUNITURE_NUM, 1);
        funitureModel.id = PrefManager.instance.getIntValue(SaveAndLoader.OWN_FUNITURE_NUM);

        Singleton<SaveAndLoader>.Instance.save(funitureModel);
        // Reloads from SaveAndLoader rather than appending, so the list matches what was saved.
        bindInventoryData();

        shower.updateUI();
        GAManager.Instance.analytics.LogEvent("가구", "구매", funitureModel.funitureId.ToString(), 1);
    }

    public void onChangeFunitureStatus(Funiture funiture) {
        // Assumes the model with id n sits at index n - 1, matching the ids that addFuniture hands
        // out by counting up.
        FunitureModel fm = inventoryList[funiture.id - 1];

        // update property
        fm.isLanded = funiture.isLanded;
        fm.rotation = funiture.getRotation();
        fm.worldPos.x = funiture.thisTrans.position.x;
        fm.worldPos.y = funiture.thisTrans.position.y;
        fm.worldPos.z = funiture.thisTrans.position.z;
        fm.meetWall = funiture.meetWall;
        fm.sortingOrder = funiture.getSortingOrder();

        fm.regionCellPos.x = funiture.regionCellPos.x;
        fm.regionCellPos.y = funiture.regionCellPos.y;
        fm.regionCellPos.z = funiture.regionCellPos.z;

        Singleton<SaveAndLoader>.Instance.save(fm);
        shower.updateUI();
    }

    public void log() {
        for (int i = 0; i < inventoryList.Count; i++) {
            Debug.Log("load list " + inventoryList[i].displayName + " index" + i + " : id : " + inventoryList[i].id + " land : "+ inventoryList[i].isLanded);
        }
    }

    public FunitureModel[] getUnlandedFunitureModel() {
        // Makes two passes: the first counts so the array is sized exactly, the second fills it in
        // list order; an inventory with everything placed gives an empty array.
        int count = 0;
        for (int i = 0; i < inventoryList.Count; i++) {
            if (!inventoryList[i].isLanded) {
                count++;
            }
        }

        FunitureModel[] result = new FunitureModel[count];
        int j = 0;
        for (int i = 0; i < inventoryList.Count; i++) {
            if (!inventoryList[i].isLanded) {
                result[j] = inventoryList[i];
                j++;
            }
        }

        return result;
    }
}
