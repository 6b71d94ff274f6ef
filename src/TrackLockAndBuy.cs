/*
 * Sets up the track-selection screen. It reads the purchase count of the second purchasable item,
 * then, for each GameManager.TrackLock entry, either marks the matching SelectLevel as unlocked
 * and hides its lock, buy and cost widgets, or fills the cost text and leaves the track locked.
 */
using UnityEngine;

[System.Serializable]
public class TrackLockAndBuy : MonoBehaviour{

public GameObject[] raceBT;
public GUITexture[] raceLock;
public GUITexture[] raceBuy;
public GUIText[] raceCost;

public GUIText PlayerCASHGUIText;

public PurchasableItem[] items;    
public int alltrackunlocked;
public virtual void Start (){
checkTransac();
showLocks();
}

public virtual void checkTransac(){
items = Unibiller.AllPurchasableItems;
alltrackunlocked=Unibiller.GetPurchaseCount(items[1]);
}


public virtual void showLocks(){

PlayerCASHGUIText.text="Your cash :"+GameManager.PlayersCASH.ToString()+" $";
SelectLevel temp = null;

Debug.Log("Dans le gestionnaire il y a "+GameManager.TrackLock.Length+" Circuit ");
// The loop runs over TrackLock's length, so raceBT, raceLock, raceBuy and raceCost need at least
// that many entries, in the same order.
for (var i = 0; i < GameManager.TrackLock.Length; i++) {

	
		temp = raceBT[i].GetComponent("SelectLevel") as SelectLevel;

	if(alltrackunlocked==1){
	
	raceLock[i].gameObject.SetActive(false);
		raceBuy[i].gameObject.SetActive(false);
		raceCost[i].gameObject.SetActive(false);
	temp.isUnlocked=true;
	
	}else if(GameManager.TrackLock[i]=="0"){
	   
		raceLock[i].gameObject.SetActive(false);
		raceBuy[i].gameObject.SetActive(false);
		raceCost[i].gameObject.SetActive(false);
		
	temp.isUnlocked=true;
	
	}else{
	
	raceCost[i].text=GameManager.TrackCostHuman[i].ToString();
	temp.isUnlocked=false;
	
	}
	
}

}


public virtual void Update () {

}
}
