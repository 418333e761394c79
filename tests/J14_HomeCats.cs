/*
 * Tests the cats that wander on the home screen. Spawn writes owned counts straight to save data,
 * starts Main and returns MainNekoFactory's friend list. The first test shows that one copy of the
 * player's cat is held back and that the spawns stop at a limit, three here. The other tests check
 * the speech bubble after a tap and that a cat past the top edge comes back down.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Id = NekoData.NekoId;

public class J14_HomeCats : TestWorld
{
	/// <summary>Owns these copies (the player's cat is ID_NEKO_001), starts Main, returns the spawned cats.</summary>
	static GameObject[] Spawn(int player, int second, int third)
	{
		Boot();
		CollectNeko(Id.ID_NEKO_001, player);
		CollectNeko(Id.ID_NEKO_002, second);
		CollectNeko(Id.ID_NEKO_003, third);
		StartMain();
		return Get<MainNekoFactory>("MainNekoFactory").FriendNekoList.ToArray();
	}

	/// <summary>
	/// The key is "CollectNekoNum:" followed by the enum name.
	/// </summary>
	static void CollectNeko(Id id, int n) { SaveData.instance.SaveInt("CollectNekoNum:" + id, n, false); }

	/// <summary>
	/// Distinct reduces the spawned cats to the set of kinds, so three copies of one kind give a
	/// single id.
	/// </summary>
	static Id[] Ids(GameObject[] cats) { return cats.Select(c => c.GetComponent<NekoData>().nekoId).Distinct().ToArray(); }

	[Fact]
	public void OnlyOwnedCatsOtherThanThePlayersOwnCopySpawnUpToTheLimit()
	{
		// Five owned copies of ID_NEKO_002 give three active cats, all of that kind. With two
		// copies of the player's cat and nothing else, one copy spawns.
		var cats = Spawn(1, 5, 0);
		Assert.Equal(3, cats.Length);
		Assert.Equal(new[] { Id.ID_NEKO_002 }, Ids(cats));
		Assert.All(cats, c => Assert.True(c.activeSelf));

		Restart();
		cats = Spawn(2, 0, 0);
		Assert.Single(cats);
		Assert.Equal(new[] { Id.ID_NEKO_001 }, Ids(cats));
	}

	[Fact]
	public void ATapOnThePlayersCatShowsTheBubbleOnlyWhileNoPanelIsOpen()
	{
		StartMain();
		var bubble = GameObject.Find("MainPlayerNeko").transform.Find("NekoAnimator/Hukidashi").gameObject;
		// Main opens with a panel under MiddlePanelMaker, so this tap shows no bubble. Once the
		// state is set to main and that panel is destroyed, the next tap shows it, and 95 frames
		// later it is hidden again.
		Tap();
		Assert.False(bubble.activeSelf);

		GameManager.instance.gameScene = GameManager.GameScene.GAMESTATE_MAIN;
		Object.Destroy(GameObject.Find("MiddlePanelMaker").transform.GetChild(0).gameObject);
		Host.Frame();
		Tap();
		Assert.True(bubble.activeSelf);
		Host.Frame(95);
		Assert.False(bubble.activeSelf);
	}

	[Fact]
	public void ACatPastTheTopEdgeTurnsBackDown()
	{
		var cat = Spawn(1, 1, 0)[0];
		var motion = cat.GetComponent<MainNekoMotion>();
		Host.Frame();
		// FirstAngle is cleared so that the straight-up direction set here is used. Starting from
		// y 8.5, the cat must be back between -8 and 7 after 60 frames.
		motion.FirstAngle = false;
		motion.direction = new Vector2(0, 1);
		cat.transform.position = new Vector3(0, 8.5f);
		Host.Frame(60);
		Assert.InRange(cat.transform.position.y, -8f, 7f);
	}

	/// <summary>A press at the screen's centre, where the main camera and the player's cat are.</summary>
	static void Tap()
	{
		Host.SetMouse(true, new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
		Host.Frame();
		// The release is a separate call after the frame, so the press lasts exactly one frame.
		Host.SetMouse(false, Vector3.zero);
	}
}
