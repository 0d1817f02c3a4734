// Stand-in for UWBGL_XNA_Lib13's draw helpers: a stack of model transforms in the plane (z is left as
// it is), and in UWB_XNADrawHelper the drawing of shapes through System.Drawing in place of XNA.
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Xna.Framework;
using XnaColor = Microsoft.Xna.Framework.Graphics.Color;

namespace UWBGL_XNA_Lib13
{
    public abstract class UWB_DrawHelper
    {
        // The model transform: x' = m[0]x + m[1]y + m[2], y' = m[3]x + m[4]y + m[5]
        private float[] mTransform = { 1, 0, 0, 0, 1, 0 };
        private Stack<float[]> mStack = new Stack<float[]>();
        private eLevelofDetail mLod = eLevelofDetail.enHigh;

        public void setLod(eLevelofDetail lod)
        {
            mLod = lod;
        }

        public eLevelofDetail getLod()
        {
            return mLod;
        }

        public void initializeModelTransform()
        {
            mStack.Clear();
            mTransform = new float[] { 1, 0, 0, 0, 1, 0 };
        }

        public void pushModelTransform()
        {
            mStack.Push(mTransform);
        }

        public void popModelTransform()
        {
            mTransform = mStack.Pop();
        }

        public void transformPoint(ref Vector3 point)
        {
            float[] m = mTransform;
            point = new Vector3(m[0] * point.X + m[1] * point.Y + m[2],
                                m[3] * point.X + m[4] * point.Y + m[5], point.Z);
        }

        // Follows the model transform with the given one, which acts on points first
        internal void multiplyModelTransform(float a, float b, float c, float d, float tx, float ty)
        {
            float[] m = mTransform;
            mTransform = new float[] { m[0] * a + m[1] * c, m[0] * b + m[1] * d, m[0] * tx + m[1] * ty + m[2],
                                       m[3] * a + m[4] * c, m[3] * b + m[4] * d, m[3] * tx + m[4] * ty + m[5] };
        }

        // Fills, or outlines, a polygon given in model coordinates
        internal abstract void drawShape(Vector3[] points, XnaColor color, bool filled);
    }

    public class UWB_XNADrawHelper : UWB_DrawHelper
    {
        internal override void drawShape(Vector3[] points, XnaColor color, bool filled)
        {
            UWB_XNAGraphicsSystem api = UWB_XNAGraphicsSystem.m_TheAPI;
            if (api.mGraphics == null)
                return;
            PointF[] pixels = new PointF[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                Vector3 point = points[i];
                transformPoint(ref point);
                pixels[i] = api.worldToPixel(point);
            }
            Color drawColor = Color.FromArgb(color.A, color.R, color.G, color.B);
            if (filled)
            {
                using (Brush brush = new SolidBrush(drawColor))
                    api.mGraphics.FillPolygon(brush, pixels);
            }
            else
            {
                using (Pen pen = new Pen(drawColor))
                    api.mGraphics.DrawPolygon(pen, pixels);
            }
        }
    }
}
