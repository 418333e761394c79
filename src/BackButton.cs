/*
 * Base type whose PushButton does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

	public virtual void PushButton(){

	}
}
