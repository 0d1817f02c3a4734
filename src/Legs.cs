using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using UWBGL_XNA_Lib13;

namespace Trace360
{
    /// <summary>
    /// A leg is one rectangle 3.5 tall hanging below `at`, pivoted at `at`, with a CCalf child
    /// attached at its lower end.
    /// </summary>
    public class CLeg : UWB_SceneNode
    {
        public CLeg(Vector3 at, String name) : base(name)
        {
            // A leg is a square and another leg is attached at the bottom.
            UWB_PrimitiveList legList = new UWB_PrimitiveList();
            // For example, at (0, -3.5) the leg covers y -7..-3.5.
            Vector3 legRectMin = new Vector3(at.X - 0.5f, at.Y - 3.5f, 0);
            Vector3 legRectMax = new Vector3(at.X + 0.5f, at.Y, 0);
            UWB_PrimitiveRectangle recLeg = new UWB_PrimitiveRectangle();
            recLeg.setCorners(legRectMin, legRectMax);
            recLeg.setFlatColor(Color.Yellow);
            recLeg.setShadeMode(eShadeMode.enFlat);
            legList.append(recLeg);            
            this.setPrimitive(legList);

			// note that one usually calls setPrimtive before calling setPivot, or 
			// the entire leg, which is then defined con respecto to the pivot point, will do weird stuff.
			// Try commenting the next line and see the weird stuff you get, then you will understand.
			this.getXFormInfo().setPivot(at); // establece punto de rotación

            // The calf is placed at the leg's bottom edge. Because it is a child, it follows the
            // leg's rotation about the hip.
            Vector3 calfAt = new Vector3(at.X, at.Y - 3.5f, 0);
            UWB_SceneNode calfNode = new CCalf(calfAt);
            this.insertChildNode(calfNode);// add the calf as a child
		} // ()


        /// <summary>
        /// The calf is the only child inserted, so these accessors depend on it staying at index 0.
        /// </summary>
        public UWB_XFormInfo GetCalfXform()
        {
            return this.mChildNodes.m_Array[0].getXFormInfo();
        }

        public void SetCalfXform(UWB_XFormInfo xf)
        {
            this.mChildNodes.m_Array[0].setXFormInfo(xf);
        }

        public UWB_SceneNode GetCalfNode()
        {
            return this.mChildNodes.m_Array[0];
        }

	} // class

} // namespace
