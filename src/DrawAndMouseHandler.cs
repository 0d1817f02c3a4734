using UWBGL_XNA_Lib13;   // Notice that we include our own code, too!
using UWBGL_WinForms_Lib1;
using Microsoft.Xna.Framework;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Trace360.Objects;

namespace Trace360
{
	/// <summary>
	/// Summary description for DrawAndMouseHandler.
	/// </summary>
	public class DrawAndMouseHandler : UWBGL_XNA_Lib13.UWB_XNAWindowHandler
	{  
		private const float		mfHalf  = 2.0f;		// Used in some computations for screenwindow
        private const float		mfScaleBig = 25.0f;	// Computation member for big scale
        private const float		mfScaleSmall = 22.5f;	// Computation member for small scale
        private const float		mfScaleBigAmt = 2.0f;	// Computation member for big scale amount
        private const float		mfScaleSmallAmt = 0.1f;	// Computation member for small scale amount
        private const float		mfDecreaseRatio = -0.02f;	// Computation member for decrease ratio
        private const float		mfIncreaseRatio = 0.02f;	// Computation member for increase ratio
        private const float		mfOne = 1;	// Default value of one for world coordinates.

        /// <summary>
        /// This is never assigned, so it is always 0. It only seeds the values passed by ref into
        /// the coordinate conversions.
        /// </summary>
        private int miZero;
		
		private	UWBGL_UIWindow				mWindow;
        
		public UWB_BoundingBox MWindowPub
		{
			get{ return m_WCWindow; }
		}

		/// <summary>
		/// Constructor
        /// </summary>
        public DrawAndMouseHandler()
		{
			mWindow = new UWBGL_UIWindow( true );
        }
           
        /// <summary>
        /// Initialize the graphics for the first time.  Also, set up the mouse.  Called when the
        /// handler is first attached.
        /// </summary>
        public bool Initialize(Control PlaceHolder )
        {
            // Returns false at the first step that fails. The handler is attached only if the form
            // control was replaced first.
            if( !mWindow.ReplaceFormControl( PlaceHolder.Handle ) )
                return ( false );
			if( !mWindow.AttachHandler( this ) )
				return ( false );

            return( true );
        }

		
		/// <summary>
		/// Draws the graphics.  Called whenever the OS tells us to redraw the graphics window.  This
		/// application has a "push" model where everytime something changes on the screen we call
		/// this function.  Other applications may have a main loop within this function.
		/// </summary>
		public override void DrawGraphics()
		{
            List<string> statusValues = new List<string>();
            int levelNumber;
            // The status bar shows level 1 only for enLevelSeaOne; every other level type shows 2.
            if( Program.getModel().CurrentLevel.MEnLevelType == enLevels.enLevelSeaOne )
            {
                levelNumber = 1;
            }
            else
            {
                levelNumber = 2;
            }
            statusValues.Add( Program.getModel().DrawStatusBar( levelNumber ) );
            statusValues.Add( Program.getModel().DrawControls() );

            // Begin our scene
            this.BeginScene( statusValues );

            // Load up our transformation matrix to transform us to NDC
            loadW2NDCXform();

			// Tell the model to draw itself.
			Program.getModel().drawModel();

            // Copy portion of screen for "viewing"
            Viewport actualViewport = UWB_XNAGraphicsSystem.m_TheAPI.GetViewport();
            int actualWidth = actualViewport.Width;
            int actualX = actualWidth - 150;
            int actualY = 0;
            // The inset maps the default world window, not the current one, so it keeps showing
            // the full default view however the main view has changed.
            base.loadW2NDCXform( base.MDefaultWCWindow.width(), base.MDefaultWCWindow.height() );
            UWB_XNAGraphicsSystem.m_TheAPI.ModifyViewport( actualX, actualY, 150, 150 );

            Program.getModel().drawModel();

			// End the scene and display it.
            this.EndSceneAndShow();
		}


        /// <summary>
        /// OnMouseButton is called each time the mouse button is pressed or released.  Most
        /// often, this is where we change what is drawn.
        /// </summary>
        /// <param name="down">true if the mouse down</param>
        /// <param name="e">information about the event including the location.</param>
        public override void OnMouseButton( bool down, MouseEventArgs e )
        {
            // All mouse buttons are ignored while the game is not running.
            if (Program.getModel().MBGameRunning )
            {
                if (e.Button == MouseButtons.Left)
                {
                    if( down )
                    {
                        Program.getModel().StartDrawingUserSegment();
                    }
                    else
                    {
                        Program.getModel().StopDrawingUserSegment();
                    }
                }
                else if( e.Button == MouseButtons.Right )
                {
                    // The right button acts only on release, so each click removes exactly one
                    // segment.
                    if( !down )
                    {
                        Program.getModel().RemoveLastUserDrawnSegment();
                    }
                }
            }
        }

        /// <summary>
        /// OnMouseMove is called each time the mouse is moved within the graphics window.
        /// </summary>
        /// <param name="e">information about the event including the location.</param>
        public override void OnMouseMove( MouseEventArgs e )
        {
            // Points are added only while the left button is held during the move, matching the
            // start and stop calls in OnMouseButton.
            if( e.Button == MouseButtons.Left )
            {
                float worldX = miZero;
                float worldY = miZero;
                this.hardwareToWorld( e.X, e.Y, ref worldX, ref worldY );
                Program.getModel().AddPointToUserDrawSegment( new Vector3( worldX, worldY, 0 ) );
            }
        }

        private void guiUpdate( MouseEventArgs e )
        {
        }

        private void rmbDownLeft( UWB_BoundingBox localBox, float fCompare )
        {
        }
        private void rmbDownRight( UWB_BoundingBox localBox, float fCompare )
        {
        }

        // Return the correct value based on which value is sent in...:)
        private Vector3 createVectorOnScale( Vector3 minOrMax, float fScale )
        {
            Vector3 returnVector = new Vector3( minOrMax.X, minOrMax.Y, minOrMax.Z );
            returnVector.X = returnVector.X * fScale;
            returnVector.Y = returnVector.Y * fScale;

            return ( returnVector );
        }
		
		private void moveViewBox ( MouseEventArgs e)
		{
        }
        /// <summary>
        /// Converts from the hardware values passed into the callbacks to world value (on our defined 
        /// WC window).
        /// </summary>
        /// <param name="iHardwareX">hardware x</param>
        /// <param name="iHardwareY">hardware y</param>
        /// <param name="fWorldX">world x, returned by reference</param>
        /// <param name="fWorldY">world y, returned by reference</param>
        private void hardwareToWorld(  int iHardwareX, int iHardwareY, ref float fWorldX, ref float fWorldY )
        {
            int iDeviceX = miZero;
            int iDeviceY = miZero;
            this.hardwareToDevice( iHardwareX, iHardwareY, ref iDeviceX, ref iDeviceY );
            this.deviceToWorld( iDeviceX, iDeviceY, ref fWorldX, ref fWorldY );
        }

	}
}
