/*
 * Plays runs in the Game scene. The first test steers with the vertical axis, catches two strays
 * and loses one caught cat to an obstacle. It then waits for the end animation and checks the
 * totals shown in Result and the saved catch counts. The second test checks that the camera zoom
 * with two caught cats settles and that DestroyArea's width follows it. The third checks that a
 * fleeing stray inside its trigger turns away from the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class J17_Run : TestWorld
{
	[Fact]
	public void ARunCatchesLosesACatToAnObstacleAndEndsInResult()
	{
		var run = StartRun(3f);
		CrossPlatformInputManager.SetAxis("Vertical", 1f);
		Host.Frame(30);
		CrossPlatformInputManager.SetAxis("Vertical", 0f);
		Assert.True(GameObject.Find("PlayerNeko").transform.position.y > 0f, "steered up");

		// The array keeps the first stray so that it can be compared after the hit. The second
		// slot is filled at the second catch.
		var strays = new[] { Stray(), null };
		Touch(strays[0]);
		Host.Frame();
		Touch(strays[1] = Stray());
		Host.Frame();
		Assert.Equal(2, run.captured);
		Assert.Equal(2, run.fishCount);
		// Two catches put the gauge at 0.1, compared to three decimal places.
		Assert.Equal(0.1f, FiverBarManager.instance.fiverGauge, 3);

		Touch(GameObject.Find("TreeUp"));
		Host.Frame(2);
		// After one hit two entries remain, with the first stray at index 1, so the later catch is
		// the one that was lost.
		Assert.Equal(1, run.hitCount);
		Assert.Equal(2, run.NekoList.Count);
		Assert.Same(strays[0], run.NekoList[1]);
		var caught = strays[0].GetComponent<NekoData>().nekoId;

		FramesUntil(() => run.MODE == InGameManager.INGAMEMODE.END);
		Assert.True(GameObject.Find("Canvas/EndAnimation") != null);
		GameObject.Find("Canvas/EndAnimation").GetComponent<IngameEndAnimation>().EndAnimation();
		FramesUntil(() => SceneManager.GetActiveScene().name == "Result");
		Assert.True(run == null, "Game scene gone");
		// Result gets 1 cat and 2 fish. The first stray's collection count and ID_NEKO_001's
		// Natuki value are each saved as 1.
		Assert.Equal(1, InGameManager.instance.lastCatNum);
		Assert.Equal(2, InGameManager.instance.lastFishNum);
		Assert.Equal(1, CollectNekoNumManager.instance.LoadNekoNum(caught));
		Assert.Equal(1, CollectNekoNumManager.instance.LoadNekoNatuki(NekoData.NekoId.ID_NEKO_001));
	}

	[Fact]
	public void WithTwoCaughtCatsTheViewAndItsAreaWidenToASteadySize()
	{
		StartRun();
		var area = new GameObject("DestroyArea", typeof(BoxCollider2D), typeof(DestroyArea));
		area.GetComponent<DestroyArea>().Player = GameObject.Find("PlayerNeko");
		Touch(Stray());
		Host.Frame();
		Touch(Stray());
		Host.Frame(60);
		var camera = Camera.main;
		// The size is read, one more frame runs, and the size must match, which shows the zoom has
		// settled. The width is expected to be 15 times the size, for example about 81.2 at a size
		// of 5.41.
		float size = camera.orthographicSize;
		Host.Frame();
		Assert.Equal(size, camera.orthographicSize);
		Assert.InRange(size, 5.4f, 5.42f);
		Assert.Equal(3f * 5f * size, area.GetComponent<BoxCollider2D>().size.x, 3);
	}

	[Fact]
	public void AStrayGettingAwayTurnsFromThePlayer()
	{
		StartRun();
		var player = GameObject.Find("PlayerNeko").transform;
		var cat = Stray().GetComponent<NekoMotion>();
		cat.GetComponent<NekoData>().nekoState = NekoData.NekoState.NEKOSTATE_GETAWAY;
		cat.transform.position = player.position + new Vector3(20f, 20f);
		cat.direction = new Vector2(-1f, -1f).normalized;
		cat.PlungingGetawayfrag = true;   // the player is inside its NekoPlungingGetaway trigger
		Host.Frame(90);
		Vector2 away = cat.transform.position - player.position;
		// A dot product above 0.9 means the heading is within about 26 degrees of the line
		// pointing away from the player.
		Assert.True(Vector2.Dot(cat.direction, away.normalized) > 0.9f, "heading away from the player");
	}
}
