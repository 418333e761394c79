/*
 * Walks the debug-mode choice: No leaves the First scene without a debug button, and Yes turns
 * DebugMode on with a single DebugManager. The debug panel then shows the skill figures and grants
 * tickets. Every scene load rebuilds the debug scene through the scene builder.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J27_DebugMode : TestWorld
{
	[Fact]
	public void DebugModeKeepsTheDebugButtonWhosePanelShowsSkillsAndGivesTickets()
	{
		BootForPlay();
		Host.Load(BuildDebugScene);
		Host.SceneBuilder = name => BuildDebugScene();

		Get<CheckDebugButtom>("CheckDebugButtom").No();
		Host.Frame(2);
		Assert.Equal("First", ActiveScene);
		Assert.True(GameObject.Find("DebugButtom") == null);

		Get<CheckDebugButtom>("CheckDebugButtom").Yes();
		Host.Frame(2);
		Assert.True(DebugManager.instance.DebugMode);
		// Only one DebugManager exists after the reload.
		Assert.Single(Object.FindObjectsOfType<DebugManager>());

		// The leader's own skill value is taken out of the figures: time add 10 (leader) + 5 shows 5.
		var leader = NekoDataManager.instance.GetNekoSkill(PlayerDataManager.instance.neko);
		// Host.Set returns its target, so the two field writes chain.
		Host.Set(Host.Set(leader, "leaderSkill", NEKOSKILL.NEKO_MAIN_SKILL.SKILL_TIME_ADD), "mainSkillValue", 10f);
		var other = NekoDataManager.instance.GetNekoSkill(NekoData.NekoId.ID_NEKO_002);
		Host.Set(Host.Set(other, "leaderSkill", NEKOSKILL.NEKO_MAIN_SKILL.SKILL_TIME_ADD), "mainSkillValue", 5f);
		SkillManager.instance.SetLeaderSkill(leader);
		SkillManager.instance.SetLeaderSkill(other);
		Get<DebugButtom>("DebugButtom").MainDebugButtom();
		Host.Frame();
		var panel = GameObject.Find("DebugButtom").transform.GetChild(0);
		Assert.Equal("リーダー猫  スピード:3スタミナ:3カリスマ:3", panel.GetChild(0).GetComponent<Text>().text);
		// The leader's 10 is taken out of the summed 15, so the ninth text shows 5.
		Assert.Equal("追加時間増加5", panel.GetChild(8).GetComponent<Text>().text);
		Assert.Equal("スピードアップ1", panel.GetChild(3).GetComponent<Text>().text);

		int before = PurchasableCurrencyManager.instance.currencyCount;
		panel.GetComponent<DebugButtomContents>().Ticket();
		// Ticket adds 1000 to whatever count was there.
		Assert.Equal(before + 1000, PurchasableCurrencyManager.instance.currencyCount);
	}
}
