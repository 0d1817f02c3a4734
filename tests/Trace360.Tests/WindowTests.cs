/*
 * Checks that mouse and key input reach the model, using subclasses of the panel and the form that
 * call their protected event handlers directly. Each test first replaces Program.MModel, then
 * reads it back through Program.getModel, which the view and the form act on. The mouse test maps
 * a 200 by 200 panel onto the world window from -100 to 100, draws a path, and checks that the
 * hero lands on it. It then checks that the hero no longer lands on it after a right click or when
 * the press came during a pause.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using UWBGL_XNA_Lib13;
using Xunit;

namespace Trace360.Tests
{
    // The keys and the mouse, as the form and its panel hand them on (these need a display: xvfb-run)
    public class WindowTests
    {
        private class MousePanel : Panel
        {
            public void press(MouseButtons button, bool down, int x, int y)
            {
                // A press counts one click, while the drag events below pass zero clicks with the
                // left button held.
                MouseEventArgs e = new MouseEventArgs(button, 1, x, y, 0);
                if (down)
                    OnMouseDown(e);
                else
                    OnMouseUp(e);
            }

            public void drag(int x, int y)
            {
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
            }
        }

        private class KeyForm : MainForm
        {
            public void press(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }
        }

        [Fact]
        public void DraggingTheLeftButtonDrawsAPathTheHeroLandsOnAndRightClickRemovesIt()
        {
            Program.MModel = new Model();
            Model model = Program.getModel();
            DrawAndMouseHandler view = new DrawAndMouseHandler();
            MousePanel panel = new MousePanel();
            panel.Size = new System.Drawing.Size(200, 200);
            // The panel must be initialized before the world window is set. The window must be set
            // before any input is mapped to world points.
            Assert.True(view.Initialize(panel));
            UWB_BoundingBox window = new UWB_BoundingBox(new Vector3(-100, -100, 0), new Vector3(100, 100, 0));
            view.MDefaultWCWindow = window;
            view.setWCWindow(ref window);
            view.DrawGraphics();

            // Pixel (x, y) is the world point (x - 100, 100 - y): a path at y = -5, above the platform
            panel.press(MouseButtons.Left, true, 10, 105);
            panel.drag(10, 105);
            panel.drag(20, 105);
            panel.drag(30, 105);
            panel.press(MouseButtons.Left, false, 30, 105);

            model.Jump();
            ModelTests.land(model);
            ModelTests.run(model, 5);
            // The expected height is -5 + 10 + 1.5 = 6.5, reached after jumping onto the path
            // drawn at world y = -5.
            Assert.Equal(-5 + 10 + 1.5f, model.MHeroLoc.Y, 3);

            panel.press(MouseButtons.Right, true, 50, 50);
            panel.press(MouseButtons.Right, false, 50, 50);
            ModelTests.run(model, 10);
            ModelTests.land(model);
            // A right click followed by ten ticks and a landing puts the hero back at the
            // platform's -5, so the path is gone.
            Assert.Equal(-5, model.MHeroLoc.Y, 3);

            // A press while paused starts no path: dragging, resuming and releasing leave none
            model.MBGameRunning = false;
            panel.press(MouseButtons.Left, true, 10, 105);
            panel.drag(20, 105);
            model.MBGameRunning = true;
            // The release comes after resuming, yet the landing below still reaches -5, so the
            // paused press left no path.
            panel.press(MouseButtons.Left, false, 20, 105);
            model.Jump();
            ModelTests.land(model);
            Assert.Equal(-5, model.MHeroLoc.Y, 3);
            panel.Dispose();
        }

        [Fact]
        public void ZoomKeysGrowAndShrinkTheWorldWindowAndThreeStartsANewGame()
        {
            Program.MModel = new Model();
            Model first = Program.getModel();
            using (KeyForm form = new KeyForm())
            {
                form.press(Keys.Z);
                // Z widens the world window to a width of 220. X then takes 10 percent off 220,
                // giving 198, so the two keys scale by ratios and do not cancel each other out.
                Assert.Equal(220, first.getWorldBounds().width(), 3);
                form.press(Keys.X);
                Assert.Equal(198, first.getWorldBounds().width(), 3);

                first.setWalkingDirection(WalkDirection.Right);
                ModelTests.run(first, 4);
                form.press(Keys.Space);
                // D3 installs a new Model, which is reached only through Program.getModel. That
                // model's hero starts at (-80, -5, 0).
                form.press(Keys.D3);
                Assert.NotSame(first, Program.getModel());
                Assert.Equal(new Vector3(-80, -5, 0), Program.getModel().MHeroLoc);

                // The first game's sprint ends a second on, and the new hero keeps its speed
                for (DateTime end = DateTime.Now.AddSeconds(1.5); DateTime.Now < end; )
                    Application.DoEvents();
            }
            // After 1.5 seconds of pumped messages, four ticks must still carry the new hero past
            // -78, more than 2 units.
            Model model = Program.getModel();
            model.setWalkingDirection(WalkDirection.Right);
            ModelTests.run(model, 4);
            Assert.True(model.MHeroLoc.X > -78);
        }
    }
}
