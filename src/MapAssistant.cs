/*
 * Keeps arrays of per-entry positions for the map, and on request deactivates every active scene
 * object tagged "DeleteObstacle".
 */
using UnityEngine;

public class MapAssistant : MonoBehaviour {

	[SerializeField]
	public MapAssistantValue[] num;
	
	public void DeleteObstacleInMap() {

		// FindGameObjectsWithTag returns only active objects, so a repeated call finds nothing
		// already hidden.
		GameObject[] deleteObstacle = GameObject.FindGameObjectsWithTag("DeleteObstacle");

		foreach(GameObject s in deleteObstacle) {
			s.SetActive(false);	
		}
	}
}

[System.Serializable]
public class MapAssistantValue{
	[SerializeField]
	public Vector3[] nekodamariPos;
	[SerializeField]
	public Vector3[] collisionNum;
}
