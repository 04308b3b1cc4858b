// Stand-in for the Unity engine, not Unity itself: immediate-mode GUI, its geometry and the assets it
// draws. Nothing is rendered: each call is recorded in Engine.Drawn in screen pixels.
namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        /// <summary>True for the first button drawn under this frame's click; later ones see it used.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect rect = Draw("Button", style.name, position);
            if (Engine.click is Vector2 click && !Engine.clickTaken && rect.Contains(click))
                return Engine.clickTaken = true;
            return false;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", text, position);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("Texture", image.name, position);
        }

        static Rect Draw(string kind, string name, Rect position)
        {
            Rect rect = matrix.Apply(position);
            Engine.Drawn.Add((kind, name, rect));
            return rect;
        }
    }

    public class GUIStyle
    {
        public string name;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Font : Object
    {
    }

    /// <summary>A texture on the screen; pixelInset is in screen pixels with y up, as touches are.</summary>
    public class GUITexture : Component
    {
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector2 screenPosition)
        {
            return pixelInset.Contains(screenPosition);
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

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public static readonly Vector2 zero = new Vector2(0, 0);

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>The game passes only Quaternion.identity, so no rotation is kept.</summary>
    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    /// <summary>Translation and scale only, which is all that the game's GUI.matrix uses.</summary>
    public struct Matrix4x4
    {
        Vector3 translation, scale;
        public static readonly Matrix4x4 identity = TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
        {
            return new Matrix4x4 { translation = position, scale = scale };
        }

        internal Rect Apply(Rect r)
        {
            return new Rect(translation.x + r.x * scale.x, translation.y + r.y * scale.y, r.width * scale.x, r.height * scale.y);
        }
    }
}
