using UnityEngine;

public class GameManager : MonoBehaviour {
	// The cargo's destination, set by TransportHandler.
	public static int destPointNo;
	public GameObject pausePage;

	void AdjustGraphic(){
		// PausePage saves isAdjustG before it sends this: "true" asks for the lowest quality.
		if(PlayerPrefs.GetString("isAdjustG")=="true"){
			QualitySettings.SetQualityLevel(0);
		}else{
			QualitySettings.SetQualityLevel(QualitySettings.names.Length-1);
		}
	}

	void HidePausePage(){
		pausePage.SetActive(false);
		Time.timeScale = 1;
	}
}
