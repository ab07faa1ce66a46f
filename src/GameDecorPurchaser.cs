/*
 * Runs a popup that lets the player buy one decor prop tied to a mission findable, then equip it
 * on a shark. SetItem must be called first: it maps the findable to a head, tail or hand decor,
 * looks up its cost through SharkDecors.GetCost, fills the labels and stores the cost and the
 * decor's enum name in fields. OnBuyClick reads those fields, unlocks the matching prop, deducts
 * gold, records the item's slot and swaps the Purchaser panel for the Equipper panel.
 * OnEquipItemClick uses that slot and name to clear the slot, assign the new prop and refresh the
 * player's shark, while a coinsupdated subscription keeps the gold label current.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameDecorPurchaser : MonoBehaviour {

    /// <summary>
    /// Slot of the last bought item: "head", "tail" or "wing", with hand decors using "wing". Only
    /// a successful purchase in OnBuyClick writes it, and OnEquipItemClick reads it to choose which
    /// decor list to clear.
    /// </summary>
    private string itemtype;
    /// <summary>
    /// Parent whose children are preview images, one per findable; ShowImg picks the child by the
    /// findable's integer value.
    /// </summary>
    public Transform displayimg;
    public Text propname;
    public Text goldreq;
    public Text availgold;

    /// <summary>
    /// The popup's two panels: SetItem shows Purchaser, and Equipper replaces it after a purchase
    /// succeeds.
    /// </summary>
    public GameObject Purchaser;
    public GameObject Equipper;

    /// <summary>
    /// Findable chosen in SetItem; it selects the preview image and the case run in OnBuyClick.
    /// </summary>
    private MissionFindables findableitem;
    /// <summary>
    /// Price from SharkDecors.GetCost for the current item, set in SetItem and deducted in
    /// OnBuyClick. A findable with no branch in SetItem leaves the previous value in place.
    /// </summary>
    int propcost;

    /// <summary>
    /// Every head decor; equipping a head item first hides and unassigns each of these, so none
    /// stays assigned apart from the one added back afterwards.
    /// </summary>
    HeadDecors[] headitems = new HeadDecors[]{ HeadDecors.KingCrown,HeadDecors.TribleCrown,HeadDecors.PirateHat,
                             HeadDecors.WitchHat, HeadDecors.HeadPhones,HeadDecors.LeafCrown};
    /// <summary>
    /// Tail decors, cleared the same way when a "tail" item is equipped.
    /// </summary>
    TailDecors[] taildecors = new TailDecors[]{TailDecors.Shield,TailDecors.Fan,TailDecors.SwardBelt,TailDecors.Boost,
                              TailDecors.Ornament, TailDecors.Joker,TailDecors.Belt,TailDecors.Ring};
    /// <summary>
    /// Hand decors, cleared the same way when a "wing" item is equipped.
    /// </summary>
    HandDecors[] handdecors = new HandDecors[]{HandDecors.ThorHammer,HandDecors.Spoon,HandDecors.SkateBoard,HandDecors.MagicStick,HandDecors.BaseBallStick,
                              HandDecors.AquaWeapon,HandDecors.Sward,HandDecors.WoodWeapon,HandDecors.TapeRecorder,HandDecors.RugbiBall,HandDecors.Digger,HandDecors.Axe};

    /// <summary>
    /// Enum name of the chosen decor as produced by ToString, e.g. "KingCrown"; it is the key
    /// passed to ShowPlayerProps and AssignPropToShark. It is empty when the findable has no branch
    /// in SetItem.
    /// </summary>
    string assiningitem = string.Empty;

    /// <summary>
    /// Moves to the equip step after a purchase; the two panels are toggled together so only one is
    /// visible.
    /// </summary>
    void ShowEquipper()
    {
        Purchaser.SetActive(false);
        Equipper.SetActive(true);
    }

    /// <summary>
    /// Subscribes to gold changes while the popup is active, so availgold follows every change,
    /// including the deduction in OnBuyClick.
    /// </summary>
    void OnEnable()
    {
        GameDataHandler.Instance.coinsupdated += coinsupdate;
    }
    /// <summary>
    /// Removes the handler added in OnEnable, so the singleton's event holds no reference to this
    /// popup while it is disabled.
    /// </summary>
    void OnDisable()
    {
        GameDataHandler.Instance.coinsupdated -= coinsupdate;
    }

    /// <summary>
    /// Entry point that prepares the popup for one findable. Each branch does the same four steps
    /// for its decor: read the cost, show it, store the decor name and set the localized display
    /// name. Each branch compares against a different value, so their order does not change the
    /// result.
    /// </summary>
    public void SetItem( MissionFindables itm)
    {
        findableitem = itm;
        // Raises the static pause flag for fish as the popup opens.
        GameManagers.stopAllFishes_ForPause = true;
        Purchaser.SetActive(true);
        Equipper.SetActive(false);
        // Gold is read once here; later changes reach the label through coinsupdate.
        availgold.text = GameDataHandler.Instance.GetGold().ToString();
        if(findableitem == MissionFindables.kingcrown)
        {
            // Cost comes from the decor enum value, not from the findable; for example, kingcrown
            // looks up HeadDecors.KingCrown.
            propcost = SharkDecors.GetCost(HeadDecors.KingCrown);
            goldreq.text = propcost.ToString();
            // The display name comes from LanguageHandler.GetCurrentLanguageText given a fixed key
            // string, not from the enum name.
            propname.text = LanguageHandler.GetCurrentLanguageText("King Crown");
            assiningitem = HeadDecors.KingCrown.ToString();
        }else if(findableitem == MissionFindables.shield)
        {
            propcost = SharkDecors.GetCost(TailDecors.Shield);
            goldreq.text = propcost.ToString();
            assiningitem = TailDecors.Shield.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Shield");
        }else if(findableitem == MissionFindables.thorhammer)
        {
            propcost = SharkDecors.GetCost(HandDecors.ThorHammer);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.ThorHammer.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Thor Hammer");

        }else if(findableitem == MissionFindables.tribalhat)
        {
            propcost = SharkDecors.GetCost(HeadDecors.TribleCrown);
            goldreq.text = propcost.ToString();
            assiningitem = HeadDecors.TribleCrown.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Trible Crown");

        }else if(findableitem == MissionFindables.fanblade)
        {
            propcost = SharkDecors.GetCost(TailDecors.Fan);
            goldreq.text = propcost.ToString();
            assiningitem = TailDecors.Fan.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Fan Blade");

        }else if(findableitem == MissionFindables.PirateHat)
        {
            propcost = SharkDecors.GetCost(HeadDecors.PirateHat);
            goldreq.text = propcost.ToString();
            assiningitem = HeadDecors.PirateHat.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Pirate Hat");
        }else if(findableitem == MissionFindables.WitchHat)
        {
            propcost = SharkDecors.GetCost(HeadDecors.WitchHat);
            goldreq.text = propcost.ToString();
            assiningitem = HeadDecors.WitchHat.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Witch Hat");
        }
        else if(findableitem == MissionFindables.HeadPhones)
        {
            propcost = SharkDecors.GetCost(HeadDecors.HeadPhones);
            goldreq.text = propcost.ToString();
            assiningitem = HeadDecors.HeadPhones.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("HeadPhones");
        }else if(findableitem == MissionFindables.LeafCrown)
        {
            propcost = SharkDecors.GetCost(HeadDecors.LeafCrown);
            goldreq.text = propcost.ToString();
            assiningitem = HeadDecors.LeafCrown.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Leaf Crown");
        }
        else if(findableitem == MissionFindables.SwordBelt)
        {
            // Findable and decor names do not always match: SwordBelt maps to SwardBelt here and
            // Bigger maps to Digger below, so a new pair must be checked against both enums.
            propcost = SharkDecors.GetCost(TailDecors.SwardBelt);
            goldreq.text = propcost.ToString();
            assiningitem = TailDecors.SwardBelt.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Sward Belt");
        }else if(findableitem == MissionFindables.Boost)
        {
            propcost = SharkDecors.GetCost(TailDecors.Boost);
            goldreq.text = propcost.ToString();
            assiningitem = TailDecors.Boost.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Boost");

        }else if(findableitem == MissionFindables.Ornament)
        {
            propcost = SharkDecors.GetCost(TailDecors.Ornament);
            goldreq.text = propcost.ToString();
            assiningitem = TailDecors.Ornament.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Ornament");
        }else if(findableitem == MissionFindables.Joker)
        {
            propcost = SharkDecors.GetCost(TailDecors.Joker);
            goldreq.text = propcost.ToString();
            assiningitem = TailDecors.Joker.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Joker");
        }else if(findableitem == MissionFindables.Belt)
        {
            propcost = SharkDecors.GetCost(TailDecors.Belt);
            goldreq.text = propcost.ToString();
            assiningitem = TailDecors.Belt.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Belt");
        }else if(findableitem == MissionFindables.Ring)
        {
            propcost = SharkDecors.GetCost(TailDecors.Ring);
            goldreq.text = propcost.ToString();
            assiningitem = TailDecors.Ring.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Ring");
        }else if(findableitem == MissionFindables.Spoon)
        {
            propcost = SharkDecors.GetCost(HandDecors.Spoon);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.Spoon.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Spoon");
        }else if(findableitem == MissionFindables.SketeBoard)
        {
            propcost = SharkDecors.GetCost(HandDecors.SkateBoard);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.SkateBoard.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("SkateBoard");
        }else if(findableitem == MissionFindables.MagicStick)
        {
            propcost = SharkDecors.GetCost(HandDecors.MagicStick);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.MagicStick.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("MagicStick");
        }else if(findableitem == MissionFindables.Baseballstick)
        {
            propcost = SharkDecors.GetCost(HandDecors.BaseBallStick);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.BaseBallStick.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("BaseBall Stick");
        }else if(findableitem == MissionFindables.Aquaweapon)
        {
            propcost = SharkDecors.GetCost(HandDecors.AquaWeapon);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.AquaWeapon.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Aqua Weapon");
        }else if(findableitem == MissionFindables.Sword)
        {
            propcost = SharkDecors.GetCost(HandDecors.Sward);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.Sward.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Sword");
        }else if(findableitem == MissionFindables.Woodweapon)
        {
            propcost = SharkDecors.GetCost(HandDecors.WoodWeapon);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.WoodWeapon.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Wood Weapon");
        }else if(findableitem == MissionFindables.TapeRecorder)
        {
            propcost = SharkDecors.GetCost(HandDecors.TapeRecorder);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.TapeRecorder.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Taperecorder");
        }else if(findableitem == MissionFindables.Rugbyball)
        {
            propcost = SharkDecors.GetCost(HandDecors.RugbiBall);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.RugbiBall.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Rugbi Ball");
        }else if(findableitem == MissionFindables.Bigger)
        {
            propcost = SharkDecors.GetCost(HandDecors.Digger);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.Digger.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Digger");
        }else if(findableitem == MissionFindables.Axe)
        {
            propcost = SharkDecors.GetCost(HandDecors.Axe);
            goldreq.text = propcost.ToString();
            assiningitem = HandDecors.Axe.ToString();
            propname.text = LanguageHandler.GetCurrentLanguageText("Axe");
        }
        else
        {
            // Unknown findables clear only the decor name; the cost and the gold requirement and
            // name labels keep whatever the previous item set.
            assiningitem = string.Empty;
        }

        // Runs for every findable, including ones with no branch above, so the preview always
        // follows findableitem.
        ShowImg();
    }
    /// <summary>
    /// Shows one preview child, the one whose index equals the findable's integer value, and hides
    /// the rest. For a findable with value 3, child 3 is activated and children 0 to 2 and 4 onward
    /// are deactivated; if the value is at or beyond childCount, every child is hidden. The
    /// children must therefore be ordered like the MissionFindables enum.
    /// </summary>
    void ShowImg()
    {
        for (int i = 0; i < displayimg.childCount; i++) {
            if(i == (int)findableitem)
            {
                displayimg.GetChild(i).gameObject.SetActive(true);
            }else
            {
                displayimg.GetChild(i).gameObject.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Handler for GameDataHandler.coinsupdated; it takes no data from the event and reads the gold
    /// again instead.
    /// </summary>
    void coinsupdate(){
        // Unity's bool check on the Text component skips the update when the label is unassigned
        // or destroyed.
        if(availgold)
            availgold.text = GameDataHandler.Instance.GetGold().ToString();
    }
    /// <summary>
    /// Buys the item prepared by SetItem. Each case sets the slot, unlocks the prop with a second
    /// argument of 0, deducts propcost and shows the equip panel. A findable with no case leaves
    /// gold and panels unchanged.
    /// </summary>
    public void OnBuyClick()
    {
        // The comparison is strict: with 100 gold and a cost of 100, the purchase is refused and
        // the shop popup opens instead.
        if (GameDataHandler.Instance.GetGold() > propcost)
        {
            // Switches on the integer value, with each case cast from MissionFindables, so it
            // matches the same values as the if chain in SetItem.
            switch((int)findableitem)
            {
                //head
                case (int)MissionFindables.kingcrown: itemtype = "head";
                    // The unlock takes the enum value itself, while equipping later uses its name
                    // string stored in assiningitem.
                    GameDataHandler.Instance.UnlockHeadProp(HeadDecors.KingCrown, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.tribalhat: itemtype = "head";
                    GameDataHandler.Instance.UnlockHeadProp(HeadDecors.TribleCrown, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.PirateHat: itemtype = "head";
                    GameDataHandler.Instance.UnlockHeadProp(HeadDecors.PirateHat, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.WitchHat: itemtype = "head";
                    GameDataHandler.Instance.UnlockHeadProp(HeadDecors.WitchHat, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.HeadPhones: itemtype = "head";
                    GameDataHandler.Instance.UnlockHeadProp(HeadDecors.HeadPhones, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.LeafCrown: itemtype = "head";
                    GameDataHandler.Instance.UnlockHeadProp(HeadDecors.LeafCrown, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;

                //tail
				case (int)MissionFindables.shield: itemtype = "tail";
                    GameDataHandler.Instance.UnlockTailProp(TailDecors.Shield, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.fanblade: itemtype = "tail";
                    GameDataHandler.Instance.UnlockTailProp(TailDecors.Fan, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.SwordBelt: itemtype = "tail";
                    GameDataHandler.Instance.UnlockTailProp(TailDecors.SwardBelt, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.Boost: itemtype = "tail";
                    GameDataHandler.Instance.UnlockTailProp(TailDecors.Boost, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.Ornament: itemtype = "tail";
                    GameDataHandler.Instance.UnlockTailProp(TailDecors.Ornament, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.Joker: itemtype = "tail";
                    GameDataHandler.Instance.UnlockTailProp(TailDecors.Joker, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.Belt: itemtype = "tail";
                    GameDataHandler.Instance.UnlockTailProp(TailDecors.Belt, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.Ring: itemtype = "tail";
                    GameDataHandler.Instance.UnlockTailProp(TailDecors.Ring, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                // Hand decors are recorded under the slot name "wing", which OnEquipItemClick
                // checks for.
                case (int)MissionFindables.thorhammer: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.ThorHammer, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.Spoon: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.Spoon, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.SketeBoard: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.SkateBoard, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.MagicStick: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.MagicStick, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.Baseballstick: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.BaseBallStick, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.Aquaweapon: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.AquaWeapon, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.Sword: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.Sward, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.Woodweapon: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.WoodWeapon, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.TapeRecorder: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.TapeRecorder, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.Rugbyball: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.RugbiBall, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
                case (int)MissionFindables.Bigger: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.Digger, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
				case (int)MissionFindables.Axe: itemtype = "wing";
                    GameDataHandler.Instance.UnlockHandProp(HandDecors.Axe, 0);
                    GameDataHandler.Instance.DeductGold(propcost);
                    ShowEquipper();
                    break;
            }
        }
        else
        {
			// With too little gold, the pause screen opens its shop popup with argument 1; nothing
			// here closes the purchase panel.
			GameManagers.Instance.pausescreen.showShopPopup(1);
        }
    }

    /// <summary>
    /// Equips the bought item in its slot. The three blocks differ only in the decor list: each
    /// hides every decor of that slot on the selected upgrade shark and on the player's shark model
    /// and removes it from the saved assignment, then shows and assigns the new one. If itemtype
    /// was never set, no block runs, but the game still resumes and the popup closes.
    /// </summary>
    public void OnEquipItemClick()
    {
        if (itemtype == "head")
        {
            for (int i = 0; i < headitems.Length; i++)
            {
                // Hides on both the selected shark's preview data and the live player shark, so
                // neither keeps an earlier item of the same slot.
                SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(headitems[i]);
                GameManagers.Instance.mainShark_Player.GetComponent<PlayerProps>().HidePlayerProps(headitems[i]);
                // Every slot item is removed, including the one about to be equipped, before the
                // assignment below, so this loop cannot undo that assignment.
                GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, headitems[i].ToString());
            }
            SingleSharkUpgrade._selectedsharkdata.ShowPlayerProps(assiningitem);
            // The prop is stored under the currentsharkindex of the selected upgrade shark.
            GameDataHandler.Instance.AssignPropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, assiningitem);

            // Shows every assigned prop of the shark at SharkSelection.SelectedShark.sharkindex on
            // the player model, so props from other slots and the new one are visible after the
            // hiding above.
            for (int i = 0; i <  GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops.Count; i++) {
                GameManagers.Instance.mainShark_Player.GetComponent<PlayerProps>().ShowPlayerProps(GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops[i]);
            }
        }

        // Same sequence for tail items, using taildecors.
        if (itemtype == "tail")
        {
            for (int i = 0; i < taildecors.Length; i++)
            {
                SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(taildecors[i]);
                GameManagers.Instance.mainShark_Player.GetComponent<PlayerProps>().HidePlayerProps(taildecors[i]);
                GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, taildecors[i].ToString());
            }
            SingleSharkUpgrade._selectedsharkdata.ShowPlayerProps(assiningitem);
            GameDataHandler.Instance.AssignPropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, assiningitem);

            for (int i = 0; i < GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops.Count; i++)
            {
                GameManagers.Instance.mainShark_Player.GetComponent<PlayerProps>().ShowPlayerProps(GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops[i]);
            }
        }

        // Same sequence for hand items, which are stored under the slot name "wing".
        if (itemtype == "wing")
        {
            for (int i = 0; i < handdecors.Length; i++)
            {
                SingleSharkUpgrade._selectedsharkdata.HidePlayerProps(handdecors[i]);
                GameManagers.Instance.mainShark_Player.GetComponent<PlayerProps>().HidePlayerProps(handdecors[i]);
                GameDataHandler.Instance.RemovePropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, handdecors[i].ToString());
            }
            SingleSharkUpgrade._selectedsharkdata.ShowPlayerProps(assiningitem);
            GameDataHandler.Instance.AssignPropToShark(SingleSharkUpgrade._selectedsharkdata.currentsharkindex, assiningitem);

            for (int i = 0; i < GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops.Count; i++)
            {
                GameManagers.Instance.mainShark_Player.GetComponent<PlayerProps>().ShowPlayerProps(GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops[i]);
            }
        }
        // Restores normal game speed before the popup is hidden.
        Time.timeScale = 1.0f;
        // Runs after the assignment, so the check sees the new prop.
        GameManagers.Instance.CheckDecorsEquiped();    
        GameManagers.Instance.HideGameDecorPurcasePopup();
    }
    /// <summary>
    /// Closes the popup without equipping anything and restores normal game speed.
    /// </summary>
    public void OnClosePopupClick()
    {
        Time.timeScale = 1.0f;
        GameManagers.Instance.HideGameDecorPurcasePopup();
    }
}
