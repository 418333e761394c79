using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Result scene: "ResultManager" with its digit counters, title and NEW badge, the parade
/// ("ResultNekoFactory", "EndPos", "Main Camera" with ResultCamera), skip and next buttons and the
/// ad panel prefab; the run it reads (a destroyed InGameManager); and the renderer's visibility
/// message for the parade cats. Also the missions board (its panel and row prefabs) that Main opens.
/// </summary>
public abstract partial class TestWorld
{
	/// <summary>Digit sprites 0..9 of every counter, so a counter's shown value can be read back.</summary>
	protected static Sprite[] Digits;

	/// <summary>
	/// A started device past the tutorial: GameManager and what Init and Title leave (cat table,
	/// sound, ads, present box, tutorial state); "Result" is built when it loads.
	/// </summary>
	protected static void ResultDevice()
	{
		Boot();
		Host.Load(() =>
		{
			Scenes.Cats(); Scenes.Audio(); Ads();
			new GameObject("PresentStock", typeof(PresentStock));
			new GameObject("TutorialManager", typeof(Rijndael), typeof(TutorialManager));
		});
		Host.SceneBuilder = name => { if (name == "Result") ResultScene(); };
	}

	/// <summary>A run ends with these figures (ResultDevice first): Result loads and starts.</summary>
	protected static ResultManager ToResult(int cats, long score, int fish, int clear = 1, int seconds = 40)
	{
		LastRun(cats, score, fish, clear, seconds);
		GameManager.instance.ChangeScene("Result");
		Host.Frame(2);
		return ResultManager.instance;
	}

	/// <summary>
	/// The run as the Game scene leaves it: an InGameManager (its Awake not run, as it is gone)
	/// whose last-run fields are set, made InGameManager.instance and destroyed with the Game scene.
	/// </summary>
	protected static InGameManager LastRun(int cats, long score, int fish, int clear, int seconds)
	{
		var go = new GameObject("InGameManager");
		go.SetActive(false);
		var run = go.AddComponent<InGameManager>();
		run.lastCatNum = cats; run.lastScoreNum = score; run.lastFishNum = fish;
		run.lastClearNum = clear; run.lastSecondsNum = seconds;
		run.ResultNekoList = Enumerable.Range(0, cats + 1).Select(i => (NekoData.NekoId)(i % 3)).ToList();
		typeof(InGameManager).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, run);
		Object.Destroy(go);
		return run;
	}

	/// <summary>Call inside Host.Load or a SceneBuilder for "Result".</summary>
	protected static ResultManager ResultScene()
	{
		inView.Clear();
		Digits = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
		var canvas = UI("Canvas", null, typeof(RectTransform)).transform;
		var rm = new GameObject("ResultManager").AddComponent<ResultManager>();
		rm.resultCatNumber = Counter(canvas, 3);
		rm.resultScoreNumber = Counter(canvas, 10);
		rm.resultFishNumber = Counter(canvas, 4);
		rm.resultClearNumber = Counter(canvas, 3);
		rm.resultSecondsNumber = Counter(canvas, 3);
		rm.resultBestNekoNum = Counter(canvas, 3);
		var title = UI("ResultTitle", canvas, typeof(Image));
		title.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		title.SetActive(false);
		Host.Set(rm, "resultTitle", title);
		Host.Set(rm, "resultTitleImage", Enumerable.Range(1, 50).Select(i => new Sprite { name = "Title" + i }).ToArray());
		Host.Set(rm, "resultMyNeko", UI("MyNeko", canvas, typeof(Image)).GetComponent<Image>());
		var newScore = UI("NewScore", canvas, typeof(Image));
		newScore.SetActive(false);
		Host.Set(rm, "newScore", newScore);
		Host.Set(rm, "panelMaker", UI("PanelMaker", canvas, typeof(PanelMaker)).GetComponent<PanelMaker>());
		Host.Set(rm, "ResultMovie", Host.Prefab(() =>
		{
			var movie = new GameObject("ResultMovie", typeof(RectTransform), typeof(ResultMovie), typeof(PresentData));
			var gift = movie.GetComponent<PresentData>();
			gift.kind = PresentData.KIND.PRESENT_FISH;
			gift.reason = PresentData.REASON.REASON_MOVIE_PLAY;
			return movie;
		}));
		UI("SkipButton", canvas, typeof(Button), typeof(SkipButton));
		UI("NextButton", canvas, typeof(Button), typeof(NextButton));

		var factory = new GameObject("ResultNekoFactory").AddComponent<ResultNekoFactory>();
		factory.NekoDataObj = Host.Prefab(() => new GameObject("ResultNeko", typeof(SpriteRenderer), typeof(Animator), typeof(ResultNekoMotion)));
		new GameObject("EndPos");
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(ResultCamera));
		camera.tag = "MainCamera";
		camera.GetComponent<Camera>().orthographicSize = 12.8f;   // ten parade slots in view at 720x1280
		camera.transform.position = new Vector3(0, 0, -10);
		return rm;
	}

	static GameObject[] Counter(Transform canvas, int digits)
	{
		return Enumerable.Range(0, digits)
			.Select(i => { var d = UI("Digit", canvas, typeof(Image), typeof(NumberImage)); Host.Set(d.GetComponent<NumberImage>(), "m_sprite", Digits); return d; })
			.ToArray();
	}

	/// <summary>The number a counter shows (its digits' sprites; a digit never drawn reads 0).</summary>
	protected static long Shown(GameObject[] counter)
	{
		long n = 0;
		for (int i = counter.Length - 1; i >= 0; i--)
			n = n * 10 + System.Math.Max(0, System.Array.IndexOf(Digits, counter[i].GetComponent<Image>().sprite));
		return n;
	}

	static readonly HashSet<ResultNekoMotion> inView = new HashSet<ResultNekoMotion>();

	/// <summary>
	/// Runs frames as the renderer does for the parade: a cat that comes into the main camera's
	/// orthographic view gets OnBecameVisible (again after it has left the view).
	/// </summary>
	protected static void ResultFrames(int n)
	{
		var visible = typeof(ResultNekoMotion).GetMethod("OnBecameVisible", BindingFlags.Instance | BindingFlags.NonPublic);
		for (int f = 0; f < n; f++)
		{
			Host.Frame();
			var cam = Camera.main;
			if (cam == null) continue;
			float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
			foreach (var cat in Object.FindObjectsOfType<ResultNekoMotion>())
			{
				var d = cat.transform.position - cam.transform.position;
				if (Mathf.Abs(d.x) > w || Mathf.Abs(d.y) > h) inView.Remove(cat);
				else if (inView.Add(cat)) visible.Invoke(cat, null);
			}
		}
	}

	/// <summary>
	/// The missions board that MainSceneManager opens (its MissonPanel prefab), "MissionPanel": tab buttons' targets (receive-all buttons, paper, scroll bar, limited tab) and
	/// under "Content" the MissionPanelMaker ("MissionList") that makes one row per mission.
	/// </summary>
	protected static GameObject MissionPanel()
	{
		var daily = MissionRow<DailyMissionImage>("DailyRow");
		var weekly = MissionRow<WeeklyMissionImage>("WeeklyRow");
		var limit = MissionRow<LimitMissionImage>("LimitRow");
		var usually = Host.Prefab(() =>
		{
			var r = new GameObject("UsuallyRow", typeof(RectTransform), typeof(UsuallyMissionImage));
			Host.Set(r.GetComponent<UsuallyMissionImage>(), "achievement", UI("Achievement", r.transform, typeof(Text)).GetComponent<Text>());
			return r;
		});
		return Host.Prefab(() =>
		{
			var panel = new GameObject("MissionPanel", typeof(RectTransform));
			var maker = UI("MissionList", UI("Content", panel.transform, typeof(RectTransform)).transform, typeof(RectTransform), typeof(MissionPanelMaker)).GetComponent<MissionPanelMaker>();
			Host.Set(maker, "DailybaseObject", daily);
			Host.Set(maker, "WeeklybaseObject", weekly);
			Host.Set(maker, "LimitbaseObject", limit);
			Host.Set(maker, "UsuallycaseObject", usually);
			foreach (var f in new[] { "allGetButtomDaily", "allGetButtomWeekly", "allGetButtomLimit", "LimitButtom" })
				Host.Set(maker, f, UI(f, panel.transform, typeof(RectTransform), typeof(Button)));
			Host.Set(maker, "allGetButton", UI("AllGetButton", panel.transform, typeof(Button)).GetComponent<Button>());
			Host.Set(maker, "paperbase", UI("Paper", panel.transform, typeof(Image)));
			Host.Set(maker, "paperbasesprite", Enumerable.Range(0, 8).Select(i => new Sprite { name = "Paper" + i }).ToArray());
			Host.Set(maker, "bar", UI("Scrollbar", panel.transform, typeof(Scrollbar)).GetComponent<Scrollbar>());
			return panel;
		});
	}

	/// <summary>A mission row: title, progress, reward icon with its count, claim button (off) and received mark.</summary>
	static GameObject MissionRow<T>(string name) where T : Component
	{
		return Host.Prefab(() =>
		{
			var r = new GameObject(name, typeof(RectTransform), typeof(Image), typeof(T), typeof(PresentData));
			r.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 120);
			var row = r.GetComponent<T>();
			Host.Set(row, "titletext", UI("Title", r.transform, typeof(Text)).GetComponent<Text>());
			Host.Set(row, "achievement", UI("Achievement", r.transform, typeof(Text)).GetComponent<Text>());
			var reward = UI("Reward", r.transform, typeof(Image));
			UI("Text", reward.transform, typeof(Text));
			Host.Set(row, "Reward", reward);
			Host.Set(row, "PresentSprite", new[] { new Sprite { name = "Heart" }, new Sprite { name = "Fish" }, new Sprite { name = "Ticket" } });
			Host.Set(row, "ClearSprite", new[] { new Sprite { name = "Cleared" } });
			var button = UI("GetButton", r.transform, typeof(Button)).GetComponent<Button>();
			button.enabled = false;
			Host.Set(row, "buttom", button);
			var received = UI("Received", r.transform, typeof(Image));
			received.SetActive(false);
			Host.Set(row, "getReward", received);
			return r;
		});
	}
}
