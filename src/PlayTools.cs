/*
 * Starts store purchases. GoogleAndIOSPlay buys the inspector-set product through OpenIAB, while
 * MyCardPlay, which is also the click handler, requests a bill and starts a repeating flushGem
 * poll. The static fields are shared with the other payment classes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PlayTools : MonoBehaviour {

	public string _currentProduct;
	public static string currentProduct = string.Empty;
	public static string cp_txid = string.Empty;

	public static Dictionary<String,String> map = new Dictionary<String, String>();
	
	public static bool flushing = false;

	public void GoogleAndIOSPlay(){
		currentProduct = _currentProduct;
        OnePF.OpenIAB.purchaseProduct(currentProduct, string.Empty);
		
		MainStart.Loading(true, 150);
	}
	
	public void MyCardPlay(){
		
		currentProduct = _currentProduct;

		MainStart.manager.SendProtocol(new gnet.RequestCreateBill());
		
		
		// The static flag stops later clicks from starting a second poll.
		if(!flushing){
			flushing = true;
			// The delays are multiplied by the current timeScale: at 5, the first call comes after
			// 30 and then every 10.
			InvokeRepeating("flushGem",6 * Time.timeScale,2 * Time.timeScale);
			Debug.LogError("!!!StartCoroutine");
		}
		
	}

	
	private void flushGem(){
        
		// While cp_txid is null or blank, each tick does nothing.
		if(cp_txid!=null&&cp_txid.Trim()!=string.Empty){
			MainStart.manager.SendProtocol(new gnet.RequestGetCurGem(cp_txid));
			Debug.LogError("!!!SendProtocol");
			MainStart.Loading(false, 0);
		}
	}


	public void OnClick(){
		MyCardPlay();
	
	}
}
