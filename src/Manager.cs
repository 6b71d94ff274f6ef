/*
 * Drives the car-selection screen, where VoitureActuel is a 1-based index into GameManager's car
 * arrays. showcurrentcarsfiche tweens the specs panel into view, fills the name and price texts,
 * and shows either the Race button or the Buy button with the lock image. hidecurrentcarsfiche
 * slides the panel out and hides the lock. Start reads the purchase count of the first purchasable
 * item into allcarunlocked before the second refresh, so a count of exactly 1 shows every car as
 * raceable.
 */
using UnityEngine;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;

[System.Serializable]
public class Manager : MonoBehaviour{

public int VoitureActuel = 1;
public int MaxVoiture = 3;

public GameObject carSpecsContainer;
public string[] CarString;


public string CarName;
public GUIText CarNameGUIText;

public GUIText CarPrixGUIText;
public GUIText PlayerCASHGUIText;

public GUITexture LockedPIC;
public GUITexture BuyBT;
public GUITexture RaceBT;

public PurchasableItem[] items;    
public int allcarunlocked;

public virtual void Start (){

showcurrentcarsfiche();
MaxVoiture=GameManager.CarNames.Length;
PlayerCASHGUIText.text="Your cash :"+GameManager.PlayersCASH.ToString()+" S";

items = Unibiller.AllPurchasableItems;
checkTransac();
showcurrentcarsfiche();

}

public virtual void checkTransac(){
allcarunlocked=Unibiller.GetPurchaseCount(items[0]);
}

public virtual void updateAffichage(){
PlayerCASHGUIText.text="Your cash :"+GameManager.PlayersCASH.ToString()+" S";
showcurrentcarsfiche();
}



public virtual void hidecurrentcarsfiche(){
TweenParms myParms = new TweenParms();
myParms.Prop("position", new Vector3(-2, 0, 0));
myParms.Ease(EaseType.EaseInOutCubic);

var carpop = HOTween.To(carSpecsContainer.transform, 0.75f, myParms);

Color lockedColor = LockedPIC.color;
lockedColor.a = 0;
LockedPIC.color = lockedColor;
}

public virtual void showcurrentcarsfiche(){
TweenParms myParms = new TweenParms();
//update new car infos
myParms.Prop("position", new Vector3(0, 0, 0));
myParms.Ease(EaseType.EaseInOutCubic);

var carpop = HOTween.To(carSpecsContainer.transform, 0.75f, myParms);

// The index is 1-based: VoitureActuel 1 reads element 0 of CarNames, CarCostHuman and CarLock.
CarName=GameManager.CarNames[VoitureActuel-1];
CarNameGUIText.text=CarName;
CarPrixGUIText.text=GameManager.CarCostHuman[VoitureActuel-1];

Color lockedColor;
if(allcarunlocked==1){
lockedColor = LockedPIC.color;
lockedColor.a = 0;
LockedPIC.color = lockedColor;
RaceBT.gameObject.SetActive(true);
BuyBT.gameObject.SetActive(false);

}else if(GameManager.CarLock[VoitureActuel-1]=="0"){
lockedColor = LockedPIC.color;
lockedColor.a = 0;
LockedPIC.color = lockedColor;
RaceBT.gameObject.SetActive(true);
BuyBT.gameObject.SetActive(false);

}else{
RaceBT.gameObject.SetActive(false);
BuyBT.gameObject.SetActive(true);
lockedColor = LockedPIC.color;
lockedColor.a = 0.75f;
LockedPIC.color = lockedColor;
}
}


public virtual void Update (){

}
}
