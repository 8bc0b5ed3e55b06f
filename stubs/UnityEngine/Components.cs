// Stand-in for the Unity engine's built-in components and assets: renderers, sprites, textures, 2D
// colliders and bodies, Animator, audio, particles and the camera. They keep what the scripts set;
// nothing is drawn, played or simulated.
using System.Collections.Generic;

namespace UnityEngine {

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create ( Texture2D texture , Rect rect , Vector2 pivot ) {
			return new Sprite { texture = texture , rect = rect };
		}
	}

	/// <summary>Reads an image's size from its PNG header; nothing is decoded. What isn't a PNG leaves it as it is.</summary>
	public class Texture2D : Object {
		public int width, height;
		public Texture2D ( int width , int height ) { this.width = width; this.height = height; }
		internal void LoadImage ( byte [ ] bytes ) {
			if ( bytes == null || bytes.Length < 24 || bytes [ 1 ] != 'P' || bytes [ 2 ] != 'N' || bytes [ 3 ] != 'G' ) return;
			width = bytes [ 16 ] << 24 | bytes [ 17 ] << 16 | bytes [ 18 ] << 8 | bytes [ 19 ];
			height = bytes [ 20 ] << 24 | bytes [ 21 ] << 16 | bytes [ 22 ] << 8 | bytes [ 23 ];
		}
	}

	/// <summary>A box of the size that the host sets, centred on its transform.</summary>
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2 ( 1 , 1 );
		public Bounds bounds { get { return new Bounds ( transform.position , size ); } }
		public bool OverlapPoint ( Vector2 point ) {
			Vector3 c = transform.position;
			return Mathf.Abs ( point.x - c.x ) <= size.x / 2 && Mathf.Abs ( point.y - c.y ) <= size.y / 2;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		/// <summary>Only the zero direction is used: the enabled colliders that hold the point.</summary>
		public static RaycastHit2D [ ] RaycastAll ( Vector2 origin , Vector2 direction ) {
			List < RaycastHit2D > hits = new List < RaycastHit2D > ( );
			foreach ( Collider2D c in Host.Colliders ( ) ) {
				if ( c.OverlapPoint ( origin ) ) hits.Add ( new RaycastHit2D { collider = c } );
			}
			return hits.ToArray ( );
		}
	}

	/// <summary>Keeps what is added to it; nothing moves it.</summary>
	public class Rigidbody2D : Component {
		public Vector2 force;
		public float torque;
		public void AddForceAtPosition ( Vector2 force , Vector2 position ) { this.force += force; }
		public void AddTorque ( float torque ) { this.torque += torque; }
	}

	public class Animator : Behaviour {
		readonly Dictionary < string , int > integers = new Dictionary < string , int > ( );
		public float speed = 1;
		public void SetInteger ( string name , int value ) { integers [ name ] = value; }
		public int GetInteger ( string name ) {
			int value;
			return integers.TryGetValue ( name , out value ) ? value : 0;
		}
	}

	public class AudioClip : Object {
		public float length = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		public void Play ( ) { isPlaying = true; }
		public void PlayDelayed ( float delay ) { isPlaying = true; }

		/// <summary>As in Unity: a "One shot audio" object that lives for the clip's length.</summary>
		public static void PlayClipAtPoint ( AudioClip clip , Vector3 position ) {
			GameObject go = new GameObject ( "One shot audio" );
			go.transform.position = position;
			AudioSource source = go.AddComponent < AudioSource > ( );
			source.clip = clip;
			source.Play ( );
			Destroy ( go , clip == null ? 0 : clip.length );
		}
	}

	public class ParticleSystem : Component {
		public Color startColor = Color.white;
	}

	public class Camera : Behaviour {
		public Rect rect = new Rect ( 0 , 0 , 1 , 1 );

		public static Camera main {
			get {
				Object [ ] cameras = FindObjectsOfType ( typeof ( Camera ) );
				return cameras.Length == 0 ? null : (Camera) cameras [ 0 ];
			}
		}

		public Vector3 ScreenToWorldPoint ( Vector3 position ) { return ScreenToWorld ( position ); }

		/// <summary>The one fixed mapping: 100 pixels a unit, screen (0, 0) at the world's origin.</summary>
		internal static Vector3 ScreenToWorld ( Vector3 position ) { return new Vector3 ( position.x / 100 , position.y / 100 , position.z ); }
	}
}
