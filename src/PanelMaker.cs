/*
 * Instantiates dialog prefabs as children of this object, reports whether any exist, and sends a
 * back press only to the newest child's BackButton.
 */
using UnityEngine;

public class PanelMaker : MonoBehaviour
{

	public GameObject CreatePanel(GameObject baseObj, Vector2 pos)
	{
		var panel = Instantiate(baseObj, pos, Quaternion.identity);
		panel.transform.SetParent(this.transform, false);

		return panel;
	}

	public bool CheckPanel()
	{
		return this.transform.childCount > 0;
	}

	public void PushBackButton()
	{
		//2つ前の階層にいてもバックボタンが反応して処理されるので（そんなつもりはなかったけど）
		var obj = this.transform.GetChild(this.transform.childCount - 1).gameObject;
		obj.GetComponent<BackButton>().PushButton();
	}
}
