/*
 * Checks the pool, button highlight, text, screen-sized sprite and tile map parts one at a time.
 * Each test builds its own small scene inside StandIn.Build, then drives it with StandIn's click,
 * step and run calls. The Pool helper is shared by the two pool tests and returns the component
 * created inside the build callback. Printed output is read back from mOut, which the Play
 * constructor sets as the Console output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu, text, pool and tile map parts, each in a small scene of its own.
/// </summary>
public class Parts : Play
{
	/// <summary>
	/// Creates a NoPool on a new GameObject inside StandIn.Build and sets mResourceDir in the same
	/// callback. The local toReturn is filled by the closure and read only after Build has
	/// returned.
	/// </summary>
	private static NoPool Pool(string inResourceDir)
	{
		NoPool toReturn = null;
		StandIn.Build(() =>
		{
			toReturn = new GameObject("Pool").AddComponent<NoPool>();
			toReturn.mResourceDir = inResourceDir;
		});
		return toReturn;
	}

	[Fact]
	public void ThePrefabPoolHandsOutAndTakesBackByName()
	{
		NoPool pool = Pool("Pickups");
		// The names are sorted before comparing, so the test does not depend on the order
		// GetPrefabNames yields them. The Pickups directory is expected to hold exactly Bomb and
		// Coin.
		Assert.Equal(new[] { "Bomb", "Coin" }, pool.GetPrefabNames().OrderBy(n => n));
		GameObject coin = pool.GetGameObject("Coin");
		Assert.Equal("Coin", coin.name);
		// Index 0 of the active Coin objects is expected to be the one just handed out.
		Assert.Same(coin, pool.GetActiveGameObject(0, "Coin"));
		coin.SetActive(true);
		// Calling ReturnToPool on the instance component should switch the object off and drop the
		// active count to 0. The same object should then be the next one handed out for that name.
		coin.GetComponent<NoPoolInstance>().ReturnToPool();
		Assert.False(coin.activeSelf);
		Assert.Equal(0, pool.GetActiveCount("Coin"));
		Assert.Same(coin, pool.GetGameObject("Coin"));
	}

	[Fact]
	public void ThePrefabPoolRefusesUnknownNamesAndGrowsOnlyWhenAsked()
	{
		// Registers a Star prefab under Weapons/Star with mInstanceCount 1 before the pool is
		// built, so the pool starts with a single Star to give.
		StandIn.Build(() =>
		{
			GameObject star = new GameObject("Star");
			star.AddComponent<NoPoolInstance>().mInstanceCount = 1;
			StandIn.Prefab("Weapons/Star", star);
		});
		NoPool pool = Pool("Weapons");
		Assert.Null(pool.GetGameObject("Sword"));
		// An empty name fails like an unknown one, but its error line carries the placeholder
		// inPrefabNameIsNullOrBlank in place of a name.
		Assert.Null(pool.GetGameObject(string.Empty));
		Assert.Contains("Error: NoPool: no prefab with the name Sword exists!", mOut.ToString());
		Assert.Contains("Error: NoPool: no prefab with the name inPrefabNameIsNullOrBlank exists!", mOut.ToString());
		// With the second argument false, the one pooled Star is handed out and a further request
		// returns null. The plain call then yields a different object, leaving 2 active Stars.
		GameObject star = pool.GetGameObject("Star", false);
		Assert.NotNull(star);
		Assert.Null(pool.GetGameObject("Star", false));
		Assert.NotSame(star, pool.GetGameObject("Star"));
		Assert.Equal(2, pool.GetActiveCount("Star"));
	}

	[Fact]
	public void AClickedButtonFlashesItsHighlight()
	{
		NoButtonHighlight button = null;
		StandIn.Build(() =>
		{
			new GameObject("Camera").AddComponent<Camera>();
			GameObject background = new GameObject("Background");
			background.AddComponent<tk2dSlicedSprite>();
			button = new GameObject("Button").AddComponent<NoButtonHighlight>();
			button.gameObject.AddComponent<SphereCollider>();
			background.transform.parent = button.transform;
			button.mButtonBackground = background;
			button.mColor = new Color(1f, 0f, 0f, 1f);
		});
		// The button is expected to create a Highlight child of its own, hidden at first, at z
		// -0.1 and tinted with mColor.
		GameObject highlight = Child(button, "Highlight");
		Assert.False(highlight.activeSelf);
		Assert.Equal(-0.1f, highlight.transform.position.z, 3);
		Assert.Equal(button.mColor, highlight.GetComponent<tk2dSlicedSprite>().color);
		// After the click, one Step shows the highlight and 0.1 seconds of run time hides it
		// again.
		StandIn.Click(new Vector3(480f, 320f, 0f));
		StandIn.Step();
		Assert.True(highlight.activeSelf);
		StandIn.Run(0.1f);
		Assert.False(highlight.activeSelf);
	}

	[Fact]
	public void TextCanShowCommaSeparatedThousands()
	{
		NoDynamicTextMesh text = null;
		StandIn.Build(() => text = new GameObject("Coins").AddComponent<NoDynamicTextMesh>());
		text.SetText("1234567");
		// The same string is set twice, once plain and once after mIsCommaSeperated is turned on.
		// The output should therefore hold both 1234567 and 1,234,567.
		text.mIsCommaSeperated = true;
		text.SetText("1234567");
		Assert.Contains("Coins: 1234567", mOut.ToString());
		Assert.Contains("Coins: 1,234,567", mOut.ToString());
	}

	[Fact]
	public void ASlicedSpriteIsSizedAsAShareOfTheScreen()
	{
		tk2dSlicedSprite sprite = null;
		StandIn.Build(() =>
		{
			new GameObject("Camera").AddComponent<Camera>().gameObject.AddComponent<NoScreenSpaceCamera>();
			NoScreenSpaceSlicedSprite sized = new GameObject("Panel").AddComponent<NoScreenSpaceSlicedSprite>();
			// With mSize (0.5, 0.25), mIsYScreen false and halfTargetHeight 100, one Step is
			// expected to change only the x dimension, from 10 to 750, while y stays at 20.
			sized.mSize = new Vector2(0.5f, 0.25f);
			sized.mIsYScreen = false;
			sprite = sized.GetComponent<tk2dSlicedSprite>();
			sprite.Collection = new tk2dSpriteCollectionData();
			sprite.Collection.halfTargetHeight = 100f;
			sprite.dimensions = new Vector2(10f, 20f);
		});
		StandIn.Step();
		Assert.Equal(750f, sprite.dimensions.x);
		Assert.Equal(20f, sprite.dimensions.y);
	}

	[Fact]
	public void ATileMapIsSavedToBatchesAndItsCollidersRebuilt()
	{
		tk2dTileMap map = null;
		NoTileMap saved = null;
		StandIn.Build(() =>
		{
			map = new GameObject("Map").AddComponent<tk2dTileMap>();
			map.width = 2;
			map.height = 2;
			// Tiles 5 and 6 go on layer 0 at (0, 0) and (1, 1). The layer's GameObject gets a
			// Chunk child whose MeshCollider mesh has three vertices, and generateCollider is on
			// for that layer.
			map.SetTile(0, 0, 0, 5);
			map.SetTile(1, 1, 0, 6);
			map.Layers = new[] { new tk2dRuntime.TileMap.Layer() };
			map.Layers[0].gameObject = new GameObject("Ground");
			GameObject chunk = new GameObject("Chunk");
			chunk.transform.parent = map.Layers[0].gameObject.transform;
			chunk.AddComponent<MeshCollider>().sharedMesh = new Mesh();
			chunk.GetComponent<MeshCollider>().sharedMesh.vertices = new[] { Vector3.zero, Vector3.up, Vector3.one };
			map.data = new tk2dTileMapData();
			map.data.Layers = new[] { new tk2dRuntime.TileMap.LayerInfo() };
			map.data.Layers[0].generateCollider = true;
			tk2dTileMap.TilemapPrefabInstance tree = new tk2dTileMap.TilemapPrefabInstance();
			// The " (3)" suffix on this instance name is expected to be dropped, since after Save
			// it is found at Prefabs/Tree.
			tree.instance = new GameObject("Tree (3)");
			map.TilePrefabsList.Add(tree);
			saved = new GameObject("Saved").AddComponent<NoTileMap>();
		});
		saved.Save();
		Assert.NotNull(saved.transform.FindChild("Prefabs/Tree"));
		tk2dStaticSpriteBatcher batcher = saved.transform.FindChild("Ground").GetComponent<tk2dStaticSpriteBatcher>();
		// Sprite ids come out in the order 5 then 6. m13 is the y translation of the second
		// sprite's matrix, so the tile in row 1 sits at 1.
		Assert.Equal(new[] { 5, 6 }, batcher.batchedSprites.Select(s => s.spriteId));
		Assert.Equal(1f, batcher.batchedSprites[1].relativeMatrix.m13);
		// Instantiating the saved object should rebuild the collider: the copy's Ground/Col has a
		// MeshCollider with the three chunk vertices, while Col under the saved object has none.
		GameObject copy = Object.Instantiate(saved.gameObject) as GameObject;
		Assert.Equal(3, copy.transform.FindChild("Ground/Col").GetComponent<MeshCollider>().sharedMesh.vertices.Length);
		Assert.Null(Child(batcher, "Col").GetComponent<MeshCollider>());
	}
}
