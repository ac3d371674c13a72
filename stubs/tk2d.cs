// Stand-in for 2D Toolkit (tk2d), the Unity asset store's sprite renderer, with only what the game calls.
// Nothing is drawn: a sprite keeps its collection, sprite id, colour and sorting order so that the host
// can show them, an animator keeps whether it plays, and a disabled button lets no tap through.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	// The game's atlas, which every sprite uses until the game gives it another collection.
	internal static readonly tk2dSpriteCollectionData atlas = new tk2dSpriteCollectionData();

	readonly List<string> names = new List<string>();

	// A name that the collection lacks is added, with blank art.
	public int GetSpriteIdByName(string name)
	{
		if (!names.Contains(name))
			names.Add(name);
		return names.IndexOf(name);
	}

	internal string NameOf(int spriteId)
	{
		return spriteId >= 0 && spriteId < names.Count ? names[spriteId] : null;
	}
}

public class tk2dSprite : Component
{
	public Color color = Color.white;
	public tk2dSpriteCollectionData Collection = tk2dSpriteCollectionData.atlas;
	public int SortingOrder;
	internal int spriteId = -1;

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	internal string SpriteName { get { return Collection?.NameOf(spriteId); } }
}

public class tk2dSpriteAnimator : Component
{
	internal bool playing;
	internal string clip;

	public void Play()
	{
		playing = true;
	}

	public void Play(string name)
	{
		clip = name;
		playing = true;
	}

	public void Stop()
	{
		playing = false;
	}
}

public class tk2dButton : MonoBehaviour
{
}
