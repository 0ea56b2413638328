/*
 * Runs the store panel. It slides in and out like the other pages, labels each cost text from a
 * stored string keyed by product id, and forwards purchases to Purchaser.
 */
using UnityEngine;
using UnityEngine.UI;

public class Storepage : MonoBehaviour 
{
	Vector3 Initialpos;

	public GameObject _Upgradepage;

	public Soundmanager _Soundmanager;

	public Text[] _Storecosttext;

	void Awake () 
	{
		Initialpos=transform.localPosition;
		Vector3 newpos=Initialpos;
		newpos.x=-1500;
		transform.localPosition=newpos;
		for (int i = 0; i < _Storecosttext.Length; i++) 
		{
			// Text i pairs with AdsManager product i, and a product with no stored string shows
			// BUY.
			_Storecosttext[i].text=PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id,"BUY");
		}
		gameObject.SetActive(false);
	}

	public void Upgradepageopen()
	{
		_Upgradepage.SetActive(true);
		_Upgradepage.GetComponent<Upgradepage>().Upgradeopen();
		Storeclose();
		_Soundmanager.Clicksound();
	}

	//Tween systems to open and close pages
	public void Storeopen()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",Initialpos.x,"time",0.35,"delay",0.25,"easetype","easeoutback","islocal",true));
	}
	
	public void Storeclose()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",-1500,"time",0.15,"delay",0,"easetype","easeoutback","islocal",true));
		CancelInvoke("Disableit");
		Invoke("Disableit",0.15f);
	}
	
	void Disableit()
	{
		gameObject.SetActive(false);
	}

	public void Purchaseitem(int Itemnumber)
	{
		// Buttons pass 1-based numbers and the index sent is one less, so item 1 sends 0.
		Debug.Log("Item "+(Itemnumber-1));
		if(Purchaser.Instance)
		{
			Purchaser.Instance.BuyProductID(Itemnumber-1);
		}
	}

	public static void Addcash(int _addedcash)
	{
		// Reads, adds to and writes back the saved balance; for example, 1000 plus 500 stores
		// 1500.
		PlayerPrefs.SetInt(Menupage.Totalcashavailable,PlayerPrefs.GetInt(Menupage.Totalcashavailable)+_addedcash);
		AdsManager.Instance.ShowToast(_addedcash+" cash added successfully");
	}


}
