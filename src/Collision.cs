/*
 * Plays a short spin-and-scale animation on one scene node, driven by a WinForms timer. Each tick
 * adds 9 degrees of rotation and recomputes a uniform x/y scale from the new angle. After 40 ticks
 * the timer turns itself off and the counter resets, so Start can play the animation again.
 */
using System;
using System.Windows.Forms;
using UWBGL_XNA_Lib13;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Trace360
{
    public class Collision
    {
        public Collision( UWB_SceneNode actOn )
        {
            node = actOn;
            // Ticks come every 25 ms, so the 40 ticks take about one second and add 360 degrees in
            // total.
            t.Interval = 25;
            t.Tick += new EventHandler( t_Tick );
        }

        public void Start()
        {
            t.Enabled = true;
        }


        // Timer event helper
        private void t_Tick( object sender, EventArgs e )
        {
            if( animations >= 40 )
            {
                t.Enabled = false;
                animations = 0;
                return;
            }

            UWB_XFormInfo mXF = node.getXFormInfo();
            float rt = mXF.getRotationInDegrees();
            rt += 9;
            if( rt > 360 )
            {
                rt -= 360;
            }
            mXF.setRotationDegrees( rt );
            mXF.setScale( new Vector3( (float)Math.Sin( ( rt - 90 ) / 360 ),
                                       (float)Math.Sin( ( rt - 90 ) / 360 ),
                                       0.0f ) );
            node.setXFormInfo( mXF );
            animations++;
        }

        Timer t = new Timer();
        int animations = 0;
        UWB_SceneNode node;
    }
}
