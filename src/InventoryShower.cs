using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The inventory list, shown while a room is being edited: one button ("Item&lt;id&gt;") per owned piece
/// that is not placed. A button places its piece in the focused room: a room or floor tile lands at
/// once in place of the one there; a floor or side piece comes out selected, to be dragged onto the
/// cells, and the show case names it until it is dropped.
/// </summary>
public class InventoryShower : MonoBehaviour, ILobbyModeListener
{
    public GameObject panel;
    public Transform grid;
    public GameObject itemPrefab;
    public UILabel showCase;

    Inventory inventory;
    FunitureFactory funitureFactory;
    Lean.Touch.LeanTapSelect tapSelect;
    List<GameObject> items = new List<GameObject>();

    void Awake()
    {
        inventory = GameObject.Find("@Inventory").GetComponent<Inventory>();
        funitureFactory = GameObject.Find("@FunitureFactory").GetComponent<FunitureFactory>();
        tapSelect = GameObject.Find("LeanTapSelect").GetComponent<Lean.Touch.LeanTapSelect>();
        GameObject.Find("@LobbyModeEvent").GetComponent<LobbyModeEvent>().onLobbyModeChange += onLobbyModeChange;
    }

    void Start()
    {
        updateUI();
    }

    public void onLobbyModeChange(LobbyMode mode)
    {
        panel.SetActive(mode == LobbyMode.READY_TO_EDIT || mode == LobbyMode.EDITING);
    }

    public void updateUI()
    {
        for (int i = 0; i < items.Count; i++)
        {
            Destroy(items[i]);
        }
        items.Clear();

        FunitureModel[] models = inventory.getUnlandedFunitureModel();
        for (int i = 0; i < models.Length; i++)
        {
            GameObject item = Instantiate(itemPrefab, grid);
            item.name = "Item" + models[i].id;
            item.GetComponentInChildren<UILabel>(true).text = models[i].displayName;
            EventDelegate onClick = new EventDelegate(this, "place");
            onClick.parameters[0].value = models[i].id;
            EventDelegate.Set(item.GetComponent<UIButton>().onClick, onClick);
            item.SetActive(true);
            items.Add(item);
        }
    }

    public void place(int funitureModelId)
    {
        Funiture placing = funitureFactory.findFunitureInLanded(funitureModelId);
        if (placing != null && placing.gameObject.activeSelf) return;
        FunitureModel model = inventory.inventoryList[funitureModelId - 1];
        if (model.type == FunitureType.ROOM || model.type == FunitureType.FLOOR_TILE)
        {
            model.isLanded = true;
            funitureFactory.produceStandAlone(model);
            return;
        }

        Funiture funiture = funitureFactory.produce(model);
        showCase.text = model.displayName;
        showCase.gameObject.SetActive(true);
        tapSelect.Deselect();
        tapSelect.CurrentSelectable = funiture.GetLeanSelectable();
        tapSelect.CurrentSelectable.Select(null);
    }

    public void clearShowCase()
    {
        showCase.gameObject.SetActive(false);
    }
}
