using UnityEngine;
using Xunit;

/// <summary>The rules a run rests on: score per follower, release on obstacles, fever.</summary>
public class RunRules : TestWorld
{
	[Fact]
	public void ScoreGrowsEachFrameWithTheFollowers()
	{
		var run = StartRun(60f, 0);
		Host.Frame(10);
		Assert.Equal(0, run.score);
		Touch(Stray());
		Host.Frame();
		Touch(Stray());
		Host.Frame();
		long score = run.score;
		Host.Frame(60);
		Assert.Equal(score + 200, run.score);   // 100 a second a cat, each frame's fraction carried to the next
	}

	[Fact]
	public void AnObstacleReleasesTheNewestFollowerUnlessGuardedAWallAlways()
	{
		var run = StartRun(60f, 0);
		for (int i = 0; i < 3; i++) { Touch(Stray()); Host.Frame(); }
		var newest = run.NekoList[1];
		Touch(GameObject.Find("TreeUp"));
		Touch(GameObject.Find("TreeUp"));                 // same hit: ignored while it lasts
		Host.Frame(2);
		Assert.Equal(1, run.hitCount);
		Assert.Equal(3, run.NekoList.Count);
		Assert.Equal(NekoData.NekoKind.NEKOKIND_STRAY, newest.GetComponent<NekoData>().nekoKind);
		Assert.Equal(0, run.nekoContinuity);

		Host.Frame(70);
		SkillManager.instance.GuardNumValue = 1;           // what the guard item gives
		Touch(GameObject.Find("TreeUp"));
		Host.Frame(2);
		Assert.Equal(1, run.hitCount);
		Assert.Equal(3, run.NekoList.Count);
		Assert.Equal(0, SkillManager.instance.GuardNumValue);

		Touch(GameObject.Find("WallUp"));                  // walls know no guard
		Host.Frame(2);
		Assert.Equal(2, run.hitCount);
		Assert.Equal(2, run.NekoList.Count);
	}

	[Fact]
	public void FeverStartsWhenTheGaugeOverflowsStopsTheClockAndEnds()
	{
		var run = StartRun(60f, 0);
		var fever = FiverBarManager.instance;
		fever.fiverGauge = 0.98f;
		Touch(Stray());
		Host.Frame();
		Assert.True(fever.infiver);
		Host.Frame(31);
		Assert.True(GameObject.Find("Canvas/FiverBg") != null);
		float left = run.distance;
		Touch(Stray());
		Assert.Equal(1f, fever.fiverGauge);                // no gauge during fever
		Host.Frame(300);
		Assert.Equal(left, run.distance);
		FramesUntil(() => !fever.infiver);
		Host.Frame(31);
		Assert.Equal(1, fever.fiverNum);
		Assert.Equal(25, fever.gaugeMaxNum);
		Assert.True(GameObject.Find("Canvas/FiverBg") == null);
		Host.Frame(61);
		Assert.True(run.distance < left);
	}
}
