/*
 * Controls one placeable furniture piece in the room editor. onSetSpec applies a FunitureModel,
 * and the rotation index then picks the matching entry in parallel arrays of sprites, footprint
 * regions and shadows. While the lobby is in editing mode, entering a Cell trigger asks that
 * cell's generator which cells the footprint covers. The piece is marked landed only when that
 * count equals the footprint area, and touching a Boundary marks it unlanded. onDeselect commits
 * the generator, then either keeps the piece at a depth taken from its sorting order or hides it.
 * Both paths report the piece to the inventory.
 */
using UnityEngine;

public class Funiture : MonoBehaviour
{
    public Brand brand;
    public FunitureId funitureId;
    public int id;
    public FunitureType funitureType;
    public string funitureName;
    public string displayName;
    /// <summary>
    /// Footprint in cells; setNeededCells multiplies the truncated x and y, so (2,3,1) needs 6
    /// cells and z is ignored.
    /// </summary>
    public Vector3 funitureSize;
    /// <summary>
    /// One sprite object per rotation; its length sets how many rotations rotate cycles through.
    /// </summary>
    public GameObject[] furnitureSpriteGo;
    /// <summary>
    /// Passed to the cell generator to work out which cells are covered; its smallest non-zero
    /// component also sizes the dust effect in makeDust.
    /// </summary>
    public Vector3 scaleRegion;
    /// <summary>
    /// Footprint markers indexed by currentRotation; the current one is shown while the piece is
    /// selected.
    /// </summary>
    public GameObject[] regions;
    /// <summary>
    /// Set by the last Cell or Boundary trigger, or by the model in onSetSpec, and read by
    /// onDeselect to decide whether the piece stays placed.
    /// </summary>
    public bool isLanded;
    /// <summary>
    /// True when the landed cell's y is exactly 1; it makes setShadow use shadowsWall instead of
    /// shadows.
    /// </summary>
    public bool meetWall;
    /// <summary>
    /// disableAllShadow and setShadowColor address indices 0 to 3 of both shadow arrays, so each
    /// array needs at least four entries.
    /// </summary>
    public SpriteRenderer[] shadows;
    public SpriteRenderer[] shadowsWall;

    public Transform thisTrans;
    /// <summary>
    /// threeDPos of the cell the piece last landed on; getDistanceFromZeroPos sums its x and y.
    /// </summary>
    public Vector3 regionCellPos;

    /// <summary>
    /// Sprite tints: COLOR_SELECT on pick-up, the landable or unlandable tint after each cell
    /// trigger, and COLOR_SELECT_END once deselected. Shadows use the landable tint while selected
    /// and COLOR_SHADOW_SELECT_END otherwise.
    /// </summary>
    protected readonly Color COLOR_SELECT = TanUtil.getColorBaseFloat(124, 195, 255, 205);
    protected readonly Color COLOR_SELECT_LANDABLE = TanUtil.getColorBaseFloat(83, 199, 127, 186);
    protected readonly Color COLOR_SELECT_UNLANABLE = TanUtil.getColorBaseFloat(218, 59, 56, 186);
    protected readonly Color COLOR_SELECT_END = TanUtil.getColorBaseFloat(255, 255, 255, 255);
    protected readonly Color COLOR_SHADOW_SELECT_END = TanUtil.getColorBaseFloat(255, 255, 255, 158);

    /// <summary>
    /// Renderers cached in Awake, in the same order as furnitureSpriteGo.
    /// </summary>
    protected SpriteRenderer[] furnitureSprite;

    /// <summary>
    /// Index into the per-rotation arrays; rotate wraps it to 0, and erase and an unlandable drop
    /// reset it to 0.
    /// </summary>
    protected int currentRotation;

    protected int neededCell;

    protected BoxCollider2D touchCollider;

    protected Inventory inventory;

    protected TweenScale selectAnim;

    protected TweenScale deselectAnim;

    /// <summary>
    /// Generator owning the last Cell entered; it stays null until the first cell trigger, which is
    /// why onDeselect and getNearestCell check it.
    /// </summary>
    protected CellGenerator myGen;

    protected Lean.Touch.LeanSelectable leanSeletable;

    protected IFunitureAnimation funitureAnimation;

    protected FunitureFactory funitureFactory;

    protected PoolContainer poolContainer;

    /// <summary>
    /// Set by erase; onDeselectOnUnlandableCell skips its toast and error sound while this is set,
    /// then clears it.
    /// </summary>
    protected bool isErased;

    /// <summary>
    /// Finds collaborators by GameObject name. Each named object must exist and be active at this
    /// point, because GameObject.Find returns null otherwise and the chained GetComponent throws.
    /// At least one TweenScale must be on this object, or the index at [0] throws.
    /// </summary>
    protected virtual void Awake()
    {
        thisTrans = transform;
        TweenScale[] selecteDeselectAnims = GetComponents<TweenScale>();
        selectAnim = selecteDeselectAnims[0];
        deselectAnim = selecteDeselectAnims[0];
        touchCollider = GetComponent<BoxCollider2D>();
        inventory = GameObject.Find("@Inventory").GetComponent<Inventory>();

        furnitureSprite = new SpriteRenderer[furnitureSpriteGo.Length];
        for (int i = 0; i < furnitureSpriteGo.Length; i++)
        {
            furnitureSprite[i] = furnitureSpriteGo[i].GetComponent<SpriteRenderer>();
        }

        leanSeletable = GetComponent<Lean.Touch.LeanSelectable>();
        GameObject leanTapSelect = GameObject.Find("LeanTapSelect");
        EditEventHandler eventHandler = leanTapSelect.GetComponent<EditEventHandler>();
        FunitureEditor funitureEditor = leanTapSelect.GetComponent<FunitureEditor>();
        FloorEditorButtonShower floorButtonShower = GameObject.Find("FloorFunitureEditPanel").GetComponent<FloorEditorButtonShower>();
        OtherEditorButtonShower otherButtonShower = GameObject.Find("OtherFunitureEditPanel").GetComponent<OtherEditorButtonShower>();
        funitureFactory = GameObject.Find("@FunitureFactory").GetComponent<FunitureFactory>();

        // Selecting or deselecting this piece is broadcast to the edit event handler, the
        // furniture editor and both edit panels.
        leanSeletable.OnSelect.AddListener(eventHandler.onSelect);
        leanSeletable.OnSelect.AddListener(funitureEditor.onSelect);
        leanSeletable.OnSelect.AddListener(floorButtonShower.onSelect);
        leanSeletable.OnSelect.AddListener(otherButtonShower.onSelect);

        leanSeletable.OnDeselect.AddListener(eventHandler.onDeselect);
        leanSeletable.OnDeselect.AddListener(funitureEditor.onDeselect);
        leanSeletable.OnDeselect.AddListener(floorButtonShower.onDeselect);
        leanSeletable.OnDeselect.AddListener(otherButtonShower.onDeselect);

        // Optional animated child; when it is absent, the rotation and sorting-order updates sent
        // to it are skipped.
        funitureAnimation = GetComponentInChildren<IFunitureAnimation>();

        poolContainer = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();
    }

    /// <summary>
    /// Order matters: currentRotation must be set before the sprite, shadow and collider are
    /// picked, and meetWall must be set before setShadow. funitureType is not taken from the model
    /// and keeps its prefab value. Only FLOOR and SIDE pieces get their collider fitted to the
    /// current sprite here.
    /// </summary>
    public virtual void onSetSpec(FunitureModel model)
    {
        brand = model.brand;
        funitureId = model.funitureId;
        id = model.id;
        funitureName = model.funitureName;
        displayName = model.displayName;
        thisTrans.position = new Vector3(model.worldPos.x, model.worldPos.y, model.worldPos.z);
        currentRotation = model.rotation;
        regionCellPos = new Vector3(model.regionCellPos.x, model.regionCellPos.y, model.regionCellPos.z);
        setSpriteByRotation();
        setSpriteSortingOrder(model.sortingOrder);

        if (funitureAnimation != null)
        {
            funitureAnimation.onChangeRotation(currentRotation);
        }

        // Footprint markers stay hidden until the piece is selected.
        turnOffAllRegion();
        isLanded = model.isLanded;
        meetWall = model.meetWall;
        setNeededCells();
        setShadow();
        setShadowColor(false);
        if (funitureType.Equals(FunitureType.FLOOR) || funitureType.Equals(FunitureType.SIDE))
        {
            TanUtil.matchBox2DColliderToSprite(furnitureSprite[currentRotation], touchCollider);
        }
    }

    protected virtual void setSpriteByRotation()
    {
        activeFurnitureSpriteOnly(currentRotation);
    }

    protected virtual void activeFurnitureSpriteOnly(int funitureSpriteIndex)
    {
        for (int i = 0; i < furnitureSpriteGo.Length; i++)
        {
            furnitureSpriteGo[i].SetActive(false);
        }

        furnitureSpriteGo[currentRotation].SetActive(true);
    }

    protected virtual void setNeededCells()
    {
        // Casting truncates each side, so a size of 1.5 by 2 gives 2 cells.
        neededCell = (int)funitureSize.x * (int)funitureSize.y;
    }

    protected virtual void setShadow()
    {
        // Exactly one shadow ends up enabled: the wall or floor variant at currentRotation.
        if (meetWall)
        {
            disableAllShadow();
            shadowsWall[currentRotation].enabled = true;
        }
        else
        {
            disableAllShadow();
            shadows[currentRotation].enabled = true;
        }
    }

    protected void turnOffAllRegion()
    {
        for (int i = 0; i < regions.Length; i++)
        {
            regions[i].SetActive(false);
        }
    }

    /// <summary>
    /// Advances to the next rotation and wraps after the last sprite, so with four sprites index 3
    /// goes to 0. Selected cells are cleared because the footprint changes. Unlike onSetSpec, this
    /// refits the collider for every type.
    /// </summary>
    public virtual void rotate()
    {
        currentRotation++;
        if (currentRotation >= furnitureSpriteGo.Length)
        {
            currentRotation = 0;
        }

        setSpriteByRotation();
        turnOffAllRegion();
        CellManager.Instance.clearSeletedCell();
        regions[currentRotation].SetActive(true);

        TanUtil.matchBox2DColliderToSprite(furnitureSprite[currentRotation], touchCollider);

        setShadow();

        if (funitureAnimation != null)
        {
            funitureAnimation.onChangeRotation(currentRotation);
        }

        // Each rotation moves the piece 0.001 units along negative x, so four rotations shift it
        // by 0.004.
        thisTrans.position = new Vector3(thisTrans.position.x - 0.001f, thisTrans.position.y, thisTrans.position.z);
    }

    public virtual void onSelect()
    {
        // Resets z to 0, replacing the depth of sortingOrder * -0.01 that a placed piece gets in
        // onDeselectOnLandableCell.
        thisTrans.position = new Vector3(thisTrans.position.x, thisTrans.position.y, 0.0f);
        playSelectAnim();
        setShadowColor(true);
        SoundManager.instance.playEffect("button");
        regions[currentRotation].SetActive(true);
        setSpriteColor(COLOR_SELECT);
    }

    /// <summary>
    /// Commits the cell grid the piece last touched, then either keeps it placed or returns it.
    /// myGen is only set by a cell trigger, so a piece dropped before touching one has none.
    /// </summary>
    public virtual void onDeselect()
    {
        if (myGen != null)
        {
            myGen.commit();
        }

        // isLanded reflects the last trigger contact, so a piece whose last contact was a Boundary
        // is treated as a failed drop.
        if (isLanded)
        {
            // Only FLOOR pieces with a known generator trigger reordering of the pieces on that
            // generator.
            if (funitureType == FunitureType.FLOOR && myGen != null)
            {
                myGen.updateFunitureRenderingOrder();
            }

            onDeselectOnLandableCell();
            SoundManager.instance.playEffect("furniturePlaceOk");
        }
        else
        {
            onDeselectOnUnlandableCell();
        }
    }

    public void playSelectAnim()
    {
        // Resetting first restarts the tween from its start even if it is mid-play.
        selectAnim.ResetToBeginning();
        selectAnim.PlayForward();
    }
    
    public void playDeselectAnim()
    {
        deselectAnim.ResetToBeginning();
        deselectAnim.PlayForward();
    }

    public int getNeededCells()
    {
        return neededCell;
    }

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        // Contacts outside editing mode are ignored, so triggers fired then never change placement
        // or cell state.
        if (!Singleton<LobbyModeEvent>.Instance.Mode.Equals(LobbyMode.EDITING))
        {
            return;
        }

        if (other.CompareTag("Cell"))
        {
            SoundManager.instance.playEffect("furnitureInCell");
            // Highlights from the previous contact are cleared before the new footprint is
            // highlighted.
            CellManager.Instance.clearSeletedCell();
            Cell landedCell = other.GetComponent<Cell>();
            myGen = landedCell.myMotherGen;
            // Asks the generator which cells the footprint covers from this cell at the current
            // rotation; near an edge, fewer cells can come back.
            Cell[] cells = landedCell.myMotherGen.getFuniturePositionedLandableCells(landedCell, scaleRegion, currentRotation);
            // meetWall is updated before setShadow so the shadow matches the new cell.
            setMeetWall(landedCell.threeDPos);
            setShadow();
            for (int i = 0; i < cells.Length; i++)
            {
                CellManager.Instance.addSeletedCell(cells[i]);
            }
            // A 2 by 2 piece needs 4 cells; if only 3 come back, it gets the unlandable tint and
            // stays unlanded.
            if (isLandable(cells))
            {
                setSpriteColor(COLOR_SELECT_LANDABLE);
                isLanded = true;
                regionCellPos = landedCell.threeDPos;
                // Landing fills every covered cell and tags each one with this piece's id.
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i].fill();
                    cells[i].setLandable(true);
                    cells[i].funitureId = id;
                }
            }
            else
            {
                setSpriteColor(COLOR_SELECT_UNLANABLE);
                isLanded = false;
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i].setLandable(false);
                }
            }
        }
        else if (other.CompareTag("Boundary"))
        {
            CellManager.Instance.clearSeletedCell();
            isLanded = false;
            setSpriteColor(COLOR_SELECT_UNLANABLE);
        }
    }

    /// <summary>
    /// Returns 100 minus the distance from (15,15,15), truncated toward zero: cell (12,12,15) is
    /// 4.24 away, which gives 95.76 and so 95.
    /// </summary>
    private int getIsometricSortingOrder(Vector3 landedCellVector)
    {
        return (int)(100 - (new Vector3(15, 15, 15) - landedCellVector).magnitude);
    }

    /// <summary>
    /// Requires an exact match, so a cell list longer than neededCell also fails.
    /// </summary>
    protected bool isLandable(Cell[] cells)
    {
        if (cells.Length.Equals(neededCell))
        {
            return true;
        }

        return false;
    }

    public int getRotation()
    {
        return currentRotation;
    }

    protected virtual void setMeetWall(Vector3 cellThreeDPos)
    {
        // Exact float comparison: only a y of exactly 1.0 counts as meeting the wall.
        if (cellThreeDPos.y.Equals(1.0f))
        {
            meetWall = true;
        }
        else
        {
            meetWall = false;
        }
    }

    protected virtual void disableAllShadow()
    {
        shadows[0].enabled = false;
        shadows[1].enabled = false;
        shadows[2].enabled = false;
        shadows[3].enabled = false;

        shadowsWall[0].enabled = false;
        shadowsWall[1].enabled = false;
        shadowsWall[2].enabled = false;
        shadowsWall[3].enabled = false;
    }

    protected virtual void setShadowColor(bool selected)
    {
        shadows[0].color = selected ? COLOR_SELECT_LANDABLE : COLOR_SHADOW_SELECT_END;
        shadows[1].color = selected ? COLOR_SELECT_LANDABLE : COLOR_SHADOW_SELECT_END;
        shadows[2].color = selected ? COLOR_SELECT_LANDABLE : COLOR_SHADOW_SELECT_END;
        shadows[3].color = selected ? COLOR_SELECT_LANDABLE : COLOR_SHADOW_SELECT_END;

        shadowsWall[0].color = selected ? COLOR_SELECT_LANDABLE : COLOR_SHADOW_SELECT_END;
        shadowsWall[1].color = selected ? COLOR_SELECT_LANDABLE : COLOR_SHADOW_SELECT_END;
        shadowsWall[2].color = selected ? COLOR_SELECT_LANDABLE : COLOR_SHADOW_SELECT_END;
        shadowsWall[3].color = selected ? COLOR_SELECT_LANDABLE : COLOR_SHADOW_SELECT_END;
    }

    /// <summary>
    /// Resets placement state first, so the factory and inventory see the piece as unlanded. It
    /// then clears the selected cells, deselects through the selectable and finally hides the
    /// object.
    /// </summary>
    public virtual void erase()
    {
        this.isLanded = false;
        this.isErased = true;
        currentRotation = 0;
        meetWall = false;
        setSpriteSortingOrder(0);
        funitureFactory.onChangeFunitureStatus(this);
        inventory.onChangeFunitureStatus(this);
        CellManager.Instance.clearSeletedCell(true);
        done();
        gameObject.SetActive(false);
    }

    public void done()
    {
        leanSeletable.Deselect();
    }

    public void onDeselectOnLandableCell()
    {
        // Depth follows sorting order: order 1000 gives z -10 and order 2 gives z -0.02.
        thisTrans.position = new Vector3(thisTrans.position.x, thisTrans.position.y, getSortingOrder() * -0.01f);
        inventory.onChangeFunitureStatus(this);
        playDeselectAnim();
        setShadowColor(false);
        setSpriteColor(COLOR_SELECT_END);
        SoundManager.instance.playEffect("click");
        CellManager.Instance.clearSeletedCell();
        inventory.shower.clearShowCase();
        turnOffAllRegion();
    }

    /// <summary>
    /// Dust scale is half the smallest non-zero scaleRegion component: (2,1,0) gives 1 and so 0.5.
    /// </summary>
    protected virtual void makeDust()
    {
        float minDist = float.MaxValue;
        if (scaleRegion.x != 0.0f && scaleRegion.x < minDist)
        {
            minDist = scaleRegion.x;
        }

        if (scaleRegion.y != 0.0f && scaleRegion.y < minDist)
        {
            minDist = scaleRegion.y;
        }

        if (scaleRegion.z != 0.0f && scaleRegion.z < minDist)
        {
            minDist = scaleRegion.z;
        }

        float scale = minDist / 2.0f;

        GameObject dust = poolContainer.getObject("Dust");
        dust.GetComponent<Dusts>().make(thisTrans.position, scale);
    }

    /// <summary>
    /// Rotation, wall flag and sorting order are reset before the inventory is told, so it sees the
    /// piece in its default state; the object is then hidden.
    /// </summary>
    public void onDeselectOnUnlandableCell()
    {
        playDeselectAnim();
        setShadowColor(false);
        setSpriteColor(COLOR_SELECT_END);
        CellManager.Instance.clearSeletedCell();
        inventory.shower.clearShowCase();
        turnOffAllRegion();
        currentRotation = 0;
        meetWall = false;
        setSpriteSortingOrder(0);
        inventory.onChangeFunitureStatus(this);
        gameObject.SetActive(false);
        if (!isErased)
        {
            ToastMessenger.instance.toast("Wrong place x(");
            SoundManager.instance.playEffect("wrong");
        }
        else
        {
            this.isErased = false;
        }
    }

    /// <summary>
    /// setSpriteSortingOrder gives every rotation sprite the same order, so reading the current one
    /// stands for the whole piece.
    /// </summary>
    public int getSortingOrder()
    {
        return furnitureSprite[currentRotation].sortingOrder;
    }

    /// <summary>
    /// Reapplies the saved model stored under "ownFuniture" plus the id, for example ownFuniture7
    /// for id 7.
    /// </summary>
    public virtual void undo()
    {
        FunitureModel model = TanUtil.deserializeStringSerializedToObj<FunitureModel>(PlayerPrefs.GetString("ownFuniture" + id));
        onSetSpec(model);
    }

    /// <summary>
    /// Returns null until a cell trigger has set myGen.
    /// </summary>
    public Cell getNearestCell(Vector3 position)
    {
        if (myGen != null)
        {
            return myGen.getNearestCell(funitureType, position);
        }

        return null;
    }

    public Lean.Touch.LeanSelectable GetLeanSelectable()
    {
        return leanSeletable;
    }

    /// <summary>
    /// Keeps every rotation sprite and the optional animation on the same order, so a later
    /// rotation keeps the same depth.
    /// </summary>
    public virtual void setSpriteSortingOrder(int order)
    {
        for (int i = 0; i < furnitureSprite.Length; i++)
        {
            furnitureSprite[i].sortingOrder = order;
        }

        if (funitureAnimation != null)
        {
            funitureAnimation.onChangeSortingOrder(order);
        }
    }

    protected virtual void setSpriteColor(Color color)
    {
        for (int i = 0; i < furnitureSprite.Length; i++)
        {
            furnitureSprite[i].color = color;
        }
    }

    public void saveChange()
    {
        inventory.onChangeFunitureStatus(this);
    }

    /// <summary>
    /// Sum of the landed cell's x and y, ignoring z: (3,4,0) gives 7.
    /// </summary>
    public float getDistanceFromZeroPos()
    {
        return regionCellPos.x + regionCellPos.y;
    }
}
