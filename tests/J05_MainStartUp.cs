/*
 * Checks what starting Main does with the saved login date. The first login of a new day raises
 * the streak, enters the login-bonus state, resets the daily, weekly and MovieAddKey counts and
 * draws three distinct missions; a second start the same day keeps counts, streak and missions and
 * opens the news panel instead. It also checks the streak wrap after six, the hour-based
 * background, the ranking text and how a ranking period ending at midnight is shown.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J05_MainStartUp : TestWorld
{
	static ApplicationData App { get { return GameManager.instance.ApplicationData; } }

	/// <summary>
	/// Writes the same count under the three keys a new day should reset and a same-day start
	/// should keep, then runs one frame.
	/// </summary>
	static void SaveProgress(int n)
	{
		foreach (var key in new[] { "DailyGetNeko", "WeeklyGetNeko", "MovieAddKey" }) SaveData.instance.SaveInt(key, n);
		Host.Frame();
	}

	[Fact]
	public void AFirstLoginOfANewDayCountsTheStreakAndMakesMissionsASecondStartLoadsThem()
	{
		Boot();
		SaveProgress(4);
		SaveData.instance.SaveInt("GatyaNekoNum", 130);
		// A last login yesterday with a streak of 2 makes today's start the first login of a new
		// day, which must raise the streak to 3.
		SaveLastLogin(DateTime.Today.AddDays(-1), 2);

		StartMain();
		Assert.Equal(ApplicationData.LOGINSTATE.FIRST, App.loginInfo);
		Assert.Equal(3, SaveData.instance.LoadInt("ContinuousLoginNumKey"));
		Assert.Equal(GameManager.GameScene.GAMESTATE_LOGINBONUS, GameManager.instance.gameScene);
		Assert.Equal(0, DailyMissonManager.instance.nekoGetNum);
		Assert.Equal(0, WeeklyMissionManager.instance.nekoGetNum);
		Assert.Equal(0, SaveData.instance.LoadInt("MovieAddKey"));
		var missions = DailyMissonManager.instance.todayMissionData.Select(m => m.missionID).ToArray();
		Assert.Equal(3, missions.Distinct().Count());
		int hour = DateTime.Now.Hour;
		// The background follows the local hour: Morning from 3 to 10, Daytime from 11 to 18,
		// Night otherwise; at 19:30, for example, it is Night.
		Assert.Equal(hour >= 3 && hour < 11 ? "Morning" : hour >= 11 && hour < 19 ? "Daytime" : "Night", Get<Image>("BgImage").sprite.name);
		Assert.Equal("スコア", Get<Text>("RankingKindText").text);
		Assert.EndsWith("11:59まで", Get<Text>("Period").text);
		// The 130 stored above comes back as 30 on this first login, and a PRESENT_NEKO gift
		// appears in the box.
		Assert.Equal(30, SaveData.instance.LoadInt("GatyaNekoNum"));
		Assert.Contains(PresentStock.instance.GetPresentList(), p => p.kind == PresentData.KIND.PRESENT_NEKO);

		SaveProgress(4);
		Restart();
		StartMain();
		Assert.Equal(ApplicationData.LOGINSTATE.DONE, App.loginInfo);
		Assert.Equal(3, SaveData.instance.LoadInt("ContinuousLoginNumKey"));
		Assert.Equal(GameManager.GameScene.GAMESTATE_MAIN, GameManager.instance.gameScene);
		Assert.Equal(4, DailyMissonManager.instance.nekoGetNum);
		Assert.Equal(4, WeeklyMissionManager.instance.nekoGetNum);
		Assert.Equal(4, SaveData.instance.LoadInt("MovieAddKey"));
		// The same-day start must reload the missions drawn on the first login, in the same order,
		// rather than draw new ones.
		Assert.Equal(missions, DailyMissonManager.instance.todayMissionData.Select(m => m.missionID));
		Assert.Equal("LoginNewsPanel(Clone)", Get<Transform>("MiddlePanelMaker").GetChild(0).name);
		Assert.Equal((int)LoginNewsCheck.SHOW_NOW, SaveData.instance.LoadInt("LoginNewsKey"));
	}

	[Fact]
	public void TheStreakCountsUpToSixAndThenStartsAgain()
	{
		// Each pair is yesterday's saved streak and the value expected today: 5 becomes 6, but 6
		// wraps to 0.
		foreach (var days in new[] { new[] { 5, 6 }, new[] { 6, 0 } })
		{
			SaveLastLogin(DateTime.Today.AddDays(-1), days[0]);
			Boot();
			App.LoadLoginInfo();
			Assert.Equal(ApplicationData.LOGINSTATE.FIRST, App.loginInfo);
			Assert.Equal(days[1], SaveData.instance.LoadInt("ContinuousLoginNumKey"));
		}
	}

	[Fact]
	public void ARankingThatEndsAtMidnightShowsTheDayBeforeUntil2359()
	{
		StartMain();
		var ranking = Get<Twitterrankingperiod>("EventManager/TwitterRanking");
		ranking.endHour = 0;
		EventManager.instance.ExcuteTwitterRanking(GameObject.Find("UICanvas/TwitterRankingPlate"));
		// With endHour 0 the ranking ends at the very start of its end day, so the shown period
		// ends on the day before at 23:59; an end of 5/10 at 0:00, say, reads ~5/9(...)23:59まで.
		var last = new DateTime(ranking.endYear, ranking.endMonth, ranking.endDay).AddDays(-1);
		Assert.Contains("~" + last.Month + "/" + last.Day + "(", Get<Text>("Period").text);
		Assert.EndsWith(")23:59まで", Get<Text>("Period").text);
	}
}
