/*
 * Holds static screen-scaling values based on a 480x320 design size, plus helpers for finding
 * objects by name and scaling rects.
 */
using UnityEngine;

public class Common : MonoBehaviour {
	//staticŒ^‚Ì•Ï”‚ÍAƒwƒbƒ_•t‹ß‚ÉÈ—ª‚Å‚«‚È‚¢(Common‚µ‚íŒ¾‚È‚Ì‚ÅÈ—ª‰Â)
	//staticŒ^‚Ì•Ï”‚Ì‚ÝŽg‚¤‚±‚Æ‚ªˆê”Ê“I
	//©“®“I‚ÉƒNƒ‰ƒX–¼‚ª‚Â‚¯‚ç‚ê‚é
	public static float SCREEN_WIDTH = 480;
	public static float SCREEN_HEIGHT = 320;	//’è”ŠÔ‚É‚¯‚å‚«
	/// <summary>
	/// These are computed once, when the class is first initialised, from the screen size at that
	/// moment.
	/// </summary>
	public static float scaleW = Screen.width / SCREEN_WIDTH;
	public static float scaleH = Screen.height / SCREEN_HEIGHT;
	// NGUI’†‚Å‚Ì”äŒõ‚ðŒˆ‚ß‚é
	public static float scaleA = (scaleW > scaleH) ? scaleH : scaleW;
	
	/// <summary>
	/// Searches every loaded object of the given type, including inactive ones, and returns the
	/// first with the exact name, or null.
	/// </summary>
	public static Object Find(string name,System.Type type) {
		// IUŒ»ÝƒV[ƒ“‚É‘¶Ý‚·‚éPrefab¨FINDALL(Hierarchy‚Ö’Ç‰ÁŒã‚ÍAFind,FindObjectOfType,GameObject.Find)
		Object[] obj = Resources.FindObjectsOfTypeAll (type);

		foreach(Object o in obj) {
			if(o.name == name)
			{
				return o;
			}
		}

		return null;
	}

	// pêê«‚Â‚¯‚é
	public static Rect convertRect(Rect rec) {
		// Scales horizontal values by scaleW and vertical values by scaleH, so aspect ratio is not
		// preserved.
		float w = scaleW * rec.width;
		float h = scaleH * rec.height;
		float x = scaleW * rec.x;
		float y = scaleH * rec.y;
		
		return new Rect (x, y, w, h);
	}
}
