/*
 * Reads the product catalogue lazily from a Resources config, caches both the table and its
 * products array, and passes purchases to AndroidGamePaymentManager.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using LitJsonExtension;

public class PurchaseManager{
	private const string CONFIG_PATH = "Configs/all_products";
	
	private Hashtable _productsConfig;
	
	public Hashtable ProductsConfig{
		
		get{
			if(_productsConfig==null){
				// Loaded on first access only and cached afterwards.
				_productsConfig = ConfigLoader.LoadFromResource(CONFIG_PATH);
			}
			return _productsConfig;
		}
	}
	

	private ArrayList _products;
	
	public ArrayList Products{
		get{
			if(_products == null)
			{
				LitJson.JsonData productsData = ProductsConfig["products"] as LitJson.JsonData;
				// Built from the "products" JSON array the first time it is read.
				_products = productsData.ToArrayList();
			}
			return _products;
		}
	}
	
	public Hashtable GetProductInfo(string productId){
		// A linear scan that converts each entry to a Hashtable. It returns the first entry whose
		// productID matches, or null if none does.
		foreach (object item in Products) {
			LitJson.JsonData itemData = item as LitJson.JsonData;
			Hashtable info = itemData.ToHashtable();
			string pid = info["productID"].ToString();
			
			if (pid == productId) {
				return info;
				
			}
		}
		
		return null;
	}
	
	public void Init(){
		// The isInited guard keeps repeat calls from initializing the payment plugin twice.
		if (!AndroidGamePaymentManager.isInited) 
		{
			AndroidGamePaymentManager.init();
		}
	}
	
	public void Purchase(string sku){
		AndroidGamePaymentManager.purchase(sku);
	}
}
