/*
 * Builds a torso scene node from a yellow body rectangle, a short neck rectangle above it and a
 * textured, blended circle as the head, all placed around the given point, which is also the
 * pivot. The accessor pairs read this node's child list at fixed positions: index 2 is treated as
 * the head and index 0 as the body. They therefore depend on the order in which children are
 * inserted into this node elsewhere.
 */
using UWBGL_XNA_Lib13;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Trace360
{
    public class CTorso : UWB_SceneNode
    {
        public CTorso( Vector3 at, string name ) : base( name )
        {
            UWB_PrimitiveList prims = new UWB_PrimitiveList();

            UWB_PrimitiveRectangle rect = new UWB_PrimitiveRectangle();
            // The body is 8 units tall and centered on at, running from at.Y-4 to at.Y+4.
            Vector3 first = new Vector3( at.X + ( -0.5f ), at.Y + ( -4f ), at.Z + ( 0f ) );
            Vector3 second = new Vector3( at.X + ( 0.5f ), at.Y + ( 4f ), at.Z + ( 0f ) );
            rect.setCorners( first, second );
            rect.setFlatColor( Color.Yellow );
            rect.setShadeMode( eShadeMode.enFlat );
            prims.append( rect );

            rect = new UWB_PrimitiveRectangle();
            // The neck continues from the body's top edge at at.Y+4 up to at.Y+5.
            first = new Vector3( at.X + ( -0.5f ), at.Y + ( 4f ), at.Z + ( 0f ) );
            second = new Vector3( at.X + ( 0.5f ), at.Y + ( 5f ), at.Z + ( 0f ) );
            rect.setCorners( first, second );
            rect.setFlatColor( Color.Yellow );
            rect.setShadeMode( eShadeMode.enFlat );
            prims.append( rect );

            // NOTE:  Setting up the ball
            UWB_PrimitiveCircle ball = new UWB_PrimitiveCircle();
            // The head's center is at at.Y+6.5, so with radius 2.75 its bottom edge reaches
            // at.Y+3.75 and overlaps the neck and the top of the body.
            ball.setCenter( at.X + ( 0f ), at.Y + ( 6.5f ), at.Z + 0f );
            ball.setRadius( 2.75f );
            ball.setTextureFileName( "Smile" );
            ball.enableTexturing( true );
            ball.enableBlending( true );
            ball.setShadeMode( eShadeMode.enFlat );

            prims.append( ball );

            setPrimitive( prims );
            mXFormInfo.setPivot( at );
        }

        /// <summary>
        /// Indexes the child array directly. This constructor inserts no children, so the call
        /// relies on at least three children having been added to this node after construction.
        /// </summary>
        public UWB_XFormInfo GetHeadXform()
        {
            return this.mChildNodes.m_Array[2].getXFormInfo();
        }

        public void SetHeadXform( UWB_XFormInfo xf )
        {
            this.mChildNodes.m_Array[2].setXFormInfo( xf );
        }

        public UWB_SceneNode GetHeadNode()
        {
            return this.mChildNodes.m_Array[2];
        }

        /// <summary>
        /// Uses the same fixed-index lookup as the head accessors, here at index 0.
        /// </summary>
        public UWB_XFormInfo GetBodyXform()
        {
            return this.mChildNodes.m_Array[0].getXFormInfo();   // Gets the body
        }

        public void SetBodyXform( UWB_XFormInfo xf )
        {
            this.mChildNodes.m_Array[0].setXFormInfo( xf );   // Sets the body
        }

        public UWB_SceneNode GetBodyNode()
        {
            return this.mChildNodes.m_Array[0];
        }
    }
}
