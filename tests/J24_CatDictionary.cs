/*
 * Opens the cat dictionary from Main and from the park selection. It checks which presses enable
 * the change button, what the detail panel shows, and where a choice is saved. OpenWithCat2
 * injects the panel prefab before CreateDictionaryPanel reads it, and adds cat 2 so there is one
 * owned cat to choose.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J24_CatDictionary : TestWorld
{
	/// <summary>Main's cat dictionary, opened with cat 2 befriended.</summary>
	static NekoDictionary OpenWithCat2()
	{
		var main = StartMain();
		// Host.Set writes the named field, so CreateDictionaryPanel instantiates the test's panel.
		Host.Set(main, "nekoDictionaryPanel", CatDictionaryPanel());
		CollectNekoNumManager.instance.AddNum(NekoData.NekoId.ID_NEKO_002);
		main.CreateDictionaryPanel();
		Host.Frame();
		return Open<NekoDictionary>("MiddlePanelMaker");
	}

	[Fact]
	public void ChoosingAnOwnedCatMakesItTheMainCatAndSavesIt()
	{
		var dictionary = OpenWithCat2();
		var buttons = dictionary.GetComponentsInChildren<NekoButton>();
		var change = dictionary.transform.Find("ChangeButton").GetComponent<Button>();
		Assert.Equal(3, buttons.Length);
		// The first button is not interactable.
		Assert.False(buttons[0].GetComponent<Button>().interactable);
		buttons[2].PushButton();
		// Pressing the third cat leaves the change button disabled; pressing the second cat, which
		// is owned, enables it.
		Assert.False(change.interactable);
		buttons[1].PushButton();
		Assert.True(change.interactable);
		Assert.Equal("Cat 2", dictionary.transform.Find("NekoDictionaryDatail/nekoName").GetComponent<Text>().text);

		dictionary.PushchangeButton();
		Host.Frame();
		Assert.Null(Open<NekoDictionary>("MiddlePanelMaker"));
		// A change is saved in three places: the player data, the MainPlayerNeko object and the
		// MainNekoKey int.
		Assert.Equal(NekoData.NekoId.ID_NEKO_002, PlayerDataManager.instance.neko);
		Assert.Equal(NekoData.NekoId.ID_NEKO_002, Get<NekoData>("MainPlayerNeko").nekoId);
		Assert.Equal((int)NekoData.NekoId.ID_NEKO_002, SaveData.instance.LoadInt("MainNekoKey"));
	}

	[Fact]
	public void ANeverBefriendedCatShownAfterAFriendKeepsNoneOfItsStatsOrSubSkill()
	{
		var dictionary = OpenWithCat2();
		var buttons = dictionary.GetComponentsInChildren<NekoButton>();
		buttons[1].PushButton();
		// Pressing an owned cat first fills the detail texts. The next press, on a
		// never-befriended cat, must blank every one of them.
		buttons[2].PushButton();
		Assert.All(new[] { "speed2", "stamina2", "charisma2", "SubSkill", "SubSkillDescription" },
			t => Assert.Equal("", dictionary.transform.Find("NekoDictionaryDatail/" + t).GetComponent<Text>().text));
	}

	[Fact]
	public void InTheParkOwnedCatsToggleUpToTheLimitAndTheChangeButtonSavesThemAsParkCats()
	{
		var park = StartPark();
		CollectNekoNumManager.instance.AddNum(NekoData.NekoId.ID_NEKO_002);
		CollectNekoNumManager.instance.AddNum(NekoData.NekoId.ID_NEKO_003);
		park.CreateSelectNekoPanel();
		Host.Frame();
		var dictionary = Open<NekoDictionary>();
		var buttons = dictionary.GetComponentsInChildren<NekoButton>();
		var change = dictionary.transform.Find("ChangeButton").GetComponent<Button>();
		// With nothing picked, the change button is off.
		Assert.False(change.interactable);
		// Three picks fill the list (limit 3); a press on a listed cat, even with the list full, takes it out.
		foreach (var i in new[] { 2, 0, 1, 0 }) buttons[i].PushButton();
		Assert.True(change.interactable);

		dictionary.PushchangeButton();
		Host.Frame(15);
		Assert.Null(Open<NekoDictionary>());
		// Picked cats fill ParkNeko0 and ParkNeko1 in order. Slots 2 and 9, which were not picked,
		// hold 110.
		Assert.Equal(new[] { (int)NekoData.NekoId.ID_NEKO_003, (int)NekoData.NekoId.ID_NEKO_002, 110, 110 }, new[] { 0, 1, 2, 9 }.Select(i => SaveData.instance.LoadInt("ParkNeko" + i)));
		park.DeleteUICanvas();
		// DeleteUICanvas switches to the overview; after 61 frames the pool holds the saved cats
		// in the same order.
		Host.Frame(61);
		Assert.Equal(new[] { NekoData.NekoId.ID_NEKO_003, NekoData.NekoId.ID_NEKO_002 },
			GameObject.Find("BGCanvas/Park/Pool").GetComponentsInChildren<NekoData>().Select(d => d.nekoId).ToArray());
	}
}
