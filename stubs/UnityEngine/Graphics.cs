/*
 * Stand-in for the Unity engine's rendering, input and physics types that MoreGameButton and the
 * screen capture use, not the engine: plain values that compile and run them, with no renderer.
 */
using System;
using System.Buffers.Binary;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }

		public static Vector2 operator *(Vector2 a, float d)
		{
			return new Vector2(a.x * d, a.y * d);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator LayerMask(int value)
		{
			return new LayerMask { value = value };
		}

		public static int NameToLayer(string layerName)
		{
			return -1;
		}
	}

	public struct Touch
	{
		public int fingerId;
	}

	public static class Input
	{
		public static bool multiTouchEnabled;
		public static bool touchSupported;
		public static int touchCount;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static Touch GetTouch(int index) { return new Touch { fingerId = index }; }
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// There is no physics here, so nothing is ever hit.
		/// </summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			return new RaycastHit2D[0];
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class Material : Object
	{
	}

	public enum TextureFormat
	{
		RGB24,
	}

	public enum SpriteMeshType
	{
		FullRect,
		Tight,
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void Compress(bool highQuality) { }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect textureRect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType)
		{
			return new Sprite { texture = texture, textureRect = rect };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public Material material;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	/// <summary>
	/// Reads a file:// URL at once; the texture takes its size from the PNG header.
	/// </summary>
	public class WWW : IDisposable
	{
		byte[] bytes;

		public WWW(string url)
		{
			bytes = File.ReadAllBytes(new Uri(url).LocalPath);
		}

		public bool isDone { get { return true; } }

		public Texture2D textureNonReadable {
			get { return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)), TextureFormat.RGB24, false); }
		}

		public void Dispose() { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;

		public bool IsPointerOverGameObject() { return false; }
		public bool IsPointerOverGameObject(int pointerId) { return false; }
	}
}
