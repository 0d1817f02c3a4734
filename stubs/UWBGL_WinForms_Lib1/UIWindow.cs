// Stand-in for UWBGL_WinForms_Lib1's UWBGL_UIWindow: joins a form's placeholder control to a
// UWBGL window handler, which draws on it and hears its mouse.
using System;
using System.Windows.Forms;
using UWBGL_XNA_Lib13;

namespace UWBGL_WinForms_Lib1
{
    public class UWBGL_UIWindow
    {
        private Control mControl;

        // Both callers pass true; the stand-in needs no option
        public UWBGL_UIWindow(bool option)
        {
        }

        // Takes the placeholder control with this handle as the surface to draw on
        public bool ReplaceFormControl(IntPtr handle)
        {
            mControl = Control.FromHandle(handle);
            return mControl != null;
        }

        public bool AttachHandler(UWB_XNAWindowHandler handler)
        {
            if (mControl == null)
                return false;
            handler.attach(mControl);
            mControl.MouseDown += delegate(object sender, MouseEventArgs e) { handler.OnMouseButton(true, e); };
            mControl.MouseUp += delegate(object sender, MouseEventArgs e) { handler.OnMouseButton(false, e); };
            mControl.MouseMove += delegate(object sender, MouseEventArgs e) { handler.OnMouseMove(e); };
            return true;
        }
    }
}
