using UnityEngine;

/// <summary>
/// Result screen camera. Once the first cat of the parade has reached its slot (isSetUp), it
/// moves toward "EndPos" so the later cats come into view.
/// </summary>
public class ResultCamera : MonoBehaviour
{
	[HideInInspector]
	public bool isSetUp;

	[SerializeField]
	float speed = 5f;			//1秒あたりの移動量

	GameObject endPos;

	void Start()
	{
		endPos = GameObject.Find("EndPos");
	}

	void Update()
	{
		if (isSetUp == false || endPos == null)
		{
			return;
		}

		// The camera keeps its own z and only follows EndPos on x and y.
		Vector3 target = endPos.transform.position;
		target.z = transform.position.z;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
	}
}
