// Stand-in for UWBGL_XNA_Lib13's UWB_XNAGraphicsSystem: in place of the XNA device, the frame being
// drawn (a System.Drawing bitmap), its viewport and world window; and a stand-in for the sound device.
using System;
using System.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace UWBGL_XNA_Lib13
{
    public class UWB_XNAGraphicsSystem
    {
        public static UWB_XNAGraphicsSystem m_TheAPI = new UWB_XNAGraphicsSystem();

        internal static readonly System.Drawing.Color mBackground = System.Drawing.Color.LightSkyBlue;

        // The frame being drawn, between BeginScene and EndSceneAndShow
        internal Graphics mGraphics;
        // The world window that fills the viewport
        internal UWB_BoundingBox mWorldWindow = new UWB_BoundingBox();
        private Viewport mViewport;

        public Viewport GetViewport()
        {
            return mViewport;
        }

        // Draws from now on in this part of the frame, cleared to the background
        public void ModifyViewport(int x, int y, int width, int height)
        {
            mViewport = new Viewport { X = x, Y = y, Width = width, Height = height };
            if (mGraphics == null)
                return;
            mGraphics.SetClip(new Rectangle(x, y, width, height));
            using (Brush background = new SolidBrush(mBackground))
                mGraphics.FillRectangle(background, x, y, width, height);
        }

        // No sound files ship with the game: the sound's name is written out instead
        public void PlaySound(enSounds sound)
        {
            Console.WriteLine(sound);
        }

        // World to pixel: the world window fills the viewport, with y up
        internal PointF worldToPixel(Vector3 point)
        {
            float x = (point.X - mWorldWindow.getMin().X) / mWorldWindow.width();
            float y = (point.Y - mWorldWindow.getMin().Y) / mWorldWindow.height();
            return new PointF(mViewport.X + x * mViewport.Width, mViewport.Y + (1 - y) * mViewport.Height);
        }
    }
}
