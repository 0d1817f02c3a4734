using UWBGL_XNA_Lib13;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Windows.Forms;

namespace Trace360
{
    /// <summary>
    /// Wraps a CArm so it can be handled as a primitive. Each update makes the arm fall, spin, and
    /// counter-rotate its palm.
    /// </summary>
    public class CPrimitiveArm : UWB_Primitive
    {
        // Here's a single arm
        public CPrimitiveArm( float x, float y, float z )
        {
            mBound = new UWB_BoundingBox();
            mArm = new CArm( new Vector3( x, y, z ), "Arm" );
            mArm.setVelocity( getVelocity() );
            UWB_XFormInfo xf = mArm.getXFormInfo();
            // One random scale between 0.3 and 0.6 is chosen at construction and used for both X
            // and Y so the arm keeps its proportions. Z stays 1.
            float random = UWB_Utility.UWB_RandomNumber( 0.3f, 0.6f );
            xf.setScale( new Vector3( random, random, 1.0f ) );
            mArm.setXFormInfo( xf );
        }

        // Modify update(...) to apply gravity and to rotate arm and palm
        public override void update( float elapsedSeconds )
        {
            // Update arm node y velocity (add gravity)
            Vector3 v = getVelocity();
            // A random 3.5–5 is subtracted from the Y velocity on every call, whatever
            // elapsedSeconds is.
            v.Y -= UWB_Utility.UWB_RandomNumber( 3.5f, 5.0f );
            setVelocity( v );
            mArm.setVelocity( getVelocity() );
            mArm.moveNodeByVelocity( elapsedSeconds );  // Update the position

            // Now rotate arm some... 20-60 degrees / sec
            UWB_XFormInfo xf = mArm.getXFormInfo();
            // The arm turns by a rate redrawn each call between 20 and 60 degrees per second,
            // added to its current angle.
            float newValue = elapsedSeconds * UWB_Utility.UWB_RandomNumber( 20.0f, 60.0f ) + xf.getRotationInDegrees();
            xf.setRotationDegrees( newValue );
            mArm.setXFormInfo( xf );

            // Now to make the palm rotate... get palm and rotate
            UWB_SceneNode palm = mArm.GetPalmNode();
            xf = palm.getXFormInfo();
            // The palm turns the other way, at 50–100 degrees per second, on top of the arm's
            // rotation.
            newValue = elapsedSeconds * UWB_Utility.UWB_RandomNumber( -50.0f, -100.0f ) + xf.getRotationInDegrees();
            xf.setRotationDegrees( newValue );
            palm.setXFormInfo( xf );
        }

        public override UWB_BoundingVolume getBoundingVolume( eLevelofDetail lod )
        {
            UWB_XNADrawHelper helper = new UWB_XNADrawHelper();
            UWB_BoundingBox box = mBound;
            mArm.getNodeBounds( mArm, ref box, helper, true );

            return box;
        }

        // Have to make compiler happy
        protected override void drawPrimitive( eLevelofDetail lod, UWB_DrawHelper drawHelper )
        {
            mArm.draw( lod, drawHelper  );
        }

        private CArm mArm;
        private UWB_BoundingBox mBound;
    }
}
