/*
 * Sizes the pause menu's GUI textures to the screen and picks the graphics toggle's texture from
 * the saved "isAdjustG" preference. Each frame it polls clicks on its buttons, but only while no
 * login, more-games or exit object exists and MoreGameAction reports no page showing. The buttons
 * toggle graphics through GameManager, load a scene, or hide the page.
 */
using UnityEngine;

public class PausePage : MonoBehaviour {

	public GUITexture pauseBox, pauseTitle;
	public GUITexture homeGui, retryGui, closeGui, adjustGraphic;
	public GUIText messageText;
	
	private GameObject GameM;
	
	public Texture adjustGraphicT, resetGraphic;
	
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;


	// Use this for initialization
	void Start () {
		if(GameObject.Find("GameManager")){
			GameM = GameObject.Find("GameManager");
		}
		
		// Integer division, so a 1280-pixel-wide screen gives a 49-point font.
		messageText.fontSize = Screen.width/26;
		messageText.text = "Slow On Your Mobile \nClick";
		
		GuiTextureSizer(pauseBox, 596, 382);
		GuiTextureSizer(pauseTitle, 192, 63);
		
		GuiTextureSizer(homeGui, 253, 65);
		GuiTextureSizer(adjustGraphic, 369, 65);
		GuiTextureSizer(retryGui, 253, 65);
		GuiTextureSizer(closeGui, 48, 47);
		
		CheckTexture();
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("LoginObj")==null&&GameObject.Find("MoreGameP")==null&&GameObject.Find("ExitPage")==null&&MoreGameAction.ismoreGameShowing==false)
			ButtonClick();
		
	}
	
	void CheckTexture(){
		// Any stored value other than "true", including an unset key, shows the adjust texture.
		if(PlayerPrefs.GetString("isAdjustG")=="true"){
			adjustGraphic.texture = resetGraphic;
		}else{
			adjustGraphic.texture = adjustGraphicT;
		}
	}
	
	void SwitchTexture(){
		// The texture currently shown decides the new state; the saved string is what CheckTexture
		// reads on the next start.
		if(adjustGraphic.texture == adjustGraphicT){
			adjustGraphic.texture = resetGraphic;
			PlayerPrefs.SetString("isAdjustG", "true");
			GameM.SendMessage("AdjustGraphic");
		}else{
			adjustGraphic.texture = adjustGraphicT;
			PlayerPrefs.SetString("isAdjustG", "false");
			GameM.SendMessage("AdjustGraphic");
		}
	}
	
	void ButtonClick(){
		if(adjustGraphic.GetScreenRect().Contains(Input.mousePosition)&&Input.GetMouseButtonDown(0)){
			if(GameM){
				Debug.Log("Adjusting Graphics");
				SwitchTexture();
			}
		}
		
		if(homeGui.GetScreenRect().Contains(Input.mousePosition)&&Input.GetMouseButtonDown(0)){
			// Time.timeScale is global and persists across scene loads, so it is reset to 1 before
			// leaving.
			Time.timeScale = 1;
			Application.LoadLevel("Menu");
		}
		
		if(retryGui.GetScreenRect().Contains(Input.mousePosition)&&Input.GetMouseButtonDown(0)){
			Time.timeScale = 1;
			Application.LoadLevel("InGame");
		}
		
		if(closeGui.GetScreenRect().Contains(Input.mousePosition)&&Input.GetMouseButtonDown(0))
			if(GameM){
				GameM.SendMessage("HidePausePage");
			}
	}
	
	void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight){
		// Scales each reference size by the screen-to-reference ratio; on a 1920x1080 screen,
		// 253x65 becomes 379.5x87.75 pixels.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width*(textureWidth/buildTexPageWidth), Screen.height*(textureHeight/buildTexPageHeight));
	}
}
