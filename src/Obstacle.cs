/*
 * Component storing one inspector-set integer on an obstacle object.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
	[SerializeField]
	public int OpeningNekoNum;//開放までに必要な猫の数
}
