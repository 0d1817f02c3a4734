// Stand-in for UWBGL_XNA_Lib13's UWB_SceneNode: a node of the scene graph, as Trace360 uses it.
using Microsoft.Xna.Framework;

namespace UWBGL_XNA_Lib13
{
    public class UWB_SceneNode
    {
        public string mName;
        public UWB_Array<UWB_SceneNode> mChildNodes = new UWB_Array<UWB_SceneNode>();
        protected UWB_XFormInfo mXFormInfo = new UWB_XFormInfo();
        private UWB_Primitive mPrimitive;
        private Vector3 mVelocity;

        public UWB_SceneNode() : this("")
        {
        }

        public UWB_SceneNode(string name)
        {
            mName = name;
        }

        // The node's own transform: callers change it in place
        public UWB_XFormInfo getXFormInfo()
        {
            return mXFormInfo;
        }

        public void setXFormInfo(UWB_XFormInfo xf)
        {
            mXFormInfo = xf;
        }

        public void insertChildNode(UWB_SceneNode child)
        {
            mChildNodes.m_Array.Add(child);
        }

        public void setPrimitive(UWB_Primitive primitive)
        {
            mPrimitive = primitive;
        }

        public UWB_Primitive getPrimitive()
        {
            return mPrimitive;
        }

        public void setVelocity(Vector3 velocity)
        {
            mVelocity = velocity;
        }

        public void moveNodeByVelocity(float elapsedSeconds)
        {
            mXFormInfo.setTranslation(mXFormInfo.getTranslation() + mVelocity * elapsedSeconds);
        }

        // Draws the primitive, then the children, under the node's transform
        public void draw(eLevelofDetail lod, UWB_DrawHelper helper)
        {
            helper.pushModelTransform();
            mXFormInfo.setupModelStack(helper);
            if (mPrimitive != null)
                mPrimitive.draw(lod, helper);
            for (int i = 0; i < mChildNodes.count(); i++)
                mChildNodes.getItem(i).draw(lod, helper);
            helper.popModelTransform();
        }

        // The box, under the helper's transform, around the primitive and all the children
        public UWB_BoundingBox getBounds(UWB_DrawHelper helper, bool bDraw)
        {
            UWB_BoundingBox box = new UWB_BoundingBox();
            box.makeInvalid();
            // In this stub, bDraw is passed down but never read, so measuring draws nothing.
            getNodeBounds(this, ref box, helper, bDraw);
            return box;
        }

        // Adds the node's transformed box, and its children's, to box
        public void getNodeBounds(UWB_SceneNode node, ref UWB_BoundingBox box, UWB_DrawHelper helper, bool bDraw)
        {
            helper.pushModelTransform();
            node.mXFormInfo.setupModelStack(helper);
            if (node.mPrimitive != null)
            {
                UWB_BoundingBox own = (UWB_BoundingBox)node.mPrimitive.getBoundingVolume(helper.getLod());
                // All four corners are transformed, so a rotated child adds the box around its
                // turned outline, not just its two transformed extremes.
                foreach (Vector3 corner in own.corners())
                {
                    Vector3 point = corner;
                    helper.transformPoint(ref point);
                    box.add(new UWB_BoundingBox(point, point));
                }
            }
            for (int i = 0; i < node.mChildNodes.count(); i++)
                getNodeBounds(node.mChildNodes.getItem(i), ref box, helper, bDraw);
            helper.popModelTransform();
        }
    }
}
