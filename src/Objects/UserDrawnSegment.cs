/*
 * Turns a stream of positions into a chain of pink circles. A sparse list of representative
 * circles, at least 6 units apart, records the path, while a denser display list fills the gaps so
 * the stroke draws as a continuous line. Draw renders only the display list. The representative
 * list is exposed to other code and can be replaced through its setter.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using UWBGL_XNA_Lib13;

namespace Trace360.Objects
{
    class UserDrawnSegment : UWB_SceneNode
    {
        public UserDrawnSegment()
        {
            mDisplayPrims = new List<UWB_PrimitiveCircle>();
            mRepPoints = new List<UWB_PrimitiveCircle>();
            mCircleRadius = 1.5f;
            mCircleColor = Color.Pink;
        }

        public void Draw( eLevelofDetail lod, UWB_DrawHelper helper )
        {
            mDisplayPrims.ForEach( c => c.draw( lod, helper ) );
        }

        public void AddPoint( Vector3 pos )
        {
            // Distance is measured from the last representative point, not the last display
            // circle. Moves shorter than 4 radii (6 units) are therefore dropped entirely.
            if( mRepPoints.Count > 0 )
            {
                Vector3 thisPos = mRepPoints[mRepPoints.Count - 1].getLocation();
                Vector3 movement = pos - thisPos;
                float distance = movement.Length();

                if( distance >= 4 * mCircleRadius )
                {
                    mRepPoints.Add( makeNewCircle( pos ) );

                    movement.Normalize();

                    float overlap = mCircleRadius - ( mCircleRadius * .75f );
                    // With radius 1.5 the spacing is 1.125. For example, a 6-unit move gives
                    // round(5.33) = 5, minus one is 4, placing circles at 1.5, 3, 4.5 and 6 along
                    // the move; the last one lands on pos.
                    int insertPoints = Convert.ToInt32( distance / ( mCircleRadius - overlap ) );
                    insertPoints = Math.Max( 1, insertPoints - 1 );

                    for( int i = 1; i <= insertPoints; i++ )
                    {
                        Vector3 newLocation = thisPos + movement * ( distance * ( (float)i / insertPoints ) );
                        this.mDisplayPrims.Add( makeNewCircle( newLocation ) );
                    }
                }
            }
            else
            {
                // The first point goes into both lists, so the stroke starts with a visible circle
                // and later distances have a reference point.
                mRepPoints.Add( makeNewCircle( pos ) );
                this.mDisplayPrims.Add( makeNewCircle( pos ) );
            }
        }

        private UWB_PrimitiveCircle makeNewCircle( Vector3 point )
        {
            UWB_PrimitiveCircle newCircle = new UWB_PrimitiveCircle();
            newCircle.setCenter( point );
            newCircle.setRadius( mCircleRadius );
            newCircle.setFlatColor( mCircleColor );

            return newCircle;
        }

        public List<UWB_PrimitiveCircle> RepresentativePoints
        {
            get { return this.mRepPoints; }
            set { this.mRepPoints = value; }
        }

        float mCircleRadius;
        Color mCircleColor;
        List<UWB_PrimitiveCircle> mDisplayPrims;
        List<UWB_PrimitiveCircle> mRepPoints;
    }
}
