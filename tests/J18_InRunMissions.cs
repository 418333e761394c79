/*
 * Checks the missions shown during a run. Show stops MissionFactory and turns on one mission under
 * Canvas by hand. Catch needs two catches and pays 3 fish, at least 1000 score and extra time,
 * after which another mission appears. Avoid clears after a stretch without a hit and starts over
 * on a hit. Connect and colour count the catches made after they appear. A further test checks
 * that picking a mission does not leave Random seeded.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J18_InRunMissions : TestWorld
{
	[Fact]
	public void ACatchMissionAppearsClearsAndPaysThenTheNextOneComes()
	{
		var run = Show("MissionCatch");
		var mission = GameObject.Find("Canvas/MissionCatch");
		Assert.Equal("2匹つかまえよう", Get<Text>("MissionText").text);
		mission.transform.Find("MissionImage").GetComponent<MissionImage>().AnimationEnd();
		Touch(Stray());
		Host.Frame();
		// After one catch, MissionClear is not animating, so the mission is not yet cleared.
		Assert.True(GameObject.Find("Canvas/MissionClear").GetComponent<MissionClear>().IsAnimation == false);
		Touch(Stray());
		FramesUntil(() => run.clearCount == 1);
		Host.Frame();
		Assert.False(mission.activeSelf);
		// The fish count is two from the catches plus the reward of 3.
		Assert.Equal(2 + 3, run.fishCount);
		Assert.True(run.score >= 1000);
		Assert.True(run.distance > 60f, "5 s paid");
		// 61 frames after the clear, one mission is shown again.
		Host.Frame(61);
		Assert.Equal(1, Shown());
	}

	[Fact]
	public void AMissionPickLeavesTheRandomDrawsUnseeded()
	{
		StartRun(60f);
		FramesUntil(() => Shown() == 1);
		// If the pick had left Random seeded with 42 after one Range(0, 4) draw, repeating that
		// sequence would reproduce this draw, and the test requires that it does not.
		int draw = Random.Range(0, int.MaxValue);
		Random.InitState(42);
		Random.Range(0, 4);
		Assert.NotEqual(Random.Range(0, int.MaxValue), draw);
	}

	static int Shown()
	{
		int shown = 0;
		foreach (var m in new[] { "MissionCatch", "MissionAvoid", "MissionConnect", "MissionColorCatch" })
			if (GameObject.Find("Canvas/" + m) != null) shown++;
		return shown;
	}

	/// <summary>The factory is held (On false) and the test shows each mission as it would.</summary>
	static InGameManager Show(string mission)
	{
		var run = StartRun(60f);
		Get<MissionFactory>("MissionFactory").On = false;
		GameObject.Find("Canvas").transform.Find(mission).gameObject.SetActive(true);
		return run;
	}

	[Fact]
	public void AvoidClearsAfterTenSecondsWithoutAHitAndAHitRestartsIt()
	{
		var run = Show("MissionAvoid");
		// A hit after 300 frames restarts the count. 500 quiet frames are not enough to clear,
		// while 610 are, and the cleared mission is then gone from Canvas.
		Host.Frame(300);
		Touch(GameObject.Find("TreeUp"));
		Host.Frame(500);
		Assert.Equal(0, run.clearCount);
		Host.Frame(110);
		Assert.Equal(1, run.clearCount);
		Assert.True(GameObject.Find("Canvas/MissionAvoid") == null);
	}

	[Fact]
	public void ConnectAndColourMissionsCountTheCatsCaughtAfterTheyAppear()
	{
		var run = Show("MissionConnect");
		Host.Frame();
		// Each of the first two catches leaves clearCount at 0, and the third clears connect.
		for (int i = 0; i < 3; i++) { Assert.Equal(0, run.clearCount); Touch(Stray()); Host.Frame(2); }
		Assert.Equal(1, run.clearCount);

		GameObject.Find("Canvas").transform.Find("MissionColorCatch").gameObject.SetActive(true);
		Host.Frame();
		// Strays are caught until two black ones have been taken. The count stays at 1 before each
		// catch and is 2 after the second black one, so other colours do not advance the mission.
		int black = 0;
		while (black < 2)
		{
			var cat = Stray();
			if (cat.GetComponent<NekoData>().nekoColor[0] == NekoData.NekoColor.NEKOCOLOR_BLACK) black++;
			Assert.Equal(1, run.clearCount);
			Touch(cat);
			Host.Frame();
		}
		Assert.Equal(2, run.clearCount);
	}
}
