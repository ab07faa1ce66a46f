/*
 * Shows a popup that sells one shark accessory for diamonds. A caller first runs SetProps, which
 * sets the price, sprite and name from a category string and index and stores both for the buy.
 * OnBuyPropClick then either unlocks that item through GameDataHandler and deducts the price, or
 * opens the shop when the balance is short. While enabled, the popup scales in from half size and
 * spins its background.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropPurchaser : MonoBehaviour {
 	public Text propname;
	public Image PropImage;
	public Text propcostdiamond;
	public Image propbg;
	public Sprite[] HeadProps;
	public Sprite[] TailProps;
	public Sprite[] HandProps;
	/// <summary>
	/// True from OnEnable until OnCloseClick or OnDisable runs.
	/// </summary>
	public static bool isopened;
	string selectedprop;
	int indx;
	Vector3 rot;
	int propcost=25;
	public static PropPurchaser ins=null;
	void OnEnable(){
		iTween.ScaleFrom(this.gameObject, iTween.Hash("x", .5f, "y",  .5f,"time", 0.5f,"easeType", iTween.EaseType.easeOutBack));
		rot = propbg.transform.eulerAngles;
		isopened=true;
		
	}
	/// <summary>
	/// Every category prices index 0 at 10 diamonds and adds 5 per index. Head has cases up to 5,
	/// tail up to 7 and wing up to 11; any other index keeps the previous propcost. Sprites are
	/// read at inm-1, so tail index 3 costs 25 and shows TailProps[2]. The "wing" category draws
	/// from HandProps.
	/// </summary>
	public void SetProps(string ptype, int inm,string pname){
		if (ptype == "head") {
			if(inm==0){
				propcost=10;	
			}
			if(inm==1){
				propcost=15;	
			}
			if(inm==2){
				propcost=20;	
			}
			if(inm==3){
				propcost=25;	
			}
			if(inm==4){
				propcost=30;	
			}
			if(inm==5){
				propcost=35;	
			}			

		PropImage.sprite=HeadProps[inm-1];
		}
		else if (ptype == "tail") {
			if(inm==0){
				propcost=10;	
			}
			if(inm==1){
				propcost=15;	
			}
			if(inm==2){
				propcost=20;	
			}
			if(inm==3){
				propcost=25;	
			}
			if(inm==4){
				propcost=30;	
			}
			if(inm==5){
				propcost=35;	
			}
			if(inm==6){
				propcost=40;	
			}
			if(inm==7){
				propcost=45;	
			}

		PropImage.sprite=TailProps[inm-1];
		}
		else if(ptype=="wing"){
			if(inm==0){
				propcost=10;	
			}
			if(inm==1){
				propcost=15;	
			}
			if(inm==2){
				propcost=20;	
			}
			if(inm==3){
				propcost=25;	
			}
			if(inm==4){
				propcost=30;	
			}
			if(inm==5){
				propcost=35;	
			}
			if(inm==6){
				propcost=40;	
			}
			if(inm==7){
				propcost=45;	
			}
			if(inm==8){
				propcost=50;	
			}
			if(inm==9){
				propcost=55;	
			}
			if(inm==10){
				propcost=60;	
			}
			if(inm==11){
				propcost=65;	
			}

		
		PropImage.sprite=HandProps[inm-1];
		}
		propname.text=pname;
		propcostdiamond.text=propcost.ToString();
		selectedprop=ptype;
		// The category and index are kept so that OnBuyPropClick unlocks the same item that was
		// displayed.
		indx=inm;

	}
	public void OnBuyPropClick(){
		// A balance equal to the price is enough. The stored index is cast straight to the
		// matching decor enum, so the numbering used in SetProps has to line up with those enums.
		if(GameDataHandler.Instance.GetDiamond()>=propcost){
					if(selectedprop=="head"){
						GameDataHandler.Instance.UnlockHeadProp((HeadDecors)indx,0);
						GameDataHandler.Instance.DeductDiamonds(propcost);
					    if(PluginManager.Instance)
					    	PluginManager.Instance.GameRelatedToast("Successfully Unlocked");
						AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Shark Selection Head Item Unlocked");
						OnCloseClick();
					}
					else if(selectedprop=="tail"){
						GameDataHandler.Instance.UnlockTailProp((TailDecors)indx,0);
						GameDataHandler.Instance.DeductDiamonds(propcost);
						if(PluginManager.Instance)
					    	PluginManager.Instance.GameRelatedToast("Successfully Unlocked");
						AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Shark Selection Tail Item Unlocked");

						OnCloseClick();
					}
					else if(selectedprop=="wing"){
						GameDataHandler.Instance.UnlockHandProp((HandDecors)indx,0);
						GameDataHandler.Instance.DeductDiamonds(propcost);
						if(PluginManager.Instance)
					    	PluginManager.Instance.GameRelatedToast("Successfully Unlocked");
						AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Shark Selection Wing Item Unlocked");
						OnCloseClick();
					}
		}
		else{ 
			// opentab is set before ShowPage, so the value is already in place when the shop page
			// opens.
			Shop.opentab="diamonds";
			UIManager.instance.ShowPage(PageType.Shop,ShowType.Alone);

		}
	}
	public void OnCloseClick(){
		UIManager.instance.HideCurrentPage();
		isopened=false;
	}
	void OnDisable(){
		isopened=false;
	}
	void Update(){
		// Turns the background 0.5 degrees per frame about z, so its speed follows the frame rate:
		// about 30 degrees per second at 60 fps.
		rot.z-=.5f;
		propbg.transform.eulerAngles=rot;
	}
	void Awake(){
		// Each Awake overwrites ins, so it refers to the most recently awakened popup.
		ins=this;			
	}
}
