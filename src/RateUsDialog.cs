/*
 * A rate-us dialog drawn with immediate-mode GUI; it is not a MonoBehaviour, so it draws only when
 * its owner calls OnGUI. While isShown is set, it covers the screen with a backdrop, draws the
 * dialog in rect and adds two skinned buttons that raise the Sure and Later events. Show and Hide
 * only flip isShown.
 */
using UnityEngine;

public class RateUsDialog
{
	public delegate void OnClickEvent();
	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public event OnClickEvent RateUs_Button_Later_OnClick;
	
	private GUISkin button_sure;
	private GUISkin button_notNow;
	
	private Texture2D dialog;
	
	private Texture2D bg_transparent;
	
	public bool isShown;
	
	private Rect rect;
	
	public RateUsDialog()
	{
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Rateus",typeof(Texture2D));
		
		bg_transparent = (Texture2D)Resources.Load("bg_transparent",typeof(Texture2D));
		
		button_sure = (GUISkin)Resources.Load("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
		button_notNow = (GUISkin)Resources.Load("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));
		
		// Centered once, from the dialog size, so a later change of screen size does not move it.
		rect = new Rect((Screen.width/2)-(Utils.getX(dialog.width)/2),(Screen.height/2)-(Utils.getY(dialog.height)/2),Utils.getX(dialog.width),Utils.getY(dialog.height));
	}
	
	public void Show()
	{
		isShown = true;
	}
	public void Hide()
	{
		isShown = false;
	}
	
	public void OnGUI()
	{
		
		if(isShown == true){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
			GUI.DrawTexture(rect,dialog);
			
			GUI.skin = button_sure;
			if (GUI.Button(new Rect (Utils.getX (210), Utils.getY (305),Utils.getX(button_sure.button.active.background.width),Utils.getY(button_sure.button.active.background.height)), string.Empty)) 
			{
				// Raised with no null check, so a handler must be subscribed before the dialog is
				// shown.
				RateUs_Button_Sure_OnClick();
				
			}	
			
			GUI.skin = button_notNow;
			if (GUI.Button(new Rect (Utils.getX (450), Utils.getY (305),Utils.getX(button_notNow.button.active.background.width),Utils.getY(button_notNow.button.active.background.height)), string.Empty)) 
			{
				RateUs_Button_Later_OnClick();
			}
			
			
		}

		
	}
}
