/*
 * Checks the stamina counter against the recovery time the game saves under "RecoverTimeKey".
 * Spending a point from full should store a due time about ten minutes ahead, and a later spend
 * should leave that time alone. On the next boot, overdue points come back one per frame up to the
 * maximum of five. Elapsed time is faked by rewriting the stored time before a restart, and one
 * test checks that the stored time survives a change of the device culture.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class J08_Stamina : TestWorld
{
	/// <summary>Time passes as the game sees it: the saved recovery time is moved back, written as the game writes it.</summary>
	static void RecoverTimeWas(double minutesAgo)
	{
		// The "s" pattern gives culture-independent sortable text, so minutesAgo 1 stores a due
		// time one minute in the past, whatever culture the test runs in.
		PlayerPrefs.SetString("RecoverTimeKey", DateTime.Now.AddMinutes(-minutesAgo).ToString("s"));
		PlayerPrefs.Save();
	}

	[Fact]
	public void ASpendFromFullStartsTheTimerAndThePointReturnsAfterARestart()
	{
		Boot();
		Host.SceneBuilder = scene => Header();
		SceneManager.LoadScene("Main");
		Host.Frame(2);
		var gauge = Get<StaminaGauge>("StaminaGauge").GetComponentInChildren<Text>();
		Assert.Equal("5", gauge.text);

		StaminaManager.instance.AddStamina(-1);
		Host.Frame(60);
		Assert.Equal("4", gauge.text);
		// The parse uses the current culture. The bounds of 9 to 10 minutes leave room for the
		// time that passed since the spend.
		var due = DateTime.Parse(PlayerPrefs.GetString("RecoverTimeKey")) - DateTime.Now;
		Assert.InRange(due.TotalMinutes, 9, 10);

		RecoverTimeWas(1);
		Restart();
		Boot();
		// The saved count of 4 is loaded at boot, and the overdue point is added on the first
		// frame rather than during Boot.
		Assert.Equal(4, StaminaManager.instance.staminaCount);
		Host.Frame();
		Assert.Equal(5, StaminaManager.instance.staminaCount);
	}

	[Fact]
	public void ALaterSpendKeepsTheTimerAndOverduePointsReturnOneAFrameUpToTheMax()
	{
		Boot();
		// The first spend from full starts the timer, and the second spend must leave the stored
		// text unchanged.
		StaminaManager.instance.AddStamina(-1);
		var timer = PlayerPrefs.GetString("RecoverTimeKey");
		StaminaManager.instance.AddStamina(-2);
		Assert.Equal(timer, PlayerPrefs.GetString("RecoverTimeKey"));

		// 25 minutes overdue covers at least two ten-minute points. One is back after the first
		// frame, and five more frames bring the count to the cap of 5 without passing it.
		RecoverTimeWas(25);
		Restart();
		Boot();
		Host.Frame();
		Assert.Equal(3, StaminaManager.instance.staminaCount);
		Host.Frame(5);
		Assert.Equal(5, StaminaManager.instance.staminaCount);
	}

	[Fact]
	public void TheTimerKeepsItsTimeAfterTheDeviceLanguageChanged()
	{
		Boot();
		// The default calendar of th-TH is Buddhist, so a culture-formatted year would differ from
		// the Gregorian one. The 9 to 10 minute check after the restart shows the due time was
		// kept.
		InCulture("th-TH", () => StaminaManager.instance.AddStamina(-1));
		Host.Frame();
		Restart();
		Boot();
		Host.Frame();
		Assert.Equal(4, StaminaManager.instance.staminaCount);
		Assert.InRange((StaminaManager.instance.recoverTime - DateTime.Now).TotalMinutes, 9, 10);
	}
}
