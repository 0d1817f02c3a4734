/*
 * Builds a scene node holding one flat yellow rectangle that hangs below the given point. That
 * point is also set as the pivot for the node's transform.
 */
using UWBGL_XNA_Lib13;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Trace360
{
    public class CCalf : UWB_SceneNode
    {
        public CCalf( Vector3 at )
        {
            mName = "Calf";
            
            UWB_PrimitiveList prims = new UWB_PrimitiveList();

            UWB_PrimitiveRectangle rect = new UWB_PrimitiveRectangle();
            // The corners span x from at.X-0.5 to at.X+0.5 and y from at.Y-3 to at.Y, with z
            // forced to 0. For example, at (0,0) the rectangle runs from (-0.5,-3) to (0.5,0).
            Vector3 first = new Vector3( ( at.X - 0.5f ), ( at.Y - 3f ), ( 0.0f ) );
            Vector3 second = new Vector3( ( at.X + 0.5f ), ( at.Y - 0f ), ( 0.0f ) );
            rect.setCorners( first, second );
            rect.setFlatColor( Color.Yellow );
            rect.setShadeMode( eShadeMode.enFlat );
            prims.append( rect );

            setPrimitive( prims );
            mXFormInfo.setPivot( at );
        }
    }
}
