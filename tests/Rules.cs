/*
 * Checks single rules of a round in the Main level: Boundry's Contains and GetSideOut, entering
 * and bouncing at the edge, Health's hit and death events, the limits of full pools, and how
 * DeathMessage text is built from Value. Results are read from returned values, event counts or
 * printed lines.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules a round rests on: the area, bouncing, hit points, full pools, messages.
/// </summary>
public class Rules : Play
{
	[Fact]
	public void TheAreaCountsEdgesAsOutsideAndReportsOneSide()
	{
		Main();
		Boundry area = Boundry.sInstance;
		// With radius 1, x 4.5 is inside the inner bound and x 5 is not; x 6.5 is inside the outer
		// bound and x 7 is not. GetSideOut gives kNone for a point still inside, and a single side
		// otherwise, even for a corner point such as (9, 9), which gives kRight.
		Assert.True(area.Contains(new Vector3(4.5f, 0f, 0f), 1f, Boundry.Bounds.kInner));
		Assert.False(area.Contains(new Vector3(5f, 0f, 0f), 1f, Boundry.Bounds.kInner));
		Assert.True(area.Contains(new Vector3(6.5f, 0f, 0f), 1f, Boundry.Bounds.kOuter));
		Assert.False(area.Contains(new Vector3(7f, 0f, 0f), 1f, Boundry.Bounds.kOuter));
		Assert.Equal(Boundry.Side.kNone, area.GetSideOut(new Vector3(6.5f, 0f, 0f), 1f, Boundry.Bounds.kOuter));
		Assert.Equal(Boundry.Side.kLeft, area.GetSideOut(new Vector3(-6f, -4f, 0f), 1f, Boundry.Bounds.kInner));
		Assert.Equal(Boundry.Side.kRight, area.GetSideOut(new Vector3(9f, 9f, 0f), 1f, Boundry.Bounds.kOuter));
		Assert.Equal(Boundry.Side.kTop, area.GetSideOut(new Vector3(0f, 3.5f, 0f), 1f, Boundry.Bounds.kInner));
		Assert.Equal(Boundry.Side.kBottom, area.GetSideOut(new Vector3(0f, -9f, 0f), 1f, Boundry.Bounds.kOuter));
	}

	[Fact]
	public void ANinjaEntersFreelyAndIsTurnedBackWhilePartlyIn()
	{
		Main();
		GameObject easy = Ninja("Easy", 0f, 0f);
		foreach (float x in new[] { -8f, -6.3f })
		{
			easy.SetActive(false);
			easy.transform.position = new Vector3(x, 0f, 0f);
			easy.SetActive(true);
			// From x -8 moving right, the ninja comes in with its velocity kept at 3. From -6.3
			// moving left, partly inside, it is turned back to 3.
			easy.rigidbody.velocity = new Vector3(x < -7f ? 3f : -3f, 0f, 0f);
			StandIn.Run(0.8f);
			Assert.Equal(3f, easy.rigidbody.velocity.x);
		}
		Assert.Contains("Sound: Bounce", mOut.ToString());
	}

	[Fact]
	public void HealthDiesOnItsLastPointOnceAndIsRefilledOnEnable()
	{
		Main();
		Health heart = Find<Health>("Heart");
		int hits = 0;
		int deaths = 0;
		heart.HandleDamage += () => hits++;
		heart.HandleDeath += () => deaths++;
		// Six damages give four HandleDamage calls and one HandleDeath, so the heart dies on its
		// fifth point and the sixth damage does nothing. Disabling and enabling refills it, so the
		// next Damage counts as a hit again.
		for (int i = 0; i < 6; i++)
		{
			heart.Damage();
		}
		Assert.Equal(4, hits);
		Assert.Equal(1, deaths);
		heart.enabled = false;
		heart.enabled = true;
		heart.Damage();
		Assert.Equal(5, hits);
	}

	[Fact]
	public void FullPoolsGiveNothingSoNoMoreNinjasAndNoBurst()
	{
		Main();
		// Nine deactivations still leave 5 enemies. The bombs pool gives one bomb and then null,
		// and the Bursts pool gives two objects and then null. A bomb damaged while the bursts are
		// all in use prints no Disappear sound.
		for (int i = 0; i < 9; i++)
		{
			Game.sInstance.FireActorDeactivate();
		}
		Assert.Equal(5, Enemies());
		ActorPool bombs = Find<PickupManager>("PickupManager").mPools[1];
		GameObject bomb = bombs.GetActor();
		bomb.SetActive(true);
		Assert.Null(bombs.GetActor());
		NoGameObjectPool bursts = NoGameObjectPool.Find("Bursts");
		bursts.GetGameObject().SetActive(true);
		bursts.GetGameObject().SetActive(true);
		Assert.Null(bursts.GetGameObject());
		bomb.GetComponent<Health>().Damage();
		Assert.DoesNotContain("Sound: Disappear", mOut.ToString());
	}

	[Fact]
	public void DeathMessagesNameOnlyTheRewardsThereAre()
	{
		Main();
		Game.sInstance.mMultiplier = 3;
		// An entry of -1 adds no Value. With mMultiplier 3, 2 points show as +6 while 5 coins stay
		// +5. Zero rewards are left out of the message, so the four lines run from both rewards
		// down to the bare name.
		int[] points = { 2, 2, 0, -1 };
		int[] coins = { 5, 0, 5, -1 };
		for (int i = 0; i < 4; i++)
		{
			GameObject target = null;
			StandIn.Build(() =>
			{
				target = new GameObject("Target");
				target.AddComponent<ActorInfo>();
				target.AddComponent<DeathMessage>().mMessage = "Hit";
				if (points[i] >= 0)
				{
					target.AddComponent<Value>().mPoints = points[i];
					target.GetComponent<Value>().mCoins = coins[i];
				}
			});
			target.GetComponent<Health>().Damage();
		}
		// The output is cut at the first "Message: Hit" line, so nothing printed earlier by Main
		// affects the comparison.
		Assert.Equal("Message: Hit +6 Points +5 Coins\nMessage: Hit +6 Points\nMessage: Hit +5 Coins\nMessage: Hit\n", mOut.ToString().Substring(mOut.ToString().IndexOf("Message: Hit")));
	}
}
