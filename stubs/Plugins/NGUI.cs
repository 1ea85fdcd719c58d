// Small working replacement of the NGUI plug-in: only the members that the game calls.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name;
		public Rect outer;
	}
	public List<Sprite> spriteList = new List<Sprite>();
	public Sprite GetSprite(string name)
	{
		return spriteList.Find(s => s.name == name);
	}
}

public class UISprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;
	// The object's scale becomes the sprite's size in its atlas.
	public void MakePixelPerfect()
	{
		UIAtlas.Sprite sprite = atlas == null ? null : atlas.GetSprite(spriteName);
		if(sprite != null) transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, transform.localScale.z);
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIInput : MonoBehaviour
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

// Scales its object from "from" to "to" while it is enabled; at the end it disables itself and
// sends callWhenFinished to eventReceiver.
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;

	public void Reset()
	{
		factor = 0;
		transform.localScale = from;
	}
	void Update()
	{
		factor = duration > 0 ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1;
		transform.localScale = Vector3.Lerp(from, to, factor);
		if(factor < 1) return;
		enabled = false;
		if(eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this);
	}
}
