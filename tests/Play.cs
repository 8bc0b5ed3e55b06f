// The host's part for the tests: a new scene with a camera, objects, frames and the pointer.
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
    public const float Step = 0.02f;

    public static void NewScene() {
        Host.Reset();
        new GameObject("Main Camera").AddComponent<Camera>();
    }

    /// <summary>An object at a place, with a 1 x 1 collider when it is to be touched.</summary>
    public static GameObject Make(string name, float x, float y, bool collider = false, Transform parent = null) {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        if (collider) {
            go.AddComponent<Collider2D>();
        }
        return go;
    }

    public static void Run(float seconds) {
        for (int i = 0; i < System.Math.Round(seconds / Step); i++) {
            Host.Frame(Step);
        }
    }

    /// <summary>Moves the pointer, pressed or not, and runs a frame.</summary>
    public static void Point(float x, float y) {
        Input.mousePosition = new Vector3(x, y, 0) * 100;
        Host.Frame(Step);
    }

    public static void Press(float x, float y) {
        Input.mouseHeld = true;
        Point(x, y);
    }

    public static void Release() {
        Input.mouseHeld = false;
        Host.Frame(Step);
    }

    public static void Tap(Vector3 world) {
        Point(world.x, world.y);
        Press(world.x, world.y);
        Release();
    }

    /// <summary>Presses at the start, moves there in steps, and lets go.</summary>
    public static void Drag(Vector3 from, Vector3 to, int steps = 5) {
        Point(from.x, from.y);
        Press(from.x, from.y);
        for (int i = 1; i <= steps; i++) {
            Vector3 p = Vector3.Lerp(from, to, (float) i / steps);
            Point(p.x, p.y);
        }
        Release();
    }

    /// <summary>How many live objects bear the name.</summary>
    public static int Count(string name) {
        return System.Array.FindAll(Object.FindObjectsOfType(typeof(Transform)), t => t.name == name).Length;
    }

    /// <summary>Presses at from, then rubs a size x size area in rows three cells apart.</summary>
    public static void Rub(Vector3 from, Vector3 centre, float size) {
        float[] steps = { 1, 4, 7, 9 };
        Point(from.x, from.y);
        Press(from.x, from.y);
        foreach (float i in steps) {
            foreach (float j in steps) {
                Point(centre.x + size * ((i + 0.5f) / 10 - 0.5f), centre.y + size * ((j + 0.5f) / 10 - 0.5f));
            }
        }
    }

    /// <summary>A file:// URL to a file of the project, such as the promotion server's list in stubs/promotion/.</summary>
    public static string Url(string file) {
        string dir = System.AppContext.BaseDirectory;
        while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "stubs"))) {
            dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
        }
        return new System.Uri(System.IO.Path.Combine(dir, file)).AbsoluteUri;
    }
}
