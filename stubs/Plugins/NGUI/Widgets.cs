// Small replacement for the NGUI plug-in (not NGUI's code): the widgets that the game's scripts use.
// Nothing is drawn; the host's screen reads their state.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour {}

/// <summary>A disabled button's collider is off, so it takes no tap.</summary>
public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get { return collider.enabled; }
		set { collider.enabled = value; }
	}
}

/// <summary>Lays its active children out in a row when repositionNow is set.</summary>
public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
	public float cellWidth = 40;

	void Update ()
	{
		if (!repositionNow) return;
		repositionNow = false;
		int x = 0;
		for (int i = 0; i < transform.childCount; ++i) {
			Transform child = transform.GetChild(i);
			if (child.gameObject.activeSelf) child.localPosition = new Vector3(cellWidth * x++, 0, child.localPosition.z);
		}
	}
}

public static class NGUITools
{
	/// <summary>Both ends included.</summary>
	public static int RandomRange (int min, int max) { return Random.Range(min, max + 1); }
}
