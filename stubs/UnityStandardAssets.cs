// Stand-in for the engine's standard assets, with only the members the game's scripts call: the
// joystick's axes, which the host sets, and the base of the image effects.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static float GetAxis (string name)
		{
			return axes.ContainsKey (name) ? axes [name] : 0;
		}

		public static void SetAxis (string name, float value)
		{
			axes [name] = value;
		}
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class ImageEffectBase : MonoBehaviour
	{
		Material effectMaterial;

		/// <summary>
		/// One material, made on first use.
		/// </summary>
		protected Material material {
			get {
				if (effectMaterial == null)
					effectMaterial = new Material ();
				return effectMaterial;
			}
		}
	}
}
