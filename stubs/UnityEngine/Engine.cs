// Stand-in for the Unity engine's services, which are not on these machines: saved settings,
// level loading, animation, physics, rendering and sound, with only the members the game's scripts
// call. State is kept; nothing is drawn, played or simulated, and sounds and loads are logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine ("Warning: " + message);
		}
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.ContainsKey (key) ? values [key] : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}

		public static void Save ()
		{
		}
	}

	public static class Application
	{
		/// <summary>
		/// The scene last asked for; the host loads it.
		/// </summary>
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Debug.Log ("Load level " + name);
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("Open URL " + url);
		}
	}

	public enum WrapMode
	{
		Default,
		Once,
		Loop,
		ClampForever
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
	}

	/// <summary>
	/// The last clip asked for is the one playing.
	/// </summary>
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string clipName] {
			get {
				if (!states.ContainsKey (clipName))
					states [clipName] = new AnimationState ();
				return states [clipName];
			}
		}

		public bool Play (string clipName)
		{
			playing = clipName;
			return true;
		}

		public void CrossFade (string clipName)
		{
			playing = clipName;
		}

		public bool IsPlaying (string clipName)
		{
			return playing == clipName;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 impulse;
	}

	/// <summary>
	/// There is no physics world, so a force moves nothing.
	/// </summary>
	public class Rigidbody : Component
	{
		public void AddForce (Vector3 force)
		{
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// There is no physics world, so a ray hits nothing.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			return false;
		}
	}

	public class Texture : Object
	{
	}

	public class RenderTexture : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		Dictionary<string, object> properties = new Dictionary<string, object> ();

		public void SetFloat (string property, float value)
		{
			properties [property] = value;
		}

		public float GetFloat (string property)
		{
			return properties.ContainsKey (property) ? (float)properties [property] : 0;
		}

		public void SetTexture (string property, Texture value)
		{
			properties [property] = value;
		}

		public Texture GetTexture (string property)
		{
			return properties.ContainsKey (property) ? (Texture)properties [property] : null;
		}
	}

	public static class Graphics
	{
		/// <summary>
		/// Nothing is drawn here.
		/// </summary>
		public static void Blit (RenderTexture source, RenderTexture destination, Material material)
		{
		}
	}

	public class SkinnedMeshRenderer : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("Sound " + clip.name);
		}
	}

	public class Animator : Behaviour
	{
	}

	public struct AnimatorStateInfo
	{
	}

	public class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}

		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu (string itemName)
		{
		}
	}
}
