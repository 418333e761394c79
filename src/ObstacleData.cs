/*
 * Holds one obstacle's name, id, bundle name and sprite, all read-only through properties. Copy
 * takes the four values from another instance. Both Copy and GetObstacleImage push the stored
 * sprite onto the cached Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObstacleData : MonoBehaviour
{
	[SerializeField]
	string _obstacleName;

	[SerializeField]
	NObstacle.OBSTACLE_ID _obstacleID;

	[SerializeField]
	string _bundleName;

	[SerializeField]
	Sprite _spriteImage;

	Image _image;



	// ゲッター /////////////////////////////////////////////////////////

	public string obstacleName { get { return _obstacleName; } }
	public NObstacle.OBSTACLE_ID obstacleID { get { return _obstacleID; } }
	public string bundleName { get { return _bundleName; } }
	public Sprite spriteImage { get { return _spriteImage; } }
	public Image image { get { return _image; } }

	/// <summary>
	/// Overwrites all four serialized values. It needs _image to be assigned beforehand, since it
	/// writes the sprite into it.
	/// </summary>
	public void Copy(ObstacleData data)
	{
		_obstacleName = data.obstacleName;
		_obstacleID = data.obstacleID;
		_bundleName = data.bundleName;
		_spriteImage = data.spriteImage;

		_image.sprite = _spriteImage;
	}

	// 障害物の画像を返す
	public Image GetObstacleImage()
	{
		_image.sprite = _spriteImage;

		return _image;
	}
}
