// Stand-in for UWBGL_XNA_Lib13's window handlers: the world window, the scene drawn on the surface
// that a UWBGL_UIWindow attaches, and the mapping of mouse pixels to world points.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Xna.Framework;

namespace UWBGL_XNA_Lib13
{
    public class UWB_XNAWindowHandler
    {
        private static readonly Font mStatusFont = new Font(FontFamily.GenericSansSerif, 10);

        protected UWB_BoundingBox m_WCWindow = new UWB_BoundingBox();
        // The control drawn on; none until a UWBGL_UIWindow attaches this handler
        private Control mSurface;
        private Bitmap mBackBuffer;

        public UWB_BoundingBox MDefaultWCWindow { get; set; }

        public virtual void DrawGraphics()
        {
        }

        public virtual void OnMouseButton(bool down, MouseEventArgs e)
        {
        }

        public virtual void OnMouseMove(MouseEventArgs e)
        {
        }

        internal void attach(Control surface)
        {
            mSurface = surface;
        }

        public void BeginScene()
        {
            BeginScene(new List<string>());
        }

        // Clears the frame, sets the viewport to the whole surface and writes the status lines
        public void BeginScene(List<string> statusLines)
        {
            if (mSurface == null)
                return;
            Size size = mSurface.ClientSize;
            if (mBackBuffer == null || mBackBuffer.Size != size)
                mBackBuffer = new Bitmap(size.Width, size.Height);
            UWB_XNAGraphicsSystem api = UWB_XNAGraphicsSystem.m_TheAPI;
            api.mGraphics = Graphics.FromImage(mBackBuffer);
            api.ModifyViewport(0, 0, size.Width, size.Height);
            for (int i = 0; i < statusLines.Count; i++)
                api.mGraphics.DrawString(statusLines[i], mStatusFont, Brushes.Black, 4, 4 + 16 * i);
        }

        // Puts the frame on the surface
        public void EndSceneAndShow()
        {
            UWB_XNAGraphicsSystem api = UWB_XNAGraphicsSystem.m_TheAPI;
            if (mSurface == null || api.mGraphics == null)
                return;
            api.mGraphics.Dispose();
            api.mGraphics = null;
            using (Graphics surface = mSurface.CreateGraphics())
                surface.DrawImageUnscaled(mBackBuffer, 0, 0);
        }

        public void loadW2NDCXform()
        {
            UWB_XNAGraphicsSystem.m_TheAPI.mWorldWindow = m_WCWindow;
        }

        // A width by height window around the origin: the whole default world
        public void loadW2NDCXform(float width, float height)
        {
            UWB_XNAGraphicsSystem.m_TheAPI.mWorldWindow = new UWB_BoundingBox(
                new Vector3(-width / 2, -height / 2, 0), new Vector3(width / 2, height / 2, 0));
        }

        public void setWCWindow(ref UWB_BoundingBox window)
        {
            m_WCWindow = window;
        }

        // Device y grows upward from the bottom of the surface
        public void hardwareToDevice(int hardwareX, int hardwareY, ref int deviceX, ref int deviceY)
        {
            deviceX = hardwareX;
            deviceY = mSurface.ClientSize.Height - hardwareY;
        }

        // Through the world window, which fills the surface
        public void deviceToWorld(int deviceX, int deviceY, ref float worldX, ref float worldY)
        {
            Size size = mSurface.ClientSize;
            worldX = m_WCWindow.getMin().X + deviceX * m_WCWindow.width() / size.Width;
            worldY = m_WCWindow.getMin().Y + deviceY * m_WCWindow.height() / size.Height;
        }
    }
}
