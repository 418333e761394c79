/*
 * Places a toy through the park's toy dictionary, checks the saved slot and the in-use count, and
 * reloads the park to see the toy restored and then put away. A second test checks which toy
 * buttons stay locked under the rarity filter.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J23_ToyDictionary : TestWorld
{
	/// <summary>
	/// A press at the screen centre and a release a frame later tap slot Toy1. The dictionary then
	/// opens on MiddlePanelMaker.
	/// </summary>
	static ToyDictionary TapToy1()
	{
		Host.SetMouse(true, new Vector3(360, 640));
		Host.Frame();
		Host.SetMouse(false, new Vector3(360, 640));
		Host.Frame();
		return Open<ToyDictionary>("MiddlePanelMaker");
	}

	[Fact]
	public void AToyIsPlacedInASlotPutAwayAndRestoredOnTheNextParkLoad()
	{
		StartPark();
		// Owning two copies means the list shows "1" left once one copy is in use.
		CollectToyNum.instance.AddNum(ToyData.ToyID.TOY_002, 2);
		var dictionary = TapToy1();
		var buttons = dictionary.GetComponentsInChildren<ToyButton>();
		Assert.Equal(4, buttons.Length);
		// The button at index 2 shows the count of 2 added above.
		Assert.Equal("2", buttons[2].transform.Find("collectNum").GetComponent<Text>().text);
		buttons[2].PushButton();
		Assert.True(dictionary.transform.Find("ChangeButton").GetComponent<Button>().interactable);
		dictionary.PushchangeButton();
		// A hundred frames let the panel close before the save is read.
		Host.Frame(100);
		Assert.Null(Open<ToyDictionary>("MiddlePanelMaker"));
		// The slot key stores the ToyID as an int (2 for TOY_002), and the in-use count rises to
		// 1.
		Assert.Equal(2, SaveData.instance.LoadInt("ParkToysToy1"));
		Assert.Equal(1, CollectToyNum.instance.LoadUseToyNum(ToyData.ToyID.TOY_002));

		Restart();
		StartPark();
		var slot = GameObject.Find("BGCanvas/Park/Toy1");
		Assert.Equal(ToyData.ToyID.TOY_002, slot.GetComponent<ToyData>().toyID);
		// The restored slot's image is sized 40 by 40.
		Assert.Equal(new Vector2(40, 40), slot.transform.Find("Image").GetComponent<RectTransform>().sizeDelta);

		dictionary = TapToy1();
		Host.Frame();
		Assert.Equal("1", dictionary.GetComponentsInChildren<ToyButton>()[2].transform.Find("collectNum").GetComponent<Text>().text);
		// The star filter lists the two-star toys only.
		dictionary.GetComponentInChildren<ToyDictionaryButton>().PushPageChange((int)NPlaything.RARITY.RARITY_TWO);
		Host.Frame();
		Assert.Single(dictionary.GetComponentsInChildren<ToyButton>());
		dictionary.PutAwayButton();
		Host.Frame();
		// Putting the toy away zeroes both the slot key and the in-use count.
		Assert.Equal(0, SaveData.instance.LoadInt("ParkToysToy1"));
		Assert.Equal(0, CollectToyNum.instance.LoadUseToyNum(ToyData.ToyID.TOY_002));
		Assert.Equal(ToyData.ToyID.TOY_NONE, slot.GetComponent<ToyData>().toyID);
		// The emptied slot goes back to TOY_NONE with the NoToy sprite.
		Assert.Equal("NoToy", slot.GetComponent<ToyData>().toyimage.sprite.name);
	}

	[Fact]
	public void WithThePlacedToyFilteredOutOnlyTheLastPressedToyStaysLocked()
	{
		Boot();
		// The key is saved before StartPark, so the park loads with toy 2 already in slot Toy1.
		SaveData.instance.SaveInt("ParkToysToy1", 2);
		StartPark();
		var dictionary = TapToy1();
		dictionary.GetComponentInChildren<ToyDictionaryButton>().PushPageChange((int)NPlaything.RARITY.RARITY_ONE);
		Host.Frame();
		var buttons = dictionary.GetComponentsInChildren<ToyButton>();
		buttons[0].PushButton();
		buttons[1].PushButton();
		// After two presses, the button pressed first is interactable again and only the later one
		// stays locked.
		Assert.True(buttons[0].GetComponent<Button>().interactable);
		Assert.False(buttons[1].GetComponent<Button>().interactable);
	}
}
