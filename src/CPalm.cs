/*
 * Builds a scene node for a black hand: a circle centered on the given point and a small rectangle
 * just to its right. The point is set as the pivot, so rotating the node turns the hand about the
 * circle's center.
 */
using System.Windows.Forms;
using UWBGL_XNA_Lib13;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Trace360
{
    public class CPalm : UWB_SceneNode
    {
        public CPalm( Vector3 at )
        {
            mName = "Palm";

            UWB_PrimitiveList prims = new UWB_PrimitiveList();

            // "Thumb"
            UWB_PrimitiveCircle circle = new UWB_PrimitiveCircle();
            circle.setCenter( at );
            circle.setRadius( 0.55f );
            circle.setFlatColor( Color.Black );
            circle.setShadeMode( eShadeMode.enFlat );
            prims.append( circle );

            // "Hand"
            UWB_PrimitiveRectangle rect = new UWB_PrimitiveRectangle();
            // The rectangle spans x from at.X+0.5 to at.X+1 and y from at.Y-0.5 to at.Y+0.5. It
            // overlaps the 0.55-radius circle by 0.05 on its left edge.
            Vector3 first = new Vector3( at.X + ( 0.5f ), at.Y + ( -0.5f ), ( 0.0f ) );
            Vector3 second = new Vector3( at.X + ( 1f ), at.Y + ( 0.5f ), ( 0.0f ) );
            rect.setCorners( first, second );
            rect.setFlatColor( new Color( 0, 0, 0, 255 ) );
            rect.setShadeMode( eShadeMode.enFlat );
            prims.append( rect );

            // Set and set the pivot
            setPrimitive( prims );
            mXFormInfo.setPivot( at );
        }
    }
}
