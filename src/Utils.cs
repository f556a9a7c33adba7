/*
 * Static helpers that scale layouts designed for 800x480 or 960x640 to the current screen, plus
 * checks for the Escape key and for the network type.
 */
using UnityEngine;
public class Utils
{
	public Utils()
	{
		
	}

	 

	public static float getX(float valX)
	{
		// Maps a coordinate from an 800-wide design to pixels. The percentage steps cancel out:
		// 400 on a 1920-wide screen gives 960.
		float x=valX/800*100;
		return x/100*Screen.width;
	}
	
	public static float getY(float valY)
	{
		float y=valY/480*100;
		return y/100*Screen.height;
	}

	

	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}



	
	public static float percX(float valX)
	{
		float x=valX/800*100;
		return x/100*Screen.width;
	}
	
	public static float percY(float valY)
	{
		float y=valY/480*100;
		return y/100*Screen.height;
	}
	
	public static Vector3 getVector3(Vector3 vect)
	{
		// Scales x by the current aspect ratio relative to 480/800; on 1920x1080 the factor is 0.6
		// × 1.778 ≈ 1.07.
		float ratioMultiplyer=((float)480/(float)800*Screen.width/Screen.height);
		vect.x=vect.x*ratioMultiplyer;
		return vect;
	}
	
	public static void makeMultiresObject(Transform obj)
	{
		float x=obj.localScale.x;
		float y=obj.localScale.y;
		
		// The X scale and X position are multiplied by the aspect ratio relative to 640/960, for
		// example 0.667 × 1.778 ≈ 1.19 on 1920x1080.
		float ratioMultiplyerX=((float)640/(float)960*Screen.width/Screen.height);
		float ratioMultiplyerY=((float)960/(float)640*Screen.height/Screen.width);
		
		float newscaleX=x*ratioMultiplyerX;
		float newscaleY=y*ratioMultiplyerY;
		
		obj.localScale=new Vector3(newscaleX,obj.localScale.y,obj.localScale.z);
		
		float newPosX=obj.localPosition.x*ratioMultiplyerX;
		obj.localPosition=new Vector3(newPosX,obj.localPosition.y,obj.localPosition.z);
		
	}
	
	public static float getMultiObjectX(Transform obj)
	{
		float x=obj.localScale.x;
		float ratioMultiplyerX=((float)640/(float)960*Screen.width/Screen.height);
		float newscaleX=x*ratioMultiplyerX;
		return newscaleX;
	}
	
	public static float getMultiObjectY(Transform obj)
	{
		float y=obj.localScale.y;
		float ratioMultiplyerY=((float)960/(float)640*Screen.height/Screen.width);
		float newscaleY=y*ratioMultiplyerY;
		return newscaleY;
	}
	
	public static float getMultiObjPosX(float x)
	{
		float ratioMultiplyerX= ((float)640/(float)960*Screen.width/Screen.height);
		float newPosition= x*ratioMultiplyerX;
		return newPosition;
	}
	
	public static bool isInternetConnected()
	{
		// True for either a local-area network or a carrier data network.
		return (Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork ||
				Application.internetReachability==NetworkReachability.ReachableViaCarrierDataNetwork);
	}
}
