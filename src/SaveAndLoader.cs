/*
 * Stores owned furniture in PlayerPrefs. Each FunitureModel is serialized under "ownFuniture" plus
 * its id, the count of owned items is kept under OWN_FUNITURE_NUM, and a per-type ownership flag
 * is set. LoadList loads on first access. save writes one model, reloads the whole list and raises
 * onFunitureSaveStatusChange.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class SaveAndLoader : Singleton<SaveAndLoader>
{
    public static readonly string OWN_FUNITURE_NUM = "ownFunitureNum";
    public static readonly string IS_OWN_FUNITURE = "isOwnFuniture";

    readonly string OWN_FUNITURE = "ownFuniture";

    List<FunitureModel> loadList;
    public List<FunitureModel> LoadList { get { if (loadList == null) { loadList = new List<FunitureModel>(); load(); } return loadList; } }

    public UnityEvent onFunitureSaveStatusChange;

    protected SaveAndLoader()
    {
    }

    public void load()
    {
        if (loadList == null)
            loadList = new List<FunitureModel>();
        loadList.Clear();
        int ownFunitureNum = PrefManager.instance.getIntValue(OWN_FUNITURE_NUM);
        // Reads keys 1 through the count inclusive. A count of 3 reads ownFuniture1 to
        // ownFuniture3, and a count of 0 gives an empty list.
        for (int i = 1; i < ownFunitureNum + 1; i++)
        {
            FunitureModel funitureModel = TanUtil.deserializeStringSerializedToObj<FunitureModel>(PlayerPrefs.GetString(OWN_FUNITURE + i));
            loadList.Add(funitureModel);
        }
    }

    public void save(FunitureModel funitureModel)
    {
        string serialized = TanUtil.serializeObjToString(funitureModel);
        PlayerPrefs.SetString(OWN_FUNITURE + funitureModel.id, serialized);

        // The flag is keyed by furniture type, not by id, so owning a second copy of a type sets
        // the same flag.
        PlayerPrefs.SetInt(IS_OWN_FUNITURE + (int)funitureModel.funitureId, 1);

        // Reloads from prefs, so a saved model shows up in LoadList only if its id lies between 1
        // and the stored count.
        load();
        onFunitureSaveStatusChange.Invoke();
    }
}
