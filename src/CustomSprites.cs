/*
 * Looks up sprites in the serialized array by name, caching each one in a dictionary as the scan
 * passes it.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;

public class CustomSprites : MonoBehaviour {
	[SerializeField]
	public Sprite[] sps;

	private Dictionary<string, Sprite> spriteLists = new Dictionary<string, Sprite>();

	[SerializeField][HideInInspector]
	public Texture BindTexture;

	public Sprite getSprite(string name)
	{
		if (spriteLists.ContainsKey(name)) {
			return spriteLists[name];
		}
		foreach( Sprite s in sps)
		{
			// Null entries are skipped, and when names repeat, the first sprite with that name
			// wins.
			if(s && !spriteLists.ContainsKey(s.name))
			{
				spriteLists.Add(s.name,s);
				if(s.name==name)
				{
					return s;
				}
			}
		}
		return null;
	}
}
