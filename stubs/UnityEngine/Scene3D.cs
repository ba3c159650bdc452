// Stands in for the match scene's engine parts: Rigidbody, colliders, Physics, Animator, Camera, Light,
// renderers, ParticleSystem and AudioSource. No physics is simulated, nothing is drawn and no sound is
// played: they keep the values the scripts set, Physics rays hit nothing.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool useGravity { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }

		/// <summary>
		/// Forces and torques are dropped: velocity stays as last set, where Unity would change it
		/// on the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) { }
		public void AddForce(Vector3 force, ForceMode mode) { }
		public void AddForce(float x, float y, float z, ForceMode mode) { }
		public void AddTorque(Vector3 torque) { }
		public void AddTorque(Vector3 torque, ForceMode mode) { }
		public void AddTorque(float x, float y, float z) { }
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class MeshCollider : Collider { }

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}

	// nothing is simulated: rays hit nothing
	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return false; }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return new RaycastHit[0]; }
	}

	// keeps the parameters and triggers it is given; there are no animation clips to play
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public readonly List<string> triggers = new List<string>();

		public float speed { get; set; } = 1f;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	// projects with a plain perspective camera looking along its forward axis
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = transform.InverseTransformPoint(p);
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
			float aspect = (float)Screen.width / Screen.height;
			float z = v.z == 0f ? 1E-06f : v.z;
			return new Vector3((v.x / (z * h * aspect) + 1f) * 0.5f * Screen.width, (v.y / (z * h) + 1f) * 0.5f * Screen.height, v.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
	}

	public class Renderer : Component
	{
		Material mMaterial;

		public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;

		public Material material
		{
			get { if (mMaterial == null) mMaterial = (Material)Engine.MakeAsset(typeof(Material), name); return mMaterial; }
			set { mMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Bounds localBounds { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
		internal float mStartSizeMultiplier = 1f;

		public MainModule main { get { return new MainModule(this); } }

		public struct MainModule
		{
			readonly ParticleSystem mSystem;

			internal MainModule(ParticleSystem ps) { mSystem = ps; }

			public float startSizeMultiplier
			{
				get { return mSystem.mStartSizeMultiplier; }
				set { mSystem.mStartSizeMultiplier = value; }
			}
		}
	}

	public class AudioClip : Object
	{
		AudioClip() { }
	}

	// plays nothing; keeps whether it was asked to play and the last one-shot clip
	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }

		/// <summary>
		/// isPlaying turns true even with no clip and stays true until Stop, unlike Unity, where it
		/// turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
	}
}

namespace UnityEngine.Rendering
{
	public enum LightProbeUsage { Off = 0, BlendProbes = 1 }
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		AudioMixer() { }
	}
}
