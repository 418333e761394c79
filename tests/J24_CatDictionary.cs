using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J24_CatDictionary : TestWorld
{
	[Fact]
	public void ChoosingAnOwnedCatMakesItTheMainCatAndSavesIt()
	{
		var main = StartMain();
		Host.Set(main, "nekoDictionaryPanel", CatDictionaryPanel());
		CollectNekoNumManager.instance.AddNum(NekoData.NekoId.ID_NEKO_002);
		main.CreateDictionaryPanel();
		Host.Frame();
		var dictionary = Open<NekoDictionary>("MiddlePanelMaker");
		var buttons = dictionary.GetComponentsInChildren<NekoButton>();
		var change = dictionary.transform.Find("ChangeButton").GetComponent<Button>();
		Assert.Equal(3, buttons.Length);
		Assert.False(buttons[0].GetComponent<Button>().interactable);
		buttons[2].PushButton();
		Assert.False(change.interactable);
		buttons[1].PushButton();
		Assert.True(change.interactable);
		Assert.Equal("Cat 2", dictionary.transform.Find("NekoDictionaryDatail/nekoName").GetComponent<Text>().text);

		dictionary.PushchangeButton();
		Host.Frame();
		Assert.Null(Open<NekoDictionary>("MiddlePanelMaker"));
		Assert.Equal(NekoData.NekoId.ID_NEKO_002, PlayerDataManager.instance.neko);
		Assert.Equal(NekoData.NekoId.ID_NEKO_002, Get<NekoData>("MainPlayerNeko").nekoId);
		Assert.Equal((int)NekoData.NekoId.ID_NEKO_002, SaveData.instance.LoadInt("MainNekoKey"));
	}
}
