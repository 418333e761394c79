/*
 * Tests daily, weekly and limited missions. Run reports one run's totals to the daily and weekly
 * managers and then runs a frame. The first test clears the daily get-cat mission with 10-cat runs
 * and claims its reward once through the mission panel. It also checks that weekly progress
 * survives a restart and resets when the saved draw day is a week old. The second test puts in a
 * four-entry table and redraws days until a heart mission appears. The third checks that limited
 * missions count a run only when the event cat is used and the event is on.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J21_Missions : TestWorld
{
	static DailyMissonManager Daily { get { return DailyMissonManager.instance; } }
	static WeeklyMissionManager Weekly { get { return WeeklyMissionManager.instance; } }

	/// <summary>A run of this many cats ends: InGameManager.MoveResult hands its totals (1 heart spent) to the missions.</summary>
	static void Run(int cats)
	{
		Daily.ReflectPlayResult(cats, 0, 0, 1);
		Weekly.ReflectPlayResult(cats, 0, 0, 1);
		Host.Frame();
	}

	static string Progress(Component row) { return row.transform.Find("Achievement").GetComponent<Text>().text; }

	[Fact]
	public void ADailyMissionClearsAfterEnoughRunsItsRewardIsClaimedOnceAndANewWeekMakesANewWeeklySet()
	{
		var main = StartMain();
		var cat = Daily.todayMissionData.Single(m => m.requireCategory == Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO);
		// The three requirements are indexed by the int value of the mission's difficulty.
		int require = new[] { cat.requireEasy, cat.requireNarmal, cat.requireDifficult }[(int)cat.difficulty];
		// Each run adds 10 cats, so a requirement of 30 takes three runs, and the mission must not
		// clear before the last one.
		for (int run = 0; run < require / 10; run++)
		{
			Assert.False(cat.IsClear);
			Run(10);
		}
		Assert.True(cat.IsClear);
		Assert.Equal(1, Daily.nowMissionNum);

		// Host.Set puts the test prefab into main's MissonPanel field before CreateMissonPnael
		// builds it.
		Host.Set(main, "MissonPanel", MissionPanel());
		main.CreateMissonPnael();
		var board = UnityEngine.Object.FindObjectOfType<MissionPanelMaker>();
		var rows = board.GetComponentsInChildren<DailyMissionImage>();
		Assert.Equal(3, rows.Length);
		var row = rows.Single(r => r.missiondat == cat);
		Assert.EndsWith(require + "/" + require, Progress(row));
		var button = row.transform.Find("GetButton").GetComponent<Button>();
		Assert.True(button.enabled);
		int presents = PresentStock.instance.GetPresentList().Count;
		// Pushing the row and then the claim-all button adds one present in total, so the reward
		// is not paid twice.
		row.PushButtom();
		board.PushDailyAllGetDailyButtom();
		Assert.Equal(presents + 1, PresentStock.instance.GetPresentList().Count);
		var gift = PresentStock.instance.GetPresentList()[0];
		// Difficult pays 1 Nyantike and easy pays 10 fish. Any other difficulty pays 30 fish.
		var expected = cat.difficulty == Mission.DIFFICULTY.DIFFICULTY_DIFFICULT ? Tuple.Create(PresentData.KIND.PRESENT_NYANTIKE, 1)
			: Tuple.Create(PresentData.KIND.PRESENT_FISH, cat.difficulty == Mission.DIFFICULTY.DIFFICULTY_EASY ? 10 : 30);
		Assert.Equal(expected, Tuple.Create(gift.kind, gift.presentNum));
		// Reopening the daily tab rebuilds the rows, so the row is found again before its disabled
		// button and Received mark are checked.
		board.PushDailyButtom();
		row = board.GetComponentsInChildren<DailyMissionImage>().Single(r => r.missiondat == cat);
		Assert.False(row.transform.Find("GetButton").GetComponent<Button>().enabled);
		Assert.True(row.transform.Find("Received").gameObject.activeSelf);

		board.PushWeeklyButtom();
		var weekly = board.GetComponentsInChildren<WeeklyMissionImage>();
		Assert.Equal(3, weekly.Length);
		// The weekly get-cat row shows the cats from the daily runs out of 100.
		Assert.EndsWith(require + "/100", Progress(weekly.Single(r => r.missiondat.requireCategory == Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO)));

		Restart();
		StartMain();
		Assert.Equal(require, Weekly.nekoGetNum);
		// A week on: the day the weekly set was drawn is saved a week back.
		PlayerPrefs.SetString("PrevWeeklyDayKey", DateTime.Today.AddDays(-7).ToString());
		PlayerPrefs.Save();
		Restart();
		StartMain();
		// Moving the draw day back resets the weekly counters and redraws the set with
		// difficulties 0, 1 and 2 in order. The daily mission stays cleared.
		Assert.Equal(0, Weekly.nekoGetNum);
		Assert.Equal(0, Weekly.weeklyHeart);
		Assert.Equal(new[] { 0, 1, 2 }, Weekly.weeklyMissionData.Select(m => (int)m.difficulty));
		Assert.True(Daily.todayMissionData.Single(m => m.missionID == cat.missionID).IsClear);
	}

	[Fact]
	public void NewDaysDrawFromTheWholeTableAHeartMissionClearsAndWeeklyCatsClear()
	{
		StartMain();
		var heartCategory = Mission.REQUIRE_CATEGORY.MISSION_HEART_CONSUME;
		// The factory's private table is swapped for four entries, one of them for heart use, so
		// that repeated draws can reach it.
		Host.Set(Daily.GetComponent<DailyMissionFactory>(), "DailyMissionData", new[] {
			new DailyMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_NEKO, requireEasy = 10, requireNarmal = 30, requireDifficult = 60 },
			new DailyMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_FISH, requireEasy = 20, requireNarmal = 50, requireDifficult = 100 },
			new DailyMissionData { requireCategory = Mission.REQUIRE_CATEGORY.MISSION_GET_SCORE, requireEasy = 1000, requireNarmal = 5000, requireDifficult = 20000 },
			new DailyMissionData { requireCategory = heartCategory, requireEasy = 2, requireNarmal = 3, requireDifficult = 5 } });
		// Each InitDailymission call draws a new day, for at most 50 tries.
		for (int day = 0; day < 50 && !Daily.todayMissionData.Any(m => m.requireCategory == heartCategory); day++)
			Daily.InitDailymission();
		var heart = Daily.todayMissionData.Single(m => m.requireCategory == heartCategory);
		int require = new[] { heart.requireEasy, heart.requireNarmal, heart.requireDifficult }[(int)heart.difficulty];
		// Run(0) spends one heart per call, so the required number of runs clears the heart
		// mission and no fewer do.
		for (int run = 0; run < require; run++)
		{
			Assert.False(heart.IsClear);
			Run(0);
		}
		Assert.True(heart.IsClear);

		Assert.False(Weekly.weeklyMissionData[0].IsClear);
		// A single 100-cat run clears the first weekly mission.
		Run(100);
		Assert.True(Weekly.weeklyMissionData[0].IsClear);
	}

	[Fact]
	public void LimitedMissionsCountOnlyRunsWithTheEventCatWhileTheEventIsOn()
	{
		StartMain();
		var limit = LimitMissionManager.instance;
		// With the event off, ID_NEKO_003 is not accepted. After LimitMissionOn and Init,
		// ID_NEKO_003 is accepted and ID_NEKO_001 is not.
		Assert.False(limit.CheckLimitNeko(NekoData.NekoId.ID_NEKO_003));
		limit.LimitMissionOn = true;
		limit.Init();
		Assert.False(limit.CheckLimitNeko(NekoData.NekoId.ID_NEKO_001));
		Assert.True(limit.CheckLimitNeko(NekoData.NekoId.ID_NEKO_003));
		// The first report, with 50 cats, clears the first of the three missions. A second report
		// with 1 cat leaves nowMissionNum at 1.
		limit.ReflectPlayResult(50, 20, 100, 1, 60, 0, 0);
		Assert.Equal(new[] { true, false, false }, limit.todayMissionData.Select(m => m.IsClear));
		Assert.Equal(1, limit.nowMissionNum);
		limit.ReflectPlayResult(1, 20, 100, 1, 60, 0, 0);
		Assert.Equal(1, limit.nowMissionNum);
	}
}
