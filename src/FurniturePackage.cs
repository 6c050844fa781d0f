/*
 * Shows exactly one GameObject from packs. Its index is stored under the "lastPackIndex"
 * PlayerPrefs key, so the same pack is shown again on the next Awake. refresh switches to a
 * different pack picked at random.
 */
using UnityEngine;

public class FurniturePackage : MonoBehaviour {
    public GameObject[] packs;
    private readonly string LAST_PACK_INDEX = "lastPackIndex";

    void Awake() {
        init();
    }

    void init() {
        if(!PlayerPrefs.HasKey(LAST_PACK_INDEX)) {
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to packs.Length - 1.
            int randIndex = Random.Range(0, packs.Length);
            PlayerPrefs.SetInt(LAST_PACK_INDEX, randIndex);
            displayPack(randIndex);
        }
        else {
            displayPack(PlayerPrefs.GetInt(LAST_PACK_INDEX, 0));
        }
    }

    void displayPack(int index) {
        // all off
        for (int i = 0; i < packs.Length; i++) {
            packs[i].SetActive(false);
        }
        // on only one pack
        packs[index].SetActive(true);
    }

    public void refresh() {
        pickRandomPackExceptLast();
    }

    private void pickRandomPackExceptLast() {
        int lastIndex = PlayerPrefs.GetInt(LAST_PACK_INDEX, 0);
        int randIndex = lastIndex;
        // Rerolls until the index differs from the stored one; with a single pack the loop never
        // runs and that pack stays.
        while(packs.Length > 1) {
            randIndex = Random.Range(0, packs.Length);
            if(randIndex != lastIndex){
                break;
            }
        }
        PlayerPrefs.SetInt(LAST_PACK_INDEX, randIndex);
        displayPack(randIndex);
    }
}
