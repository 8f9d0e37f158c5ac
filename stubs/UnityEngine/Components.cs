// Stand-in for UnityEngine's rendering, animation and physics components: plain state, no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
	// An orthographic camera: screen pixels map to its local x/y (orthographicSize = half the screen height in units), z is depth.
	public class Camera : Behaviour
	{
		public float orthographicSize = 360f;
		public bool orthographic = true;

		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
					if (((Camera)o).enabled && ((Camera)o).CompareTag("MainCamera"))
						return (Camera)o;
				return null;
			}
		}
		float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }
		/// <summary>
		/// The mapping is always orthographic, since the orthographic field is never read; Unity
		/// projects with perspective when that field is false.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Quaternion q = transform.rotation;
			Vector3 v = new Quaternion(-q.x, -q.y, -q.z, q.w) * (position - transform.position);
			return new Vector3(v.x * PixelsPerUnit + Screen.width * 0.5f, v.y * PixelsPerUnit + Screen.height * 0.5f, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 v = new Vector3((position.x - Screen.width * 0.5f) / PixelsPerUnit, (position.y - Screen.height * 0.5f) / PixelsPerUnit, position.z);
			return transform.position + transform.rotation * v;
		}
		/// <summary>
		/// The ray starts in the camera's own plane, not on the near clip plane as in Unity.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward); }
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> s_dic = new Dictionary<string, Shader>();
		static Dictionary<string, int> s_dicID = new Dictionary<string, int>();
		/// <summary>
		/// An unknown name still gives a shader here, made on first use and kept; Unity returns
		/// null for it.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!s_dic.TryGetValue(name, out s))
				s_dic[name] = s = new Shader { name = name };
			return s;
		}
		public static int PropertyToID(string name)
		{
			int i;
			if (!s_dicID.TryGetValue(name, out i))
				s_dicID[name] = i = s_dicID.Count + 1;
			return i;
		}
	}

	public class Material : Object
	{
		Dictionary<int, object> m_dicProp = new Dictionary<int, object>();
		public Shader shader;
		public Texture mainTexture;
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; m_dicProp = new Dictionary<int, object>(source.m_dicProp); name = source.name; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(int nameID, Color value) { m_dicProp[nameID] = value; }
		public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
		public Color GetColor(int nameID) { object o; return m_dicProp.TryGetValue(nameID, out o) ? (Color)o : Color.white; }
		public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
		public void SetFloat(int nameID, float value) { m_dicProp[nameID] = value; }
		public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
		public float GetFloat(int nameID) { object o; return m_dicProp.TryGetValue(nameID, out o) ? (float)o : 0f; }
		public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }
	}

	public class Renderer : Behaviour
	{
		public Material[] sharedMaterials = new Material[0];
		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}
		/// <summary>
		/// Gives the shared material itself; Unity's material and materials first make copies of
		/// the shared ones for this renderer.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }
	public enum QueueMode { CompleteOthers, PlayNow }

	public class AnimationClip : Object
	{
		public float length;
	}
	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float length { get { return clip.length; } }
	}
	// Holds clips added with AddClip; Play/CrossFade only record the playing clip.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_dicState = new Dictionary<string, AnimationState>();
		string m_strPlaying;
		public AnimationCullingType cullingType;
		public AnimationState this[string name] { get { AnimationState s; return m_dicState.TryGetValue(name, out s) ? s : null; } }
		public void AddClip(AnimationClip clip, string newName) { m_dicState[newName] = new AnimationState { clip = clip, name = newName }; }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }
		public bool Play(string animation)
		{
			if (this[animation] == null)
				return false;
			m_strPlaying = animation;
			return true;
		}
		public void CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); }
		/// <summary>
		/// With CompleteOthers the clip starts only if nothing has played yet and is never started
		/// later; the named state itself is returned, where Unity queues and returns a new copy of
		/// it.
		/// </summary>
		public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers) { if (m_strPlaying == null || queue == QueueMode.PlayNow) Play(animation); return this[animation]; }
		public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers) { return PlayQueued(animation, queue); }
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}
	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController = new RuntimeAnimatorController();
	}

	public class ParticleSystem : Component
	{
		public float time;
		public bool isPlaying { get; private set; }
		public void Play(bool withChildren = true) { isPlaying = true; }
		public void Stop(bool withChildren = true) { isPlaying = false; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}
	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collider : Behaviour
	{
		public Vector3 center;
		// Distance along the ray to this collider, or -1: boxes are axis-aligned around the transform, scale honoured.
		internal virtual float Hit(Ray ray) { return -1f; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override float Hit(Ray ray)
		{
			Vector3 c = transform.position + Vector3.Scale(transform.lossyScale, center), e = Vector3.Scale(transform.lossyScale, size) * 0.5f;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - e.x, c.y - e.y, c.z - e.z }, hi = { c.x + e.x, c.y + e.y, c.z + e.z };
			float fMin = 0f, fMax = float.PositiveInfinity;
			for (int i = 0; i < 3; ++i)
			{
				if (Mathf.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1f;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				fMin = Mathf.Max(fMin, Mathf.Min(t1, t2));
				fMax = Mathf.Min(fMax, Mathf.Max(t1, t2));
			}
			return fMin <= fMax ? fMin : -1f;
		}
	}
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Hit(Ray ray)
		{
			Vector3 s = transform.lossyScale;
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			Vector3 oc = ray.origin - (transform.position + Vector3.Scale(s, center));
			float b = Vector3.Dot(oc, ray.direction), disc = b * b - (Vector3.Dot(oc, oc) - r * r);
			if (disc < 0f)
				return -1f;
			float t = -b - Mathf.Sqrt(disc);
			// A ray starting inside the sphere hits at distance 0, as one starting inside a box
			// does; Unity's raycasts don't report a collider that contains the ray's origin.
			return t >= 0f ? t : (-b + Mathf.Sqrt(disc) >= 0f ? 0f : -1f);
		}
	}
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> list = new List<RaycastHit>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				float t = c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 ? c.Hit(ray) : -1f;
				if (t >= 0f && t <= maxDistance)
					list.Add(new RaycastHit { point = ray.GetPoint(t), distance = t, collider = c });
			}
			// Hits are sorted nearest first; Unity returns RaycastAll hits in no set order.
			list.Sort((a, b) => a.distance.CompareTo(b.distance));
			return list.ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] arr = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = arr.Length > 0 ? arr[0] : new RaycastHit();
			return arr.Length > 0;
		}
	}
}
