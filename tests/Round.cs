/*
 * Plays whole rounds from the Splash and Main levels set up by the Play constructor. Tests move
 * ninjas with the Ninja helper, strike with Strike and advance time through StandIn.Run. They then
 * check positions, velocities, printed sounds and messages, and the Results statics. Times given
 * to Run are seconds of play.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What a round does, through the levels as the start builds them.
/// </summary>
public class Round : Play
{
	[Fact]
	public void SplashLoadsMainAfterOneSecondAndTheScreenShotSurvives()
	{
		Application.LoadLevel("Splash");
		// Main should load between 0.9 and 1.1 seconds after Splash: Game.sInstance is still null
		// at 0.9 and set by 1.1. A NoScreenShot is still found after the load.
		StandIn.Run(0.9f);
		Assert.True(Game.sInstance == null);
		StandIn.Run(0.2f);
		Assert.True(Game.sInstance != null);
		Assert.True(Object.FindObjectOfType(typeof(NoScreenShot)) != null);
	}

	[Fact]
	public void ScreenShotKeyCapturesBeforeAndAfterTheLevelLoad()
	{
		Application.LoadLevel("Splash");
		StandIn.Step();
		// Pressing S before and after the load writes screenshot1.png and then screenshot2.png, so
		// the numbering carries across the load. Both files are deleted at the end so they are not
		// left in the working directory.
		StandIn.Press(KeyCode.S);
		StandIn.Step();
		Assert.True(File.Exists("screenshot1.png"));
		Assert.Equal(1, Captures());
		StandIn.Run(1.1f);
		StandIn.Press(KeyCode.S);
		StandIn.Step();
		Assert.True(File.Exists("screenshot2.png"));
		Assert.Equal(2, Captures());
		File.Delete("screenshot1.png");
		File.Delete("screenshot2.png");
	}

	private int Captures()
	{
		// Counts captures by splitting the output on the marker: n occurrences give n + 1 pieces,
		// so two captures give 3 pieces and a result of 2.
		return mOut.ToString().Split("NoScreenShot: Captured").Length - 1;
	}

	[Fact]
	public void ANinjaInsideBouncesOffTheEdge()
	{
		Main();
		GameObject easy = Ninja("Easy", 5f, 0f);
		// Moving right at 3 from x 5, the ninja should reach the edge within a second and reverse
		// to -3. It should end between 2 and 5.6, with a Bounce sound printed.
		easy.rigidbody.velocity = new Vector3(3f, 0f, 0f);
		StandIn.Run(1f);
		Assert.Equal(-3f, easy.rigidbody.velocity.x);
		Assert.InRange(easy.transform.position.x, 2f, 5.6f);
		Assert.Contains("Sound: Bounce", mOut.ToString());
	}

	[Fact]
	public void ActorsLeavingTheAreaAreSwitchedOffAndReplaced()
	{
		Main();
		GameObject easy = Ninja("Easy", 5.8f, 0f);
		// Easy is damaged once first. Disappear has its Bounce disabled so nothing turns it back,
		// and both head out of the area.
		easy.GetComponent<Health>().Damage();
		easy.rigidbody.velocity = new Vector3(3f, 0f, 0f);
		GameObject disappear = Ninja("Disappear", -5.8f, 0f);
		disappear.GetComponent<Bounce>().enabled = false;
		disappear.rigidbody.velocity = new Vector3(-3f, 0f, 0f);
		StandIn.Run(1f);
		// After one second the enemy count is back to 2.
		Assert.Equal(2, Enemies());
		foreach (Bounce ninja in Object.FindObjectsOfType(typeof(Bounce)))
		{
			// Each in play has come from a spawn outside, heading in.
			Assert.True(Vector3.Dot(ninja.transform.position, ninja.rigidbody.velocity) < 0f);
		}
	}

	[Fact]
	public void NewNinjasShowAnArrowAtTheEdgeWhileTheyComeIn()
	{
		Main();
		// Markers are ordered by x, so index 0 is the left one at x -6 level with Disappear and
		// index 1 the right one at x 6 level with Easy, both at z -1. Both are switched off within
		// a second.
		Transform[] markers = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.name == "Offscreen(Clone)").OrderBy(t => t.position.x).ToArray();
		Assert.Equal(2, markers.Length);
		Assert.Equal(new Vector3(-6f, Find<Transform>("Disappear(Clone)").position.y, -1f), markers[0].position);
		Assert.True(Child(markers[0], "Left").activeSelf);
		Assert.Equal(new Vector3(6f, Find<Transform>("Easy(Clone)").position.y, -1f), markers[1].position);
		Assert.True(Child(markers[1], "Right").activeSelf);
		Assert.False(Child(markers[1], "Up").activeSelf);
		StandIn.Run(1f);
		Assert.False(markers[0].gameObject.activeSelf);
		Assert.False(markers[1].gameObject.activeSelf);
	}

	[Fact]
	public void ATapMovesTheFistWhichAimsRecoversAndFades()
	{
		Main();
		// A strike at (2, -2) moves the player there, points the fist's up along (2, 1) normalized
		// and shows the streak start. Half a second later the fist points up again and the streak
		// is hidden.
		Strike(2f, -2f);
		Transform player = Find<Transform>("Player");
		Assert.Equal(new Vector3(2f, -2f, 0f), player.position);
		Assert.Equal(Vector3.Normalize(new Vector3(2f, 1f, 0f)), player.FindChild("Fist/Root").up);
		Assert.True(Child(player, "Streak/Root/StreakStart").activeSelf);
		StandIn.Run(0.5f);
		Assert.Equal(Vector3.up, player.FindChild("Fist/Root").up);
		Assert.False(Child(player, "Streak/Root/StreakStart").activeSelf);
		Strike(0f, 0.2f);
		// After the second strike at (0, 0.2), StrikePoint sits at the origin nearly opaque, and
		// its alpha is 0 half a second later.
		tk2dSprite point = Find<tk2dSprite>("StrikePoint");
		Assert.Equal(Vector3.zero, point.transform.position);
		Assert.True(point.color.a > 0.9f);
		StandIn.Run(0.5f);
		Assert.Equal(0f, point.color.a);
	}

	[Fact]
	public void StrikesHurtNinjasAndNinjasHurtTheHeartOnly()
	{
		Main();
		GameObject easy = Ninja("Easy", 3f, -2f);
		Assert.Equal(LayerMask.NameToLayer("EnemyOff"), Child(easy.transform, "Col").layer);
		int heartHits = 0;
		Find<Health>("Heart").HandleDamage += () => heartHits++;
		// A strike on the ninja counts one Easy hit in Results.sEasy. A strike at the origin
		// leaves the heart untouched, while Disappear placed at (0.5, 0) damages it once after a
		// single Step.
		Strike(3f, -2f);
		Assert.Equal(1, Results.sEasy);
		Strike(0f, 0f);
		Assert.Equal(0, heartHits);
		Ninja("Disappear", 0.5f, 0f);
		StandIn.Step();
		Assert.Equal(1, heartHits);
	}

	[Fact]
	public void TheDisappearingNinjaHidesAndComesBackAtASpawn()
	{
		Main();
		GameObject ninja = Ninja("Disappear", 3f, -2f);
		// The strike hides Visuals and disables the SphereCollider on Col. 0.3 seconds later the
		// ninja is visible, non-kinematic and moving at speed 3, and no Disappear kill is counted.
		Strike(3f, -2f);
		Assert.False(Child(ninja.transform, "Visuals").activeSelf);
		Assert.False(ninja.transform.FindChild("Col").GetComponent<SphereCollider>().enabled);
		Assert.Contains("Sound: Disappear", mOut.ToString());
		StandIn.Run(0.3f);
		Assert.True(Child(ninja.transform, "Visuals").activeSelf);
		Assert.False(ninja.rigidbody.isKinematic);
		Assert.Equal(3f, Vector3.Magnitude(ninja.rigidbody.velocity), 3);
		Assert.Equal(0, Results.sDisappear);
	}

	[Fact]
	public void AKillShowsItsRewardScoresItDropsAPickupAndSpins()
	{
		Main();
		// With mMultiplier 2, the kill message reads +20 Points +1 Coins and Results gains 20
		// score and 1 coin. A quarter second later Visuals/Root no longer points up, and exactly
		// one Pickup exists.
		Game.sInstance.mMultiplier = 2;
		Ninja("Easy", 3f, -2f).rigidbody.velocity = new Vector3(0f, 0.1f, 0f);
		Strike(3f, -2f);
		Assert.Contains("Message: Easy ninja +20 Points +1 Coins", mOut.ToString());
		Assert.Equal(20, Results.sScore);
		Assert.Equal(1, Results.sCoin);
		StandIn.Run(0.25f);
		Assert.NotEqual(Vector3.up, Find<Transform>("Easy(Clone)").FindChild("Visuals/Root").up);
		Assert.Single(Object.FindObjectsOfType(typeof(Pickup)));
	}

	[Fact]
	public void ABombTimesOutIntoABurstThatThePoolTakesBack()
	{
		Main();
		// The bomb comes from PickupManager's pool at index 1. Left active at (2, 2) for 3
		// seconds, it switches off and a playing Burst appears at the same spot. After 0.5 seconds
		// more, that Burst is the object the Bursts pool hands out again.
		GameObject bomb = Find<PickupManager>("PickupManager").mPools[1].GetActor();
		bomb.transform.position = new Vector3(2f, 2f, 0f);
		bomb.SetActive(true);
		StandIn.Run(3f);
		Assert.False(bomb.activeSelf);
		ParticleSystem burst = Find<ParticleSystem>("Burst(Clone)");
		Assert.Equal(new Vector3(2f, 2f, 0f), burst.transform.position);
		Assert.True(burst.isPlaying);
		StandIn.Run(0.5f);
		Assert.Same(burst.gameObject, NoGameObjectPool.Find("Bursts").GetGameObject());
	}

	[Fact]
	public void TheHeartsDeathEndsTheRoundAndStopsWhatMoves()
	{
		Main();
		// The Run animation is started so the test can see the heart's death stop it.
		Find<Animation>("Root").Play("Run");
		GameObject easy = Find<Health>("Easy(Clone)").gameObject;
		HeartDies();
		// This is death by damage, not by timeout. The results are shown, the heart's Full visual
		// gives way to DeathParticles, ninjas become kinematic and the animation stops. A later
		// strike leaves the fist turned away from up after a second.
		Assert.False(Game.sInstance.isGameOverOnTimeout);
		Assert.True(Game.sInstance.mResults.activeSelf);
		Assert.False(Child(Find<Transform>("Heart"), "Visuals/Full").activeSelf);
		Assert.True(Child(Find<Transform>("Heart"), "Visuals/DeathParticles").activeSelf);
		Assert.True(easy.rigidbody.isKinematic);
		Assert.False(Find<Animation>("Root").isPlaying);
		Strike(2f, -2f);
		StandIn.Run(1f);
		Assert.NotEqual(Vector3.up, Find<Transform>("Player").FindChild("Fist/Root").up);
	}

	[Fact]
	public void TheRoundTimesOutWithTheHeartWhole()
	{
		// Loads Main with a single Step in place of the Main helper, so mTime is cut to 1 second
		// early on. At 1.1 seconds the round has timed out with the heart's Full visual still
		// shown and sTime about 1.
		Application.LoadLevel("Main");
		StandIn.Step();
		Game.sInstance.mTime = 1f;
		StandIn.Run(1.1f);
		Assert.True(Game.sInstance.isGameOverOnTimeout);
		Assert.True(Game.sInstance.mResults.activeSelf);
		Assert.True(Child(Find<Transform>("Heart"), "Visuals/Full").activeSelf);
		Assert.Equal(1f, Results.sTime, 1);
	}

	[Fact]
	public void DepthFollowsHeight()
	{
		Main();
		// The Visuals z should equal the ninja's y after one Step, 2.5 here.
		Transform easy = Ninja("Easy", 1f, 2.5f).transform;
		StandIn.Step();
		Assert.Equal(2.5f, easy.FindChild("Visuals").position.z);
	}
}
