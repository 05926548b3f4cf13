using UnityEngine;

/// <summary>
/// The host's part of the scenes: the prefabs under the paths the scripts load, and the levels
/// "Splash" and "Main" built from the game's own components. Sprites and art are blank.
/// </summary>
public static class Levels
{
	public static void Register()
	{
		StandIn.Build(RegisterPrefabs);
		StandIn.Level("Splash", BuildSplash);
		StandIn.Level("Main", BuildMain);
	}

	private static GameObject Make(string inName, GameObject inParent = null, float inX = 0f, float inY = 0f)
	{
		GameObject toReturn = new GameObject(inName);
		if (inParent != null)
		{
			toReturn.transform.parent = inParent.transform;
		}
		toReturn.transform.position = (inParent != null ? inParent.transform.position : Vector3.zero) + new Vector3(inX, inY, 0f);
		return toReturn;
	}

	private static T Info<T>(GameObject inObject, ActorInfo.Type inType, ActorPool.PrefabType inPrefabType, float inRadius) where T : Component, new()
	{
		ActorInfo info = inObject.AddComponent<ActorInfo>();
		info.mType = inType;
		info.mPrefabType = inPrefabType;
		Make("Col", inObject).AddComponent<SphereCollider>().radius = inRadius;
		return inObject.AddComponent<T>();
	}

	/// <summary>
	/// A ninja: it bounces, hurts the heart, pays out, drops a pickup and spins when it dies.
	/// </summary>
	private static GameObject Ninja(string inName, ActorPool.PrefabType inPrefabType, int inHealth, int inPoints, int inCoins)
	{
		GameObject toReturn = Make(inName);
		Info<Rigidbody>(toReturn, ActorInfo.Type.kEnemy, inPrefabType, 0.4f);
		toReturn.AddComponent<Health>().mHealth = inHealth;
		toReturn.AddComponent<Velocity>().mSpeed = 3f;
		toReturn.AddComponent<Bounce>();
		toReturn.AddComponent<Damage>().mCanDamage = new ActorInfo.Type[] { ActorInfo.Type.kHeart };
		Value value = toReturn.AddComponent<Value>();
		value.mPoints = inPoints;
		value.mCoins = inCoins;
		toReturn.AddComponent<DeathMessage>().mMessage = inName + " ninja";
		toReturn.AddComponent<Drop>();
		toReturn.AddComponent<Activate>();
		toReturn.AddComponent<OffscreenIndicator>();
		toReturn.AddComponent<Freeze>();
		GameObject visuals = Make("Visuals", toReturn);
		visuals.AddComponent<Depth>();
		visuals.AddComponent<DeathSpin>();
		GameObject root = Make("Root", visuals);
		root.AddComponent<Animation>();
		root.AddComponent<DeathAnimationStop>();
		return toReturn;
	}

	private static GameObject Pickup(string inName, ActorPool.PrefabType inPrefabType)
	{
		GameObject toReturn = Make(inName);
		Info<Rigidbody>(toReturn, ActorInfo.Type.kPickup, inPrefabType, 0.3f);
		toReturn.AddComponent<Pickup>().mTime = 3f;
		toReturn.AddComponent<DeathMessage>().mMessage = inName;
		Make("Visuals", toReturn).AddComponent<Spin>();
		return toReturn;
	}

	private static void RegisterPrefabs()
	{
		GameObject easy = Ninja("Easy", ActorPool.PrefabType.kEasy, 1, 10, 1);
		easy.AddComponent<Deactivate>();
		StandIn.Prefab("Enemies/Easy", easy);

		GameObject smoke = Make("Smoke");
		smoke.AddComponent<ParticleSystem>();
		StandIn.Prefab("Particles/Smoke", smoke);
		GameObject disappear = Ninja("Disappear", ActorPool.PrefabType.kDisappear, 2, 25, 2);
		disappear.AddComponent<DeactivateBoundry>();
		disappear.AddComponent<Disappear>().mParticleEmitter = smoke;
		StandIn.Prefab("Enemies/Disappear", disappear);

		GameObject offscreen = Make("Offscreen");
		Make("Up", offscreen);
		Make("Left", offscreen);
		Make("Right", offscreen);
		StandIn.Prefab("Enemies/Offscreen", offscreen);

		GameObject coin = Pickup("Coin", ActorPool.PrefabType.kCoin);
		coin.AddComponent<Value>().mCoins = 5;
		StandIn.Prefab("Pickups/Coin", coin);

		GameObject bomb = Pickup("Bomb", ActorPool.PrefabType.kBomb);
		bomb.AddComponent<Explode>().mParticleName = "Bursts";
		StandIn.Prefab("Pickups/Bomb", bomb);

		GameObject burst = Make("Burst");
		burst.AddComponent<ParticleSystem>().startLifetime = 0.5f;
		burst.AddComponent<TimeoutParticleSystem>();
		StandIn.Prefab("Particles/Burst", burst);
	}

	private static void BuildSplash()
	{
		Make("Splash").AddComponent<Splash>();
		Make("ScreenShot").AddComponent<NoScreenShot>();
	}

	private static ActorPool Pool(ActorPool.PrefabType inType, int inCount)
	{
		ActorPool toReturn = Make(inType + "Pool").AddComponent<ActorPool>();
		toReturn.mType = inType;
		toReturn.mCount = inCount;
		return toReturn;
	}

	private static tk2dTextMesh Text(string inName, GameObject inParent)
	{
		return Make(inName, inParent).AddComponent<tk2dTextMesh>();
	}

	private static void BuildMain()
	{
		Make("Camera", null, 0f, 0f).AddComponent<Camera>().gameObject.AddComponent<NoScreenSpaceCamera>();

		GameObject boundry = Make("Boundry");
		Make("LowerLeft", boundry, -6f, -4f);
		Make("UpperRight", boundry, 6f, 4f);
		boundry.AddComponent<Boundry>();

		float[] spawns = { -7f, -3f, 7f, 3f, 7f, -3f, -7f, 3f, 0f, 5f };
		for (int i = 0; i < spawns.Length; i += 2)
		{
			Spawn spawn = Make("Spawn", null, spawns[i], spawns[i + 1]).AddComponent<Spawn>();
			spawn.transform.up = new Vector3(-spawns[i], -spawns[i + 1], 0f);
		}

		GameObject results = Make("Results");
		GameObject score = Make("ScorePanel", results);
		GameObject scoreTexts = Make("Score", score);
		Text("Label", scoreTexts);
		Text("Amount", scoreTexts);
		score.AddComponent<Score>();
		GameObject belt = Make("Belt", results);
		belt.AddComponent<Belt>();
		Achievement(belt, 0, BeltAchievement.Type.kAny, 1, "White belt: a first ninja down");
		Achievement(belt, 1, BeltAchievement.Type.kScore, 50, "Yellow belt: 50 points in a round");
		Achievement(belt, 2, BeltAchievement.Type.kCoin, 10, "Orange belt: 10 coins in a round");
		Achievement(belt, 3, BeltAchievement.Type.kDisappear, 2, "Green belt: 2 vanishing ninjas");
		results.SetActive(false);

		Game game = Make("Game").AddComponent<Game>();
		game.mTime = 20f;
		game.mPools = new ActorPool[] { Pool(ActorPool.PrefabType.kEasy, 3), Pool(ActorPool.PrefabType.kDisappear, 2) };
		game.mResults = results;

		GameObject hud = Make("Hud");
		Text("Message", hud);
		hud.AddComponent<Hud>();

		GameObject sounds = Make("Sounds");
		Make("Bounce", sounds).AddComponent<AudioSource>();
		Make("Disappear", sounds).AddComponent<AudioSource>();
		Make("Highscore", sounds).AddComponent<AudioSource>();
		sounds.AddComponent<NoSoundManager>();

		Make("PickupManager").AddComponent<PickupManager>().mPools = new ActorPool[] { Pool(ActorPool.PrefabType.kCoin, 2), Pool(ActorPool.PrefabType.kBomb, 1) };
		NoGameObjectPool bursts = Make("Bursts").AddComponent<NoGameObjectPool>();
		bursts.mPrefab = Resources.Load("Particles/Burst") as GameObject;
		bursts.mCount = 2;
		Make("GameCenter").AddComponent<NoGameCenter>();

		GameObject stats = Make("Stats");
		stats.AddComponent<NoStatInt>().mKey = "Coins";
		stats.AddComponent<NoStatInt>().mKey = "Score";
		for (int i = 0; i < 9; i++)
		{
			stats.AddComponent<NoStatBool>().mKey = "IsEarnedB" + i;
		}

		GameObject heart = Make("Heart");
		Info<HeartDeath>(heart, ActorInfo.Type.kHeart, ActorPool.PrefabType.kNone, 0.5f);
		heart.AddComponent<Health>().mHealth = 5;
		GameObject heartVisuals = Make("Visuals", heart);
		Make("Full", heartVisuals);
		Make("DeathParticles", heartVisuals).SetActive(false);

		GameObject player = Make("Player", null, 0f, -3f);
		Info<Rigidbody>(player, ActorInfo.Type.kPlayer, ActorPool.PrefabType.kNone, 0.5f).isKinematic = true;
		player.AddComponent<Strike>();
		player.AddComponent<Damage>().mCanDamage = new ActorInfo.Type[] { ActorInfo.Type.kEnemy, ActorInfo.Type.kPickup };
		GameObject fist = Make("Fist", player);
		Make("Default", Make("Root", fist)).AddComponent<Animation>();
		Make("Sprite", Make("Body", fist.transform.FindChild("Root/Default").gameObject)).AddComponent<tk2dSprite>();
		fist.AddComponent<BeltColor>().mColors = new Color[] { Color.white, new Color(1f, 1f, 0f, 1f), new Color(1f, 0.5f, 0f, 1f), new Color(0f, 1f, 0f, 1f) };
		player.AddComponent<FistAnimations>();
		GameObject streak = Make("Streak", player);
		Make("StreakStart", Make("Root", streak)).AddComponent<tk2dSprite>();
		Make("StreakTail", streak.transform.FindChild("Root").gameObject).AddComponent<tk2dSprite>();
		streak.AddComponent<Streak>().mEndColor = new Color(1f, 1f, 1f, 0f);
		GameObject point = Make("Point", player);
		Make("StrikePoint", point).AddComponent<tk2dSprite>();
		point.AddComponent<StrikePoint>().mStartColor = Color.white;
	}

	private static void Achievement(GameObject inBelt, int inIndex, BeltAchievement.Type inType, int inGoal, string inDescription)
	{
		GameObject go = Make("B" + inIndex, inBelt);
		Make("IsEarned", go).AddComponent<NoStatBool>().mKey = "IsEarnedB" + inIndex;
		BeltAchievement achievement = go.AddComponent<BeltAchievement>();
		achievement.mType = inType;
		achievement.mGoal = inGoal;
		achievement.mDescription = inDescription;
	}
}
