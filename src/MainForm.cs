/*
 * Runs the game window: a 25 ms timer updates the shared model, recenters the camera rectangle
 * worldBounds on the hero and redraws the main view. Key presses pause, resume, restart, zoom,
 * sprint, walk and jump, and releasing A or D stops walking. worldBounds keeps its size while
 * following the hero and changes size only through ZoomLevel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using UWBGL_WinForms_Lib1;
using UWBGL_XNA_Lib13;

namespace Trace360
{
    public class MainForm : Form
    {
        
        private const int miZero = 0;

		private System.Windows.Forms.Timer mTimerGUIUpdates;
        private DrawOnlyHandler mSmallView;
		private DrawAndMouseHandler mMainViewPrivate;

        private UWB_BoundingBox worldBounds;

        /// <summary>
        /// Start time of the active sprint, or DateTime.MinValue when none is pending; the tick and
        /// AttemptSprint both read it.
        /// </summary>
        private DateTime lastSprint;

        private int secondsToSprint = 1;

        // Define our main view properties
        private DrawAndMouseHandler mMainView
        {
            get { return mMainViewPrivate; }
            set { mMainViewPrivate = value; }
        } // property

        private DrawOnlyHandler mSmallDisplay
        {
            get { return mSmallView; }
            set { mSmallView = value; }
        } // property

        public MainForm()
        {
			mMainView = new DrawAndMouseHandler();           
		    mTimerGUIUpdates = new System.Windows.Forms.Timer();
			
			InitializeComponent();

            mTimerGUIUpdates.Tick += new System.EventHandler(mTimerGUIUpdates_Tick);
            mTimerGUIUpdates.Interval = 25; // in milliseconds
            mTimerGUIUpdates.Enabled = true; // starts the timer
            // worldBounds starts as the model's full world bounds; the tick later recenters it on
            // the hero, and the default window copies its corners here.
            worldBounds = Program.getModel().getWorldBounds();
            // Default boundaries are whole world.
            mMainView.MDefaultWCWindow = new UWB_BoundingBox();
            mMainView.MDefaultWCWindow.MPointMax = worldBounds.MPointMax;
            mMainView.MDefaultWCWindow.MPointMin = worldBounds.MPointMin;

		} // ()
		
		private void mTimerGUIUpdates_Tick(object sender, EventArgs e)
		{
            // Ends a sprint once secondsToSprint have passed since it started, before the
            // simulation step, so that step runs without sprint; resetting to MinValue stops it
            // from ending twice.
            if (lastSprint != DateTime.MinValue && lastSprint.AddSeconds(secondsToSprint) <= DateTime.Now)
            {
                Program.getModel().Sprint(false);
                lastSprint = DateTime.MinValue;
            }
            // The model is updated first so the camera follows the hero's new position and the
            // drawn frame matches it.
            Program.getModel().updateSimulation();

            Vector3 heroLoc = Program.getModel().MHeroLoc;

            moveBoundsToHero(heroLoc, ref worldBounds);

            mMainView.setWCWindow(ref worldBounds);
            mMainView.DrawGraphics();
            
        }

        private void moveBoundsToHero(Vector3 heroLoc, ref UWB_BoundingBox world)
        {
            // Keeps the current width and height and centers them on the hero, with Z set to 0:
            // bounds (0,0)-(20,10) and hero (30,4) give half sizes 10 and 5 and new bounds
            // (20,-1)-(40,9).
            Vector3 min = worldBounds.MPointMin;
            Vector3 max = worldBounds.MPointMax;

            float width = System.Math.Abs(max.X - min.X);
            float height = System.Math.Abs(max.Y - min.Y);

            width /= 2;
            height /= 2;

            float newMaxX = heroLoc.X + width;
            float newMaxY = heroLoc.Y + height;
            float newMinX = heroLoc.X - width;
            float newMinY = heroLoc.Y - height;

            Vector3 newMax = new Vector3(newMaxX, newMaxY, 0);
            Vector3 newMin = new Vector3(newMinX, newMinY, 0);

            world.setCorners(newMax, newMin);
        }

        private void formLoad(object sender, EventArgs e)
        {
			// The main view binds to the panel here, once the form's controls exist.
			mMainView.Initialize(mPanelMainView);
        }

        /// <summary>
        /// Handle keyboard for model.
        /// </summary>

        private void MainForm_KeyPress(object sender, KeyEventArgs e)
        {
            HandleKeyDown(sender, e);
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees keys before the panel does.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            HandleKeyDown(sender, e);
        }

        // This method does input for key downs
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Key Controls
             if (e.KeyCode == Keys.D1) // Pause
            {
                Program.getModel().MBGameRunning = false;
             }
             else if (e.KeyCode == Keys.D2) // Play
             {
                 Program.getModel().MBGameRunning = true;
             }
             else if (e.KeyCode == Keys.D3) // New Game
             {
                 // A new game replaces the shared model; worldBounds keeps its current size, and
                 // the next tick centers it on the new hero.
                 Program.MModel = new Model();
                 lastSprint = DateTime.MinValue; // the new model has no sprint to end
             }
             else if (e.KeyCode == Keys.Z) // Zoom In
             {
                ZoomLevel(0.1f);
             }
             else if (e.KeyCode == Keys.X) // Zoom Out
             {
                 ZoomLevel(-0.1f);
             }
             else if (e.KeyCode == Keys.Space) // Sprint
             {
                 AttemptSprint();
             }

             //If the game is running.
             if (Program.getModel().MBGameRunning)
             {
                 // Walking and jumping are only accepted while the game runs.
                 if (e.KeyCode == Keys.A) // Walking left
                 {
                     Program.getModel().setWalkingDirection(WalkDirection.Left);
                 }
                 else if (e.KeyCode == Keys.D) // Walking right
                 {
                     Program.getModel().setWalkingDirection(WalkDirection.Right);
                 }
                 else if (e.KeyCode == Keys.W) // Jumping
                 {
                     Program.getModel().Jump();
                 }
             }
                          
        }
     
        // This method zooms in and out.
        private void ZoomLevel(float zf)
        {
            // Scales both corners about the origin, not the view center: zf 0.1 turns
            // (-10,-5)-(10,5) into (-11,-5.5)-(11,5.5), a larger window; the next tick recenters
            // it on the hero.
            Vector3 min = worldBounds.getMin();
            Vector3 max = worldBounds.getMax();
            min.X = min.X + min.X * zf;
            min.Y = min.Y + min.Y * zf;
            min.Z = min.Z + min.Z * zf;
            max.X = max.X + max.X * zf;
            max.Y = max.Y + max.Y * zf;
            max.Z = max.Z + max.Z * zf;
            worldBounds.setCorners(min, max);
        }

        // This method sprints left or right.
        private void AttemptSprint()
        {
            // A sprint starts only if the last one began at least secondsToSprint ago; MinValue
            // always passes this test.
            if (lastSprint <= DateTime.Now.AddSeconds(-secondsToSprint))
            {
                lastSprint = DateTime.Now;
                Program.getModel().Sprint(true);
            }
        }

        // This method does input for key ups.
        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            // Releasing A or D stops walking only while the game runs; a release during pause
            // leaves the direction as it was.
            if (Program.getModel().MBGameRunning)
            {
                // Walking Left or right.
                if (e.KeyCode == Keys.A ||
                    e.KeyCode == Keys.D)
                {
                    Program.getModel().setWalkingDirection(WalkDirection.None);
                }
            }
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e)
        {
            HandleKeyUp(sender, e);
        }

        /// <summary>
        /// This method is used to dispose of all components in the form, 
        /// and shut down the main XNA graphics loop.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mPanelMainView;

        /// <summary>Builds the form layout.</summary>
        private void InitializeComponent()
        {
            this.mPanelMainView = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // mPanelMainView
            // 
            this.mPanelMainView.AutoSize = true;
            this.mPanelMainView.Location = new System.Drawing.Point(-1, -1);
            this.mPanelMainView.Name = "mPanelMainView";
            this.mPanelMainView.Size = new System.Drawing.Size(1012, 733);
            this.mPanelMainView.TabIndex = 13;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 732);
            this.Controls.Add(this.mPanelMainView);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "Trace360: Jane Doe and John Roe";
            this.Load += new System.EventHandler(this.formLoad);
            this.KeyUp += new KeyEventHandler(MainForm_KeyUp);
            this.KeyDown += new KeyEventHandler(MainForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    } // class
} // namespace
