// Stand-in for XNA 3.x's Microsoft.Xna.Framework.Graphics: Color and Viewport, as Trace360 uses them.
namespace Microsoft.Xna.Framework.Graphics
{
    public struct Color
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public Color(Color rgb, int a) : this(rgb.R, rgb.G, rgb.B, a)
        {
        }

        public static Color Black { get { return new Color(0, 0, 0); } }
        public static Color Brown { get { return new Color(165, 42, 42); } }
        public static Color Orange { get { return new Color(255, 165, 0); } }
        public static Color OrangeRed { get { return new Color(255, 69, 0); } }
        public static Color Pink { get { return new Color(255, 192, 203); } }
        public static Color Yellow { get { return new Color(255, 255, 0); } }
    }

    // The drawing area on the surface, in pixels from its top left corner
    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
    }
}
