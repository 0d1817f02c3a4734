/*
 * Defines a primitive shaped like a paddle: a narrow dark red handle topped by a wider blade, both
 * placed relative to the given point. It carries two axis-aligned boxes that split its height at
 * 2.5 units above that point. Drawing walks a private primitive list. getBoundingVolume returns
 * only the lower box, while getBoundingVolumes exposes the list holding both boxes.
 */
using System.Collections.Generic;
using UWBGL_XNA_Lib13;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Windows.Forms;

namespace Trace360
{
    public class CPaddle : UWB_Primitive
    {
        public CPaddle( Vector3 at )
        {
            prims = new UWB_PrimitiveList();

            // The handle is 0.5 wide and runs from at.Y to at.Y+1.5. For example, at (0,0) it
            // spans (-0.25,0) to (0.25,1.5).
            Vector3 first = new Vector3( at.X + ( -0.25f ), at.Y + ( 0f ), ( 0.0f ) );
            Vector3 second = new Vector3( at.X + ( 0.25f ), at.Y + ( 1.5f ), ( 0.0f ) );
            UWB_PrimitiveRectangle rect = new UWB_PrimitiveRectangle();
            rect.setCorners( first, second );
            rect.setFlatColor( new Color( new Color( 150, 0, 0 ), 255 ) );
            rect.setShadeMode( eShadeMode.enFlat );
            prims.append( rect );

            rect = new UWB_PrimitiveRectangle();

            // The blade sits directly on top of the handle and is 3 wide and 3 tall, running from
            // at.Y+1.5 to at.Y+4.5.
            first = new Vector3( at.X + ( -1.5f ), at.Y + 1.5f, ( 0.0f ) );
            second = new Vector3( at.X + ( 1.5f ), at.Y + 4.5f, ( 0.0f ) );
            rect.setCorners( first, second );
            rect.setFlatColor( new Color( new Color( 150, 0, 0 ), 255 ) );
            rect.setShadeMode( eShadeMode.enFlat );
            prims.append( rect );

            // Second hard-coded bound
            UWB_BoundingBox testBox = new UWB_BoundingBox();
            // This lower box is 3 wide like the blade, so beside the narrow handle it also covers
            // empty space.
            testBox.setCorners( new Vector3( at.X + ( -1.5f ), at.Y, ( 0.0f ) ),
                                new Vector3( at.X + ( 1.5f ), at.Y + 2.5f, ( 0.0f ) ) );
            mBound.Add( testBox );

            // And notice how we can create new bounding volumes with minimal code
            testBox = new UWB_BoundingBox();
            testBox.setCorners( new Vector3( at.X + ( -1.5f ), at.Y + 2.5f, ( 0.0f ) ),
                                new Vector3( at.X + ( 1.5f ), at.Y + 4.5f, ( 0.0f ) ) );
            mBound.Add( testBox );
        }

        /// <summary>
        /// Returns the first, lower box only; the upper box can be reached only through
        /// getBoundingVolumes.
        /// </summary>
        public override UWB_BoundingVolume getBoundingVolume( eLevelofDetail lod )
        {
            // Here's a composite showing the necessary addition of a list!!!
            return mBound[0];
        }

        /// <summary>
        /// Returns the field itself, so any changes a caller makes to the list change this paddle's
        /// bounds.
        /// </summary>
        public List<UWB_BoundingBox> getBoundingVolumes()
        {
            return mBound;
        }

        protected override void drawPrimitive( eLevelofDetail lod, UWB_DrawHelper drawHelper )
        {
            for( int i = 0; i < prims.count(); ++i )
            {
                prims.primitiveAt( i ).draw( lod, drawHelper );
            }
        }
        /// <summary>
        /// Shapes are drawn in list order, so the blade is drawn after the handle.
        /// </summary>
        UWB_PrimitiveList prims;

        // Add a bounding box to use
        List<UWB_BoundingBox> mBound = new List<UWB_BoundingBox>();
    }
}
