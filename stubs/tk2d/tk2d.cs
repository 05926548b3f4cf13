// A stand-in for the 2D Toolkit (tk2d) sprite library: it keeps what is set and draws nothing.
using UnityEngine;
using System.Collections.Generic;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
}

public class tk2dSlicedSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector2 dimensions;
	public tk2dSpriteCollectionData Collection;
}

public class tk2dSpriteCollectionData
{
	public float halfTargetHeight;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	
	/// <summary>
	/// Prints "name: text", the screen's stand-in.
	/// </summary>
	public void Commit()
	{
		Debug.Log(name + ": " + text);
	}
}

public class tk2dTileMap : MonoBehaviour
{
	public class TilemapPrefabInstance
	{
		public GameObject instance;
	}
	
	public int width;
	public int height;
	public tk2dRuntime.TileMap.Layer[] Layers;
	public tk2dTileMapData data;
	public List<TilemapPrefabInstance> TilePrefabsList = new List<TilemapPrefabInstance>();
	public tk2dSpriteCollectionData SpriteCollectionInst;
	
	private Dictionary<(int, int, int), int> mTiles = new Dictionary<(int, int, int), int>();
	
	/// <summary>
	/// The tile id, or -1 for an empty tile.
	/// </summary>
	public int GetTile(int x, int y, int layer)
	{
		int tile;
		return mTiles.TryGetValue((x, y, layer), out tile) ? tile : -1;
	}
	
	public void SetTile(int x, int y, int layer, int tile)
	{
		mTiles[(x, y, layer)] = tile;
	}
	
	/// <summary>
	/// Tiles here are one unit square, starting at the map's origin.
	/// </summary>
	public Vector3 GetTilePosition(int x, int y)
	{
		return new Vector3(x, y, 0f);
	}
}

public class tk2dTileMapData
{
	public tk2dRuntime.TileMap.LayerInfo[] Layers;
}

public class tk2dStaticSpriteBatcher : MonoBehaviour
{
	public enum Flags
	{
		GenerateCollider = 1,
	}
	
	public tk2dBatchedSprite[] batchedSprites;
	
	/// <summary>
	/// Nothing is drawn, so the flags have no effect.
	/// </summary>
	public void SetFlag(Flags flag, bool value)
	{
	}
	
	/// <summary>
	/// Nothing is drawn, so there is no mesh to build.
	/// </summary>
	public void Build()
	{
	}
}

public class tk2dBatchedSprite
{
	public tk2dSpriteCollectionData spriteCollection;
	public int spriteId;
	public Matrix4x4 relativeMatrix;
}

namespace tk2dRuntime.TileMap
{
	public class Layer
	{
		public GameObject gameObject;
	}
	
	public class LayerInfo
	{
		public bool skipMeshGeneration;
		public bool generateCollider;
	}
}
