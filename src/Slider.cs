/*
 * Runs a horizontally dragged carousel of decoration items for one category, chosen by the
 * itemtype string "head", "tail" or "wing". While the mouse is held, the carousel follows the
 * cursor. On release, UpdateItems picks the child nearest CenterRef, sets a target that centres
 * that child, and refreshes the name, cost and lock panel for it. Update eases toward that target,
 * clamps the local x, and shrinks children by their distance from world x 0. The buy, equip and
 * unequip handlers all act on the item that UpdateItems last selected. That item is held in
 * currentval and currentprop.
 */
using UnityEngine;
using UnityEngine.UI;
public class Slider : MonoBehaviour {
	/// <summary>
	/// Set by OnMouseDown and cleared when the left button is released in Update; while true the
	/// carousel follows the mouse instead of easing.
	/// </summary>
	bool mouseholded;
	Vector2 lastmousepos;
	Vector2 mousepos;
	/// <summary>
	/// Only x is ever written, so dragging moves the carousel horizontally only.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Lowest allowed local x; Update pushes the carousel back to this value when it goes further
	/// left.
	/// </summary>
	public float TopLimit;
	/// <summary>
	/// Highest allowed local x; Update pushes the carousel back to this value when it goes further
	/// right.
	/// </summary>
	public float BottomLimit;
	public Transform CenterRef;
	/// <summary>
	/// Filled once in Awake in hierarchy order; child i is treated as the item at index i of the
	/// array for the current itemtype, so the hierarchy order must match these arrays.
	/// </summary>
	Transform[] childs;
	public Text ItemName;
	public Text ItemCostDisplay;
	public GameObject MainHierchyLocks;
    public string itemtype;
    public smallSounds smallSound;

    /// <summary>
    /// Array index equals child index and the GetNames index for "head"; the same holds for
    /// taildecors with "tail" and handdecors with "wing".
    /// </summary>
    HeadDecors[] headitems = new HeadDecors[] { HeadDecors.KingCrown, HeadDecors.TribleCrown, HeadDecors.PirateHat, HeadDecors.WitchHat,HeadDecors.HeadPhones,HeadDecors.LeafCrown };
    TailDecors[] taildecors = new TailDecors[] { TailDecors.Shield, TailDecors.Fan, TailDecors.SwardBelt, TailDecors.Boost, TailDecors.Ornament, TailDecors.Joker,TailDecors.Belt,TailDecors.Ring};
    HandDecors[] handdecors = new HandDecors[] { HandDecors.ThorHammer, HandDecors.Spoon, HandDecors.SkateBoard, HandDecors.MagicStick, HandDecors.BaseBallStick, HandDecors.AquaWeapon, HandDecors.Sward,HandDecors.WoodWeapon,HandDecors.TapeRecorder,HandDecors.RugbiBall,HandDecors.Digger,HandDecors.Axe};
    int currentitemcost;
    /// <summary>
    /// Enum name of the selected item, compared by OnDirectBuyClick to choose an in-app product.
    /// </summary>
    string currentprop = string.Empty;
    /// <summary>
    /// Points to whichever Slider ran Awake last.
    /// </summary>
    public static Slider mee;
	void Awake()
	{
		mee = this;
		offset = Vector3.zero;
		// Only the children present at Awake are cached; children added later are not part of the
		// carousel.
		childs = new Transform[transform.childCount];
		for(int i=0;i<transform.childCount;i++)
		{
			childs[i] = transform.GetChild(i);
		}
		// Starting the target at the current position keeps the first easing frames from pulling
		// the carousel toward the origin.
		targetval = transform.position;
		UpdateItems ();
	}

    /// <summary>
    /// Returns the localized display name for a category and array index; an unknown category or an
    /// index out of range returns the empty string. "wing" maps to the handdecors names.
    /// </summary>
    string GetNames(string mtype, int indx)
    {
        string nme = string.Empty;
        if (mtype == "head")
        {
            if (indx == 0) nme = LanguageHandler.GetCurrentLanguageText("King Crown");
            if (indx == 1) nme = LanguageHandler.GetCurrentLanguageText("Tribal Crown");
            if (indx == 2) nme = LanguageHandler.GetCurrentLanguageText("Pirate Hat");
            if (indx == 3) nme = LanguageHandler.GetCurrentLanguageText("Witch Hat");
            if (indx == 4) nme = LanguageHandler.GetCurrentLanguageText("Headphones");
            if (indx == 5) nme = LanguageHandler.GetCurrentLanguageText("Leaf Crown");

        }
        else if (mtype == "tail")
        {
            if (indx == 0) nme = LanguageHandler.GetCurrentLanguageText("Shield");
            if (indx == 1) nme = LanguageHandler.GetCurrentLanguageText("Fan");
            if (indx == 2) nme = LanguageHandler.GetCurrentLanguageText("Sword Belt");
            if (indx == 3) nme = LanguageHandler.GetCurrentLanguageText("Boost");
            if (indx == 4) nme = LanguageHandler.GetCurrentLanguageText("Ornament");
            if (indx == 5) nme = LanguageHandler.GetCurrentLanguageText("Joker");
            if (indx == 6) nme = LanguageHandler.GetCurrentLanguageText("Belt");
            if (indx == 7) nme = LanguageHandler.GetCurrentLanguageText("Ring");
        }
        else if (mtype == "wing")
        {
            if (indx == 0) nme = LanguageHandler.GetCurrentLanguageText("Thor Hammer");
            if (indx == 1) nme = LanguageHandler.GetCurrentLanguageText("Spoon");
            if (indx == 2) nme = LanguageHandler.GetCurrentLanguageText("Skate Board");
            if (indx == 3) nme = LanguageHandler.GetCurrentLanguageText("Magic Stick");
            if (indx == 4) nme = LanguageHandler.GetCurrentLanguageText("Baseball Stick");
            if (indx == 5) nme = LanguageHandler.GetCurrentLanguageText("Aqua Weapon");
            if (indx == 6) nme = LanguageHandler.GetCurrentLanguageText("Sword");
            if (indx == 7) nme = LanguageHandler.GetCurrentLanguageText("Wood Weapon");
            if (indx == 8) nme = LanguageHandler.GetCurrentLanguageText("Tape Recorder");
            if (indx == 9) nme = LanguageHandler.GetCurrentLanguageText("Rugby Ball");
            if (indx == 10) nme = LanguageHandler.GetCurrentLanguageText("Digger");
            if (indx == 11) nme = LanguageHandler.GetCurrentLanguageText("Axe");
            
        }
        return nme;
    }

    /// <summary>
    /// Refreshes the selection and lock panel each time the object is enabled; on first activation
    /// Awake has already filled childs.
    /// </summary>
    void OnEnable()
    {
        UpdateItems();
    }

    /// <summary>
    /// Returns the index of the child whose world x is closest to CenterRef's x. Distance is the
    /// absolute x difference, so y and z are ignored.
    /// </summary>
    int GetLowIndVal()
    {
        int nearest = 0;
        for (int i = 0; i < childs.Length; i++)
        {
            float pdist = childs[i].position.x - CenterRef.position.x;
            if (pdist < 0) pdist *= -1;
            float ldist = childs[nearest].position.x - CenterRef.position.x;
            if (ldist < 0) ldist *= -1;
            // The strict comparison keeps the lower index on a tie. For example, children at
            // distances 2 and 2 give index 0.
            if (pdist < ldist) nearest = i;                
        }
         return nearest;
    }

    /// <summary>
    /// Index of the MainHierchyLocks child to show for the selected item, read from GameDataHandler
    /// in UpdateItems.
    /// </summary>
    int lockstatus;
    /// <summary>
    /// Index of the selected child, shared by all item arrays and button handlers.
    /// </summary>
    int currentval;
    /// <summary>
    /// Only x is recomputed, in UpdateItems; y and z keep the values taken in Awake.
    /// </summary>
    Vector3 targetval;

	void Update()
	{
        // Checked before the PropPurchaser early return, so releasing the button still ends a drag
        // and re-selects the nearest item even while that popup is open.
        if (Input.GetMouseButtonUp(0))
        {
            mouseholded = false;
            UpdateItems();
        }
        // While the prop purchase popup is open, the carousel neither moves nor rescales.
        if (PropPurchaser.isopened) return;
		if(mouseholded)
		{
			mousepos = Input.mousePosition;
			// Each frame moves by a tenth of the mouse delta in pixels. For example, a 50-pixel
			// drag to the right moves the carousel 5 units.
			offset.x = (mousepos.x - lastmousepos.x)*0.1f;
			lastmousepos = mousepos;
			transform.position+=offset;
		}
		else
		{
			// Closes a quarter of the remaining gap per frame. For example, a gap of 8 becomes 6,
			// then 4.5, so it approaches the target without overshooting.
			transform.position+= (targetval -transform.position)*0.25f;
		}

        // Clamping runs after both the drag and easing branches, so neither can leave the carousel
        // outside TopLimit to BottomLimit.
        if (transform.localPosition.x < TopLimit)
        {
            Vector3 clampedpos = transform.localPosition;
            clampedpos.x = TopLimit;
            transform.localPosition = clampedpos;
        }
        if (transform.localPosition.x > BottomLimit)
        {
            Vector3 clampedpos = transform.localPosition;
            clampedpos.x = BottomLimit;
            transform.localPosition = clampedpos;
        }

        for (int i = 0; i < childs.Length; i++)
        {
            // Scale falls linearly with the child's distance from world x 0. For example, x = 40
            // gives 40/80 = 0.5 and a scale of 0.7. At |x| of 96 or more the value caps at 1.2,
            // giving a scale of 0.
            float scaledval = (childs[i].position.x) / 80f;
            if (scaledval < 0) scaledval *= -1;
            if (scaledval > 1.2f) scaledval = 1.2f;
            scaledval = 1.2f-scaledval;
            scaleval.x = scaleval.y = scaleval.z = scaledval;
            childs[i].localScale = scaleval;
        }
	}

    /// <summary>
    /// Reused for every child so Update allocates no new vector per child.
    /// </summary>
    Vector3 scaleval;
    /// <summary>
    /// Public so other code can force a refresh. It selects the nearest child, targets it for
    /// centring, then fills the name, cost, lock panel and currentprop from the array that matches
    /// itemtype.
    /// </summary>
    public void UpdateItems()
    {
        currentval = GetLowIndVal();
        // Shifts the carousel so the selected child lands at world x 0. For example, with the
        // carousel at x = 10 and the child at x = 3, the target is 7.
        targetval.x = transform.position.x - childs[currentval].position.x;
        if (itemtype == "head")
        {
            lockstatus = GameDataHandler.Instance.GetHeadPropLockStatus(headitems[currentval]);
            currentitemcost = SharkDecors.GetCost(headitems[currentval]);
            ItemName.text = GetNames(itemtype, currentval);
            ItemCostDisplay.text = currentitemcost.ToString();
            CheckStatus(headitems[currentval].ToString());
            currentprop = headitems[currentval].ToString();
        }
        else if (itemtype == "tail")
        {
            lockstatus = GameDataHandler.Instance.GetTailPropLockStatus(taildecors[currentval]);
            currentitemcost = SharkDecors.GetCost(taildecors[currentval]);
            ItemName.text = GetNames(itemtype, currentval);
            ItemCostDisplay.text = currentitemcost.ToString();
            CheckStatus(taildecors[currentval].ToString());
            currentprop = taildecors[currentval].ToString();
        }
        else if (itemtype == "wing")
        {
            lockstatus = GameDataHandler.Instance.GetHandPropLockStatus(handdecors[currentval]);
            currentitemcost = SharkDecors.GetCost(handdecors[currentval]);
            ItemName.text = GetNames(itemtype, currentval);
            ItemCostDisplay.text = currentitemcost.ToString();
            CheckStatus(handdecors[currentval].ToString());
            currentprop = handdecors[currentval].ToString();
        }
    }

    /// <summary> Check seleted decor unlock status and product buy button text acoordingly </summary>
    /// <param name="propname">Seleted decor type</param>
   private void CheckStatus(string propname)
    { 
      // Only the child of MainHierchyLocks whose index equals lockstatus stays active. Its first two
      // children are the equip and unequip buttons, and they are toggled only when lockstatus is 0.
      GameObject lockpanel=null;
        for (int i = 0; i < MainHierchyLocks.transform.childCount; i++)
        {
            if (i == lockstatus)
            { 
                lockpanel = MainHierchyLocks.transform.GetChild(i).gameObject;
                lockpanel.SetActive(true);             
                if (lockstatus == 0)
                {
                    // When the prop is already on the selected shark, child 1 is shown instead of
                    // child 0. Otherwise child 0 is shown.
                    if (GameDataHandler.Instance.CheckPropOnShark(SharkSelection.SelectedShark.sharkindex, propname))
                    {
                        lockpanel.transform.GetChild(0).gameObject.SetActive(false);
                        lockpanel.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        lockpanel.transform.GetChild(0).gameObject.SetActive(true);
                        lockpanel.transform.GetChild(1).gameObject.SetActive(false);
                    }
                }
            }
            else { MainHierchyLocks.transform.GetChild(i).gameObject.SetActive(false); }
        }

        //resetting the product buy button text 
        if (propname == HeadDecors.HeadPhones.ToString())
        {
            // The button text is read from PlayerPrefs under the product id at that InAppProducts
            // index, with "BUY" as the default. The product indices here match those used in
            // OnDirectBuyClick for the same items.
            if (lockpanel.transform.GetChild(0).GetComponent<Text>() && InappPurchaseHandler.Instance) lockpanel.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[22], "BUY");
        }
        if (propname == HeadDecors.LeafCrown.ToString())
        {
            if (lockpanel.transform.GetChild(0).GetComponent<Text>() && InappPurchaseHandler.Instance) lockpanel.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[17], "BUY");
        }
        if (propname == TailDecors.Belt.ToString())
        {
            if (lockpanel.transform.GetChild(0).GetComponent<Text>() && InappPurchaseHandler.Instance) lockpanel.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[19], "BUY");
        }
        if (propname == TailDecors.Ring.ToString())
        {
            if (lockpanel.transform.GetChild(0).GetComponent<Text>() && InappPurchaseHandler.Instance) lockpanel.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[20], "BUY");
        }
        if (propname == HandDecors.Digger.ToString())
        {
            if (lockpanel.transform.GetChild(0).GetComponent<Text>() && InappPurchaseHandler.Instance) lockpanel.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[15], "BUY");
        }

        if (propname == HandDecors.Axe.ToString())
        {
            if (lockpanel.transform.GetChild(0).GetComponent<Text>() && InappPurchaseHandler.Instance) lockpanel.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[16], "BUY");
        }

        if (propname == HandDecors.Sward.ToString())
        {
            if (lockpanel.transform.GetChild(0).GetComponent<Text>() && InappPurchaseHandler.Instance) lockpanel.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[18], "BUY");
        }

    }
		
    ///<summary> Onclick of Product buy button </summary>
    public void OnDirectBuyClick()
    {
        // Starts an in-app purchase only for the items listed here; for any other selected item
        // the click does nothing.
        if (itemtype == "head")
        {            
            if (currentprop == HeadDecors.HeadPhones.ToString()) PluginManager.Instance.PurchaseProduct(22, PluginManager.InAppPriceType.Normal_Subscription);
            if (currentprop == HeadDecors.LeafCrown.ToString()) PluginManager.Instance.PurchaseProduct(17, PluginManager.InAppPriceType.Normal_Subscription);
        }
        if (itemtype == "tail")
        {
            if (currentprop == TailDecors.Belt.ToString()) PluginManager.Instance.PurchaseProduct(19, PluginManager.InAppPriceType.Normal_Subscription);
            if (currentprop == TailDecors.Ring.ToString()) PluginManager.Instance.PurchaseProduct(20, PluginManager.InAppPriceType.Normal_Subscription);
        }
        if (itemtype == "wing")
        {
            if (currentprop == HandDecors.Digger.ToString()) PluginManager.Instance.PurchaseProduct(15, PluginManager.InAppPriceType.Normal_Subscription);
            if (currentprop == HandDecors.Axe.ToString()) PluginManager.Instance.PurchaseProduct(16, PluginManager.InAppPriceType.Normal_Subscription);
            if (currentprop == HandDecors.Sward.ToString()) PluginManager.Instance.PurchaseProduct(18, PluginManager.InAppPriceType.Normal_Subscription);
          
        }
    }

    ///<summary> Onclick of Normal buy button </summary>
    public void OnBuyPropClick()
    {
        if (itemtype == "head")
        {
            // Gold is checked against the cost cached by the last UpdateItems, not re-read from
            // SharkDecors.
            if (GameDataHandler.Instance.GetGold() >= currentitemcost)
            {
                // The prop is unlocked before the gold is deducted, and the displayed gold is
                // refreshed afterwards. When gold is short, the shop opens on its gold tab
                // instead.
                GameDataHandler.Instance.UnlockHeadProp(headitems[currentval], 0);
                GameDataHandler.Instance.DeductGold(currentitemcost);
                SingleSharkUpgrade.ins.UpdateGold();            
            }
            else
            {
                Shop.opentab = "gold";
                UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
            }
            // The button sound plays whether or not the purchase went through.
            smallSound.playButtonSound();
        }
        if (itemtype == "tail")
        {
            if (GameDataHandler.Instance.GetGold() >= currentitemcost)
            {
                GameDataHandler.Instance.UnlockTailProp(taildecors[currentval], 0);
                GameDataHandler.Instance.DeductGold(currentitemcost);
                SingleSharkUpgrade.ins.UpdateGold();
            }
            else
            {
                Shop.opentab = "gold";
                UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
            }
            smallSound.playButtonSound();
        }
        if (itemtype == "wing")
        {
            if (GameDataHandler.Instance.GetGold() >= currentitemcost)
            {
                GameDataHandler.Instance.UnlockHandProp(handdecors[currentval], 0);
                GameDataHandler.Instance.DeductGold(currentitemcost);
                SingleSharkUpgrade.ins.UpdateGold();
            }
            else
            {
                Shop.opentab = "gold";
                UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
            }
            smallSound.playButtonSound();
        }
    }
    
    /// <summary> Equip the selected decora from Shark Setails page </summary>

    public void OnEquipClick()
    {
        // Every item in the category is first hidden and removed from the shark, so the shark ends
        // up wearing only the selected item in that category.
        if (itemtype == "head")
        {
            for (int i = 0; i < headitems.Length; i++)
            {
                SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(headitems[i]);
                GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, headitems[i].ToString());          
            }
            
            SingleSharkUpgrade._selectedsharkdata.ShowPlayerProps(headitems[currentval]);           
            GameDataHandler.Instance.AssignPropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex,headitems[currentval].ToString());
            smallSound.playButtonSound();
        }
        if (itemtype == "tail")
        {
            for (int i = 0; i < taildecors.Length; i++)
            {
                SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(taildecors[i]);
                GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex , taildecors[i].ToString());
            }
                      
            SingleSharkUpgrade._selectedsharkdata.ShowPlayerProps(taildecors[currentval]);
            GameDataHandler.Instance.AssignPropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, taildecors[currentval].ToString());
            smallSound.playButtonSound();
        }
        if (itemtype == "wing")
        {
            for (int i = 0; i < handdecors.Length; i++)
            {
                SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(handdecors[i]);
                GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, handdecors[i].ToString());
            }
            SingleSharkUpgrade._selectedsharkdata.ShowPlayerProps(handdecors[currentval]);
            GameDataHandler.Instance.AssignPropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, handdecors[currentval].ToString());
            smallSound.playButtonSound();
        }
      
    }

    /// <summary>
    /// Hides and removes only the selected item; other items in the category are left as they are.
    /// </summary>
    public void OnUnEquipClick()
    {
        if (itemtype == "head")
        {
            SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(headitems[currentval]);
            GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex,headitems[currentval].ToString());
            smallSound.playButtonSound();
        }
        if (itemtype == "tail")
        {
            SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(taildecors[currentval]);
            GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, taildecors[currentval].ToString());
            smallSound.playButtonSound();
        }
        if (itemtype == "wing")
        {
            SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(handdecors[currentval]);
            GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, handdecors[currentval].ToString());
            smallSound.playButtonSound();
        }
    }
    public void UnEquipKnife()
    {
        // Index 6 of handdecors is HandDecors.Sward, so this removes the sword from the selected
        // shark.
        SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(handdecors[6]);
        GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, handdecors[6].ToString());
    }
    public void OnGetDirectPropClick()
    {
        // The PropUnlocker page is shown before SetProps is called, so PropPurchaser.ins receives
        // the item on the page that was just opened.
        UIManager.instance.ShowPage(PageType.PropUnlocker, ShowType.Alone);
        if (itemtype == "head")
        { 
            // Passes the enum's integer value, not the array index, together with the display name
            // from GetNames.
            PropPurchaser.ins.SetProps(itemtype, (int)headitems[currentval], GetNames(itemtype, currentval));
        }
        else if (itemtype == "tail")
        {
            PropPurchaser.ins.SetProps(itemtype, (int)taildecors[currentval], GetNames(itemtype, currentval));
        }
        else if (itemtype == "wing")
        {
            PropPurchaser.ins.SetProps(itemtype, (int)handdecors[currentval], GetNames(itemtype, currentval));
        }
    }

	/// <summary>
	/// Unity calls this only when the press hits this object's collider. Storing the press position
	/// makes the first drag frame measure its delta from the press point.
	/// </summary>
	void OnMouseDown()
	{
		mouseholded = true;
		lastmousepos = Input.mousePosition;
	}
}
