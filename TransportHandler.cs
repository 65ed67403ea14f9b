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
		// Level defaults to 0 when unset. Items needs at least 27 entries.
		int uIndex = PlayerPrefs.GetInt("Level");
		int aIndex = uIndex;
		switch (TypeV)
		{
			
		case "mini" :
			if(uIndex <12){
				Items[uIndex].SetActive(true);
			}
			else {
				// Integer Random.Range excludes the maximum, so this picks 1 to 10.
				aIndex = Random.Range(1,11);
				Items[aIndex].SetActive(true);
			}
			
			break;
			
		case "bigTruck":
			if(uIndex >11 && uIndex < 20){
				Items[uIndex].SetActive(true);
			}
			else {
				aIndex = Random.Range(12,19);
				Items[aIndex].SetActive(true);
			}
			
			break;
			
		case "bigTruck2":
			if(uIndex >19 && uIndex < 27){
				Items[uIndex].SetActive(true);
			}
			else {
				aIndex = Random.Range(20,26);
				Items[aIndex].SetActive(true);
			}
			
			break;
			
		default:
			
			break;
		}
		// For an unknown TypeV, this is the level itself.
		GameManager.destPointNo = aIndex;
	}
}
