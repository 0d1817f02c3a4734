/*
 * Draws the shared model into a window that replaces a WinForms placeholder control, with no mouse
 * handling; Initialize must succeed before DrawGraphics has a surface to draw on.
 */
using System.Windows.Forms;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using UWBGL_XNA_Lib13;
using UWBGL_WinForms_Lib1; // resolve to a DLL u have to add

namespace Trace360
{
    class DrawOnlyHandler : UWB_XNAWindowHandler
    {
        UWBGL_UIWindow mWindow;
        
        public DrawOnlyHandler()
        {
            mWindow = new UWBGL_UIWindow(true);
        }

        /// <summary>
        /// Stops at the first failure, so the handler is attached only if the placeholder was
        /// replaced.
        /// </summary>
        public bool Initialize(System.Windows.Forms.Control PlaceHolder)
        {
            if (!this.mWindow.ReplaceFormControl(PlaceHolder.Handle))
                return false;
            if (!this.mWindow.AttachHandler(this))
                return false;
            return true;
        }

        public override void DrawGraphics()
        {
            this.BeginScene();      //be sure these two are paired correctly
            loadW2NDCXform();            
            Program.getModel().drawModel();

            this.EndSceneAndShow();
        }        
    }
    
} // namespace
