// Stands in for Standard Assets' CrossPlatformInputManager: only GetAxisRaw and GetButton, which
// NekoMotion.cs calls. There is no device: they read what the host sets with SetAxis and SetButton
// (an axis never set reads 0, a button never set reads not held).
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		private static readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();

		public static float GetAxisRaw(string name)
		{
			float value;
			return axes.TryGetValue(name, out value) ? value : 0f;
		}

		public static bool GetButton(string name)
		{
			bool value;
			return buttons.TryGetValue(name, out value) && value;
		}

		/// <summary>
		/// Host input: the value GetAxisRaw(name) reads from now on.
		/// </summary>
		public static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}

		/// <summary>
		/// Host input: whether GetButton(name) reads the button as held from now on.
		/// </summary>
		public static void SetButton(string name, bool value)
		{
			buttons[name] = value;
		}
	}
}
