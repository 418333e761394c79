/*
 * Holds inspector-set appearance settings for a cat and exposes them through read-only properties:
 * a list of condition kinds, plus a toy point value, a probability, a weekday, a login time slot
 * and a required toy id.
 */
using UnityEngine;

public class NekoApprearance : MonoBehaviour
{
	[SerializeField]
	NekoApprearanceEmergenceStart[] _NekoApprearanceEmergenceStart;

	[SerializeField]
	int _toyPoint;

	[SerializeField]
	float _emergenceProbability;

	[SerializeField]
	System.DayOfWeek _day;

	[SerializeField]
	ApplicationData.LOGINTIME _time;//時間帯

	[SerializeField]
	ToyData.ToyID _needToyId;

	public NekoApprearanceEmergenceStart[] nekoApprearanceEmergenceStart { get { return _NekoApprearanceEmergenceStart; } }
	public int toyPoint { get { return _toyPoint; } }
	public float emergenceProbability { get { return _emergenceProbability; } }
	public System.DayOfWeek day { get { return _day; } }
	public ApplicationData.LOGINTIME time { get { return _time; } }
	public ToyData.ToyID needToyId { get { return _needToyId; } }

	/// <summary>
	/// Each member names one kind of appearance condition; the serialized array picks which kinds
	/// are listed for this cat.
	/// </summary>
	public enum NekoApprearanceEmergenceStart
	{
		REAL_TIME,
		DAY,
		PARK_TOY_POINT,
		PROBABILITY,
		FIRST_GET,
		NEED_TOY,
		ALL
	}
}
