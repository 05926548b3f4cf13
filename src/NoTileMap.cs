/*
 * Bakes the scene's tk2dTileMap into children of this object and restores its colliders at run
 * time. Save clears the children, clones each tile prefab instance under "Prefabs" and turns each
 * rendered layer into a tk2dStaticSpriteBatcher. It also copies the mesh data of each layer's
 * MeshCollider children into the serialized mMeshColliderInfos list. Awake then rebuilds a
 * MeshCollider from each stored entry, so Save must have run and been saved with the scene first.
 */
using UnityEngine;
using System.Collections.Generic;

public class NoTileMap : MonoBehaviour {
	/// <summary>
	/// Serializable so that mesh data copied from the tile map's colliders persists with the scene.
	/// Mesh arrays are returned as copies, so later changes to the source mesh do not reach these
	/// fields.
	/// </summary>
	[System.Serializable]
	public class MeshColliderInfo
	{
		public GameObject mGameObject;
		public PhysicMaterial mMaterial;
		public int[] mTriangles;
		public Vector3[] mVerts;
		public Vector3[] mNormals;
		
		public MeshColliderInfo(GameObject inGameObject, MeshCollider inMeshCollider)
		{
			mGameObject = inGameObject;
			mMaterial = inMeshCollider.sharedMaterial;
			mTriangles = inMeshCollider.sharedMesh.triangles;
			mVerts = inMeshCollider.sharedMesh.vertices;
			mNormals = inMeshCollider.sharedMesh.normals;
		}
	}
	
	[SerializeField]
	private List<MeshColliderInfo> mMeshColliderInfos;
	
	private void Awake()
	{
		BuildMeshColliders();
	}
	
	private void BuildMeshColliders()
	{
		MeshCollider mc;

		for (int i = 0; i < mMeshColliderInfos.Count; i++)
		{
			mc = mMeshColliderInfos[i].mGameObject.GetComponent<MeshCollider>();
			
			if (mc == null)
			{
				mc = mMeshColliderInfos[i].mGameObject.AddComponent<MeshCollider>();
			}
			
			// Any earlier collider mesh is destroyed before a fresh one takes its place.
			if (mc.sharedMesh != null)
			{
				DestroyImmediate(mc.sharedMesh);
			}
			
			mc.sharedMesh = new Mesh();
			mc.sharedMesh.vertices = mMeshColliderInfos[i].mVerts;
			mc.sharedMesh.triangles = mMeshColliderInfos[i].mTriangles;
			mc.sharedMesh.normals = mMeshColliderInfos[i].mNormals;
			mc.material = mMeshColliderInfos[i].mMaterial;
			mc.sharedMesh.RecalculateBounds();
			mc.sharedMesh.RecalculateNormals();
			mc.sharedMesh.Optimize();
			mc.enabled = false;
			mc.enabled = true;
		}
	}
	
	public void Save()
	{
		tk2dTileMap tileMap = FindObjectOfType(typeof(tk2dTileMap)) as tk2dTileMap;
			
		if (tileMap == null)
		{
			Debug.LogWarning("NoTileMap: No TileMap found");
			return;
		}
			
			

		GameObject go;
		
		Transform t = transform;
		t.position = tileMap.transform.position;
		
		// Children are destroyed from the last index down, so each removal does not shift the
		// indexes still to be visited.
		for (int i = transform.childCount - 1; i >= 0; i--)
		{
			DestroyImmediate(transform.GetChild(i).gameObject);
		}
		
		GameObject prefabParent = new GameObject("Prefabs");
		prefabParent.transform.parent = t;
		
		//prefabs
		for (int i = 0; i < tileMap.TilePrefabsList.Count; i++)
		{
			tk2dTileMap.TilemapPrefabInstance p = tileMap.TilePrefabsList[i];
			
			go = Instantiate(p.instance) as GameObject;
			
			go.transform.position = p.instance.transform.position;
			go.transform.rotation = p.instance.transform.rotation;
			go.transform.parent = prefabParent.transform;
			go.name = p.instance.name;
			
			int strIndex = 0;
			// Keeps the name up to its first space, so "Rock 3" becomes "Rock". A leading space
			// gives index 0, which leaves the name whole.
			for (int j = 0; j < go.name.Length; j++)
			{
				if (go.name[j] == ' ')
				{
					strIndex = j;
					break;
				}
			}
			if (strIndex != 0){go.name = go.name.Remove(strIndex, go.name.Length - strIndex);}
		}
		
		mMeshColliderInfos = new List<MeshColliderInfo>();
		
		for (int i = 0; i < tileMap.Layers.Length; i++)
		{
			// Index i must refer to the same layer in tileMap.Layers and in tileMap.data.Layers.
			if (!tileMap.data.Layers[i].skipMeshGeneration)
			{
				// A first pass counts non-empty tiles, where GetTile gives -1 for an empty tile,
				// to size the batched sprite array. The second pass walks in the same x-then-y
				// order, so the count indexes line up.
				int count = 0;
				
				for (int x = 0; x < tileMap.width; x++)
				{
					for (int y = 0; y < tileMap.height; y++)
					{
						int tileID = tileMap.GetTile(x,y,i);
						if (tileID != -1)
						{
							count++;
						}
					}
				}
				if (count > 0)
				{
					go = new GameObject(tileMap.Layers[i].gameObject.name);
					Vector3 pos;
					go.transform.position = tileMap.Layers[i].gameObject.transform.position;
					
					go.transform.parent = t;
					tk2dStaticSpriteBatcher batcher = go.AddComponent<tk2dStaticSpriteBatcher>();
					batcher.batchedSprites = new tk2dBatchedSprite[count];
					count = 0;
					for (int x = 0; x < tileMap.width; x++)
					{
						for (int y = 0; y < tileMap.height; y++)
						{
							int tileID = tileMap.GetTile(x,y,i);
							if (tileID != -1)
							{
								tk2dBatchedSprite bs = new tk2dBatchedSprite();
								bs.spriteCollection = tileMap.SpriteCollectionInst;
								bs.spriteId = tileID;
								pos = tileMap.GetTilePosition(x,y);
								// Each sprite sits at its tile position relative to the batcher,
								// with no rotation or scale.
								bs.relativeMatrix.SetTRS(pos, Quaternion.identity, Vector3.one);
								batcher.batchedSprites[count] = bs;
								count++;
							}
						}
					}
					// Layer specific
					bool generateCollider = tileMap.data.Layers[i].generateCollider;
					
					// Build
					batcher.SetFlag(tk2dStaticSpriteBatcher.Flags.GenerateCollider, false);
					// The batcher builds no collider of its own; the layer's colliders come from
					// mMeshColliderInfos instead.
					batcher.Build();
					
					if (generateCollider)
					{
						for (int j = 0; j < tileMap.Layers[i].gameObject.transform.childCount; j++)
						{
							Transform child = tileMap.Layers[i].gameObject.transform.GetChild(j);
							
							if (child.gameObject.GetComponent<MeshCollider>() != null)
							{
								// Each "Col" is parented to the batcher first and then set to the
								// child's world position.
								go = new GameObject("Col");
								go.transform.parent = batcher.transform;
								go.transform.position = child.transform.position;
								
								mMeshColliderInfos.Add(new MeshColliderInfo(go, child.GetComponent<MeshCollider>()));
							}
						}
					}
				}
			}
		}
	}
}
