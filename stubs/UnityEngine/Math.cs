// Stand-in for the Unity engine's value types (Vector2, Vector3, Quaternion, Color, Rect, Bounds),
// Mathf and Random: only what the scripts call. Vectors compare approximately, as Unity's do.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 ( float x , float y ) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 ( 0 , 0 ); } }
		public static Vector2 right { get { return new Vector2 ( 1 , 0 ); } }
		public static Vector2 up { get { return new Vector2 ( 0 , 1 ); } }
		public float magnitude { get { return (float) System.Math.Sqrt ( x * x + y * y ); } }
		public static Vector2 operator + ( Vector2 a , Vector2 b ) { return new Vector2 ( a.x + b.x , a.y + b.y ); }
		public static Vector2 operator - ( Vector2 a , Vector2 b ) { return new Vector2 ( a.x - b.x , a.y - b.y ); }
		public static Vector2 operator * ( Vector2 a , float d ) { return new Vector2 ( a.x * d , a.y * d ); }
		public static bool operator == ( Vector2 a , Vector2 b ) { return ( a - b ).magnitude < 1e-5f; }
		public static bool operator != ( Vector2 a , Vector2 b ) { return !( a == b ); }
		public static implicit operator Vector2 ( Vector3 v ) { return new Vector2 ( v.x , v.y ); }
		public static implicit operator Vector3 ( Vector2 v ) { return new Vector3 ( v.x , v.y , 0 ); }
		public override bool Equals ( object o ) { return o is Vector2 && this == (Vector2) o; }
		public override int GetHashCode ( ) { return x.GetHashCode ( ) ^ y.GetHashCode ( ); }
		public override string ToString ( ) { return string.Format ( "({0:F1}, {1:F1})" , x , y ); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 ( float x , float y , float z ) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 ( 0 , 0 , 0 ); } }
		public static Vector3 one { get { return new Vector3 ( 1 , 1 , 1 ); } }
		public static Vector3 up { get { return new Vector3 ( 0 , 1 , 0 ); } }
		public float magnitude { get { return (float) System.Math.Sqrt ( x * x + y * y + z * z ); } }
		public static Vector3 operator + ( Vector3 a , Vector3 b ) { return new Vector3 ( a.x + b.x , a.y + b.y , a.z + b.z ); }
		public static Vector3 operator - ( Vector3 a , Vector3 b ) { return new Vector3 ( a.x - b.x , a.y - b.y , a.z - b.z ); }
		public static Vector3 operator * ( Vector3 a , float d ) { return new Vector3 ( a.x * d , a.y * d , a.z * d ); }
		public static Vector3 operator / ( Vector3 a , float d ) { return new Vector3 ( a.x / d , a.y / d , a.z / d ); }
		public static bool operator == ( Vector3 a , Vector3 b ) { return ( a - b ).magnitude < 1e-5f; }
		public static bool operator != ( Vector3 a , Vector3 b ) { return !( a == b ); }
		public static float Distance ( Vector3 a , Vector3 b ) { return ( a - b ).magnitude; }
		public static Vector3 Lerp ( Vector3 a , Vector3 b , float t ) { return a + ( b - a ) * Mathf.Clamp01 ( t ); }
		public static Vector3 MoveTowards ( Vector3 current , Vector3 target , float maxDistanceDelta ) {
			float dist = Distance ( current , target );
			return dist <= maxDistanceDelta ? target : current + ( target - current ) / dist * maxDistanceDelta;
		}
		public override bool Equals ( object o ) { return o is Vector3 && this == (Vector3) o; }
		public override int GetHashCode ( ) { return x.GetHashCode ( ) ^ y.GetHashCode ( ) ^ z.GetHashCode ( ); }
		public override string ToString ( ) { return string.Format ( "({0:F1}, {1:F1}, {2:F1})" , x , y , z ); }
	}

	/// <summary>Keeps its rotation as Euler angles; nothing here turns vectors.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion ( ); } }
	}

	public struct Color {
		public float r, g, b, a;
		public Color ( float r , float g , float b , float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color ( 1 , 1 , 1 , 1 ); } }
		public static Color gray { get { return new Color ( 0.5f , 0.5f , 0.5f , 1 ); } }
		/// <summary>
		/// Channels must match exactly here, while Unity's Color equality allows a small tolerance,
		/// so colours built by arithmetic may compare unequal in this stub.
		/// </summary>
		public static bool operator == ( Color x , Color y ) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator != ( Color x , Color y ) { return !( x == y ); }
		public override bool Equals ( object o ) { return o is Color && this == (Color) o; }
		public override int GetHashCode ( ) { return r.GetHashCode ( ) ^ a.GetHashCode ( ); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect ( float x , float y , float width , float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds ( Vector3 center , Vector3 size ) { this.center = center; this.size = size; }
		public bool Intersects ( Bounds o ) {
			Vector3 d = center - o.center, s = ( size + o.size ) / 2;
			return System.Math.Abs ( d.x ) <= s.x && System.Math.Abs ( d.y ) <= s.y && System.Math.Abs ( d.z ) <= s.z;
		}
	}

	public static class Mathf {
		public static float Abs ( float f ) { return System.Math.Abs ( f ); }
		public static float Sign ( float f ) { return f >= 0 ? 1 : -1; }
		public static float Clamp01 ( float f ) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	/// <summary>Seeded anew by Host.Reset, so a run repeats itself.</summary>
	public static class Random {
		internal static System.Random rng = new System.Random ( 0 );
		public static int Range ( int min , int max ) { return min >= max ? min : rng.Next ( min , max ); }
		/// <summary>
		/// Results fall on a grid of a million steps between min and max, both ends included, a
		/// coarser set of values than Unity's float Range gives.
		/// </summary>
		public static float Range ( float min , float max ) { return min + ( max - min ) * rng.Next ( 0 , 1000001 ) / 1000000f; }
	}
}
