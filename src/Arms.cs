using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using UWBGL_XNA_Lib13;

namespace Trace360
{
    /// <summary>
    /// A scene node built from two overlapping rectangles hanging down from `at`, with a CPalm as
    /// its only child. The pivot is `at`, so rotations swing the arm about its top end.
    /// </summary>
    public class CArm : UWB_SceneNode
    {
        // Represents a circle we will use for collision detection
        private UWB_PrimitiveCircle mCircle;
        // Represents the palm
        private CPaddle mPaddle;
        // Which f the two shapes to show
        private bool showCircle;
        private bool showPaddle;
        // The movement factor
        private float moveBy = -0.05f;

		// constructor
        public CArm(Vector3 at, String name) : base(name)
        {
            // An arm is a square with an additional square below it, to form a T.
            UWB_PrimitiveList armList = new UWB_PrimitiveList();
            // The corners run from at.Y down to at.Y - 3. For example, at (0, 3.25) the rectangle
            // covers x -0.5..0.5 and y 3.25..0.25.
            Vector3 armRectMin = new Vector3(at.X - 0.5f, at.Y, 0);
            Vector3 armRectMax = new Vector3(at.X + 0.5f, at.Y - 3.0f, 0);
            UWB_PrimitiveRectangle recArm = new UWB_PrimitiveRectangle();
            recArm.setCorners(armRectMin, armRectMax);
            recArm.setFlatColor(Color.Yellow);
            recArm.setShadeMode(eShadeMode.enFlat);
            armList.append(recArm);

            // Adds a panel that faces forward.
            recArm = new UWB_PrimitiveRectangle();
            // This rectangle is the same width but 5.5 long, so it covers the first one completely
            // and reaches past the palm's attachment point.
            recArm.setCorners(new Vector3(at.X - 0.5f, at.Y, 0), new Vector3(at.X + 0.5f, at.Y - 5.5f, 0));
            recArm.setFlatColor(Color.Yellow);
            recArm.setShadeMode(eShadeMode.enFlat);
            armList.append(recArm);
            
            // add the arm Rectangle we built, and the palm Rectangle
            this.setPrimitive(armList);


			// note that one usually calls setPrimtive before calling setPivot, or 
			// the entire Arm, which is then defined con respecto to the pivot point, will do weird stuff.
			// Try commenting the next line and see the weird stuff you get, then you will understand.
			this.getXFormInfo().setPivot(at); // establece punto de rotación

            // The palm hangs 4 units below the pivot, inside the span of the longer rectangle.
            Vector3 palmAt = new Vector3(at.X, at.Y - 4.0f, 0);
            UWB_SceneNode palmNode = new CPalm(palmAt);
            this.insertChildNode(palmNode);

		} // ()

        /// <summary>
        /// The palm is the first child inserted by the constructor, so it is at index 0. Inserting
        /// another child before it would make these accessors return that child instead.
        /// </summary>
        public UWB_XFormInfo GetPalmXform()
        {
            return this.mChildNodes.m_Array[0].getXFormInfo();
        }

        public void SetPalmXform(UWB_XFormInfo xf)
        {
            this.mChildNodes.m_Array[0].setXFormInfo(xf);
        }

        public UWB_SceneNode GetPalmNode()
        {
            return this.mChildNodes.m_Array[0];
        }

        // Which shape should we show?
        public void setMovingCircleVisiblity(bool show)
        {
            showCircle = show;
            mCircle.setVisible(show);
        }

        // Which shape should we show?
        public void setPaddleVisiblity(bool show)
        {
            showPaddle = show;
            mPaddle.setVisible(show);
        }

        // This method moves the circle when it hits the arm
        public void MoveCircle()
        {
            // If the circle is showing
            if (showCircle)
            {
                // Get the ball center
                Vector3 circleCenter = mCircle.getLocation();
                // Lets get the primitives that make up our arm.
                UWB_PrimitiveList armBody = (this.getPrimitive() as UWB_PrimitiveList);
                
                // store where our arm is
                float armMinX = 999;
                // These start values are replaced by the first rectangle whose corners lie within
                // ±999.
                float armMaxX = -999;

                // Loop through the arm and figure out the arm bounds.
                for (int i = 0; i < armBody.count(); ++i)
                {                    
                    // Only rectangles count toward the bounds. For each one, corners[0] is taken
                    // as the left edge and corners[1] as the right edge.
                    if (armBody.primitiveAt(i) is UWB_PrimitiveRectangle)
                    {
						UWB_PrimitiveRectangle armRect = (UWB_PrimitiveRectangle)armBody.primitiveAt(i);
						// Get the left and right corners
                        List<Vector3> corners = armRect.getCorners();
                        // The min must be the leftmost corner.
                        if (corners[0].X < armMinX)
                        {
                            armMinX = corners[0].X;
                        }
                        // The max must be the rightmost corner.
                        if (corners[1].X > armMaxX)
                        {
                            armMaxX = corners[1].X;
                        }
                    } //if
                } // for i
                // The circle has hit the right side.
                if (circleCenter.X + mCircle.getRadius() >= armMaxX)
                {
                    // Move in the opposite direction.
                    moveBy *= -1;
                    // Move the ball
                    circleCenter.X = armMaxX - mCircle.getRadius() + moveBy;
                } // if max
                // The circle has hit the left side
                else if (circleCenter.X - mCircle.getRadius() <= armMinX)
                {
                    // Move in the opposite direction.
                    moveBy *= -1;
                    // Move the ball
                    circleCenter.X = mCircle.getRadius() + armMinX + moveBy;
                } // else if
                // After a bounce, moveBy has already been applied once while clamping, so it is
                // applied twice in total. For example, with radius 0.2, armMaxX 0.5 and moveBy
                // flipping to -0.05, the clamp gives 0.25 and this line gives 0.2.
                mCircle.setCenter(new Vector3(circleCenter.X + moveBy, circleCenter.Y, circleCenter.Z));
            } // if
        } // ()

        /// <summary>
        /// Returns the bounding volumes of the first CPaddle found in the primitive list. If there
        /// is none, it returns a new empty list.
        /// </summary>
        public List<UWB_BoundingBox> GetPaddleBounds(UWB_DrawHelper helper)
        {
		    List<UWB_BoundingBox> res = new List<UWB_BoundingBox>();
		    UWB_PrimitiveList plist = (this.getPrimitive() as UWB_PrimitiveList);
		    for (int i=0;i<plist.count();++i)
		    {
			    if(plist.primitiveAt(i) is CPaddle)
			    {
				    CPaddle ex = plist.primitiveAt(i) as CPaddle;
				    res = ex.getBoundingVolumes();
				    break;
			    }		
		    }
		    return res;
	    } // ()

        /// <summary>
        /// Returns the low-detail bounding volume of the first circle in the primitive list. If
        /// there is none, it returns a newly constructed box.
        /// </summary>
        public UWB_BoundingBox GetMovingBallBounds(UWB_DrawHelper helper)
        {
            UWB_BoundingBox res = new UWB_BoundingBox();
            UWB_PrimitiveList plist = (this.getPrimitive() as UWB_PrimitiveList);
            for (int i = 0; i < plist.count(); ++i)
            {
                if (plist.primitiveAt(i) is UWB_PrimitiveCircle)
                {
                    UWB_PrimitiveCircle ex = plist.primitiveAt(i) as UWB_PrimitiveCircle;
                    res = (UWB_BoundingBox)ex.getBoundingVolume(eLevelofDetail.eLODLow);
                    break;
                }
            }
            return res;
        } // ()

    } // class
} // namespace
