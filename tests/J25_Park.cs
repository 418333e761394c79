/*
 * Moves through the park's areas by arrow buttons and by dragging in the overview, then checks the
 * overview cats, the camera zoom-out and the switch to the gacha scene. A second test checks that
 * a rare cat visits. Arrow reports whether a named button exists under UICanvas. Drag presses at
 * two x positions on successive frames, then releases.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J25_Park : TestWorld
{
	static bool Arrow(string name) { return GameObject.Find("UICanvas/" + name) != null; }

	static void Drag(float fromX, float toX)
	{
		foreach (var p in new[] { new Vector3(fromX, 640), new Vector3(toX, 640) }) { Host.SetMouse(true, p); Host.Frame(); }
		Host.SetMouse(false, new Vector3(toX, 640));
		Host.Frame();
	}

	[Fact]
	public void ArrowsAndADragInTheOverviewMoveBetweenTheAreasAndTheCameraZooms()
	{
		var park = StartPark();
		var area = GameObject.Find("BGCanvas/Park").transform;
		park.PushArrow(2);
		Host.Frame(45);
		// PushArrow(2) eases the park over 45 frames until its position is minus area 1's offset,
		// showing signboard Area2.
		Assert.Equal(-ParkAreas[1], area.localPosition);
		Assert.Equal("Area2", GameObject.Find("UICanvas/Signboard").GetComponent<Image>().sprite.name);
		Assert.True(Arrow("UnderButton") && Arrow("RightButton") && !Arrow("UpButton") && !Arrow("LeftButton"));
		park.PushArrow(1);
		Host.Frame(45);
		// PushArrow(1) leaves the park where it was.
		Assert.Equal(-ParkAreas[1], area.localPosition);

		// The overview brings the park cats; after a tap, a drag to the left moves to the right-hand area.
		SaveData.instance.SaveInt("ParkNeko0", (int)NekoData.NekoId.ID_NEKO_002);
		park.DeleteUICanvas();
		Host.Frame(61);
		// One saved park cat gives one cat in the overview pool.
		Assert.Equal(1, GameObject.Find("BGCanvas/Park/Pool").transform.childCount);
		// The first call is a tap at one point; the second drags 200 to the left.
		Drag(360, 360);
		Drag(500, 300);
		Host.Frame(45);
		// The drag lands at area 2's x offset with area 1's y offset kept, which shows signboard
		// Area4.
		Assert.Equal(new Vector3(-ParkAreas[2].x, -ParkAreas[1].y), area.localPosition);
		park.DeleteUICanvas();
		// Once the UI is back, only the down and left arrows exist.
		Assert.True(Arrow("UnderButton") && Arrow("LeftButton") && !Arrow("UpButton") && !Arrow("RightButton"));
		Assert.Equal("Area4", GameObject.Find("UICanvas/Signboard").GetComponent<Image>().sprite.name);

		var zoom = Object.FindObjectOfType<ZoomCameraInPark>();
		Assert.True(zoom.ZoomOut());
		zoom.StartEasing();
		Host.Frame(15);
		// Fifteen frames into the easing, the size lies between 7.5 and 10.
		Assert.InRange(zoom.size, 7.5f, 10f);
		Host.Frame(20);
		Assert.Equal(10f, Camera.main.orthographicSize);
		// At 10 the camera is fully out, so ZoomOut now returns false.
		Assert.False(zoom.ZoomOut());

		park.ChageBilling();
		Host.Frame();
		Assert.Equal("PlaythingCapsule", ActiveScene);
	}

	[Fact]
	public void ARareCatWhoseConditionsAreMetBeforeTheLastOneVisitsTheOverviewOnce()
	{
		var park = StartPark();
		var cat = NekoDataManager.instance.NekoDataObj[2];
		// The private fields of cat index 2 are rewritten to make it rare with two start
		// conditions.
		Host.Set(cat.GetComponent<NekoData>(), "_nekoRarity", NekoData.NekoRarity.NEKO_RERA);
		Host.Set(cat.GetComponent<NekoApprearance>(), "_NekoApprearanceEmergenceStart", new[] {
			NekoApprearance.NekoApprearanceEmergenceStart.FIRST_GET, NekoApprearance.NekoApprearanceEmergenceStart.PARK_TOY_POINT });
		park.DeleteUICanvas();
		Host.Frame(61);
		// After the overview opens, exactly one cat is in the pool.
		Assert.Equal(1, GameObject.Find("BGCanvas/Park/Pool").transform.childCount);
	}
}
