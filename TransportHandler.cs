/*
 * Turns on one object in Items, chosen from the saved Level and the TypeV category, then stores
 * the chosen index in GameManager.destPointNo.
 */
using UnityEngine;
using System.Collections.Generic;

public class TransportHandler : MonoBehaviour {
	
	public GameObject[] Items;
	public string TypeV;
	static Dictionary<string,int> hn;
	// Use this for initialization
	void Start () {
		ActiveItems();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ActiveItems(){
		int level = PlayerPrefs.GetInt("Level");
		int itemIndex = level;
		switch (TypeV)
		{
			
		case "mini" :
			if(level <12){
				Items[level].SetActive(true);
			}
			else {
				// Integer Random.Range excludes its maximum, so index 1 to 10 is picked.
				itemIndex = Random.Range(1,11);
				Items[itemIndex].SetActive(true);
			}
			
			break;
			
		case "bigTruck":
			if(level >11 && level < 20){
				Items[level].SetActive(true);
			}
			else {
				itemIndex = Random.Range(12,19);
				Items[itemIndex].SetActive(true);
			}
			
			break;
			
		case "bigTruck2":
			if(level >19 && level < 27){
				Items[level].SetActive(true);
			}
			else {
				itemIndex = Random.Range(20,26);
				Items[itemIndex].SetActive(true);
			}
			
			break;
			
		default:
			
			break;
		}
		// For an unmatched TypeV nothing is activated and the level itself is stored.
		GameManager.destPointNo = itemIndex;
	}
}
