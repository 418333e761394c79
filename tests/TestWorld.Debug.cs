using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scene's debug objects: its DebugManager (a copy once one is kept), the debug-mode question (CheckDebugButtom), the debug button tagged
/// "Debug" with its MiddlePanelMaker and DebugPanel prefab (19 texts), the skill manager
/// (it looks up "NekoFactory") and the debug contents (Ticket).
/// </summary>
public abstract partial class TestWorld
{
	protected static void BuildDebugScene()
	{
		new GameObject("DebugManager", typeof(DebugManager));
		new GameObject("CheckDebugButtom", typeof(CheckDebugButtom));
		new GameObject("NekoFactory");
		new GameObject("SkillManager", typeof(SkillManager));
		var panel = Host.Prefab(() =>
		{
			var p = new GameObject("DebugPanel", typeof(RectTransform), typeof(DebugPanel), typeof(DebugButtomContents));
			var texts = new GameObject[19];
			for (int i = 0; i < texts.Length; i++)
			{
				texts[i] = new GameObject("Text" + i, typeof(RectTransform), typeof(Text));
				texts[i].transform.SetParent(p.transform, false);
			}
			Host.Set(p.GetComponent<DebugPanel>(), "obj", texts);
			return p;
		});
		var button = new GameObject("DebugButtom", typeof(RectTransform), typeof(Button), typeof(MiddlePanelMaker), typeof(DebugButtom));
		button.tag = "Debug";
		Host.Set(button.GetComponent<DebugButtom>(), "MiddlePanelMaker", button.GetComponent<MiddlePanelMaker>());
		Host.Set(button.GetComponent<DebugButtom>(), "DebugPanel", panel);
	}
}
