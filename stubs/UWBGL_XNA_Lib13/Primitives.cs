// Stand-in for UWBGL_XNA_Lib13's primitives: circles, rectangles and lists of them, as Trace360 uses them.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace UWBGL_XNA_Lib13
{
    public abstract class UWB_Primitive
    {
        // No texture art ships with the game: a textured shape draws blank in this colour
        private static readonly Color mBlankTexture = new Color(240, 240, 240);

        protected Vector3 mLocation;
        protected Vector3 mVelocity;
        protected bool mVisible = true;
        protected bool mDrawBoundingVolume;
        protected Color mFlatColor = Color.Black;
        protected Color mShadingColor;
        protected eShadeMode mShadeMode;
        protected string mTextureFileName;
        protected bool mTexturing;
        /// <summary>
        /// In this stub, the shading colour, shade mode, texture file name and blending are stored
        /// but never read when drawing. Only the flat colour is used, or the blank colour when
        /// texturing is on.
        /// </summary>
        protected bool mBlending;

        public void setVisible(bool visible)
        {
            mVisible = visible;
        }

        public void setDrawBoundingVolume(bool draw)
        {
            mDrawBoundingVolume = draw;
        }

        public void setFlatColor(Color color)
        {
            mFlatColor = color;
        }

        public void setShadingColor(Color color)
        {
            mShadingColor = color;
        }

        public void setShadeMode(eShadeMode mode)
        {
            mShadeMode = mode;
        }

        public void setTextureFileName(string fileName)
        {
            mTextureFileName = fileName;
        }

        public void enableTexturing(bool on)
        {
            mTexturing = on;
        }

        public void enableBlending(bool on)
        {
            mBlending = on;
        }

        public void setVelocity(Vector3 velocity)
        {
            mVelocity = velocity;
        }

        public Vector3 getVelocity()
        {
            return mVelocity;
        }

        public virtual void update(float elapsedSeconds)
        {
            mLocation += mVelocity * elapsedSeconds;
        }

        public void draw(eLevelofDetail lod, UWB_DrawHelper helper)
        {
            if (!mVisible)
                return;
            drawPrimitive(lod, helper);
            // In this stub, the bounding box is outlined in the flat colour and in the same model
            // space as the shape.
            if (mDrawBoundingVolume)
                helper.drawShape(((UWB_BoundingBox)getBoundingVolume(lod)).corners(), mFlatColor, false);
        }

        public abstract UWB_BoundingVolume getBoundingVolume(eLevelofDetail lod);

        protected abstract void drawPrimitive(eLevelofDetail lod, UWB_DrawHelper helper);

        // The colour the shape is filled with
        protected Color fillColor()
        {
            return mTexturing ? mBlankTexture : mFlatColor;
        }
    }

    public class UWB_PrimitiveCircle : UWB_Primitive
    {
        private const int miSides = 32;
        private float mRadius;

        public void setCenter(Vector3 center)
        {
            mLocation = center;
        }

        public void setCenter(float x, float y, float z)
        {
            mLocation = new Vector3(x, y, z);
        }

        public Vector3 getLocation()
        {
            return mLocation;
        }

        public void setRadius(float radius)
        {
            mRadius = radius;
        }

        public float getRadius()
        {
            return mRadius;
        }

        public override UWB_BoundingVolume getBoundingVolume(eLevelofDetail lod)
        {
            Vector3 corner = new Vector3(mRadius, mRadius, 0);
            return new UWB_BoundingBox(mLocation - corner, mLocation + corner);
        }

        protected override void drawPrimitive(eLevelofDetail lod, UWB_DrawHelper helper)
        {
            // In this stub, a circle is drawn as a 32-sided polygon for every lod.
            Vector3[] points = new Vector3[miSides];
            for (int i = 0; i < miSides; i++)
            {
                double angle = 2 * Math.PI * i / miSides;
                points[i] = mLocation + new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0) * mRadius;
            }
            helper.drawShape(points, fillColor(), true);
        }
    }

    public class UWB_PrimitiveRectangle : UWB_Primitive
    {
        private UWB_BoundingBox mCorners = new UWB_BoundingBox();

        public void setCorners(Vector3 a, Vector3 b)
        {
            mCorners.setCorners(a, b);
        }

        // [0] the min corner, [1] the max corner
        public List<Vector3> getCorners()
        {
            return new List<Vector3> { mCorners.getMin(), mCorners.getMax() };
        }

        public override UWB_BoundingVolume getBoundingVolume(eLevelofDetail lod)
        {
            return new UWB_BoundingBox(mCorners.getMin(), mCorners.getMax());
        }

        protected override void drawPrimitive(eLevelofDetail lod, UWB_DrawHelper helper)
        {
            helper.drawShape(mCorners.corners(), fillColor(), true);
        }
    }

    public class UWB_PrimitiveList : UWB_Primitive
    {
        private List<UWB_Primitive> mPrimitives = new List<UWB_Primitive>();

        public void append(UWB_Primitive primitive)
        {
            mPrimitives.Add(primitive);
        }

        public int count()
        {
            return mPrimitives.Count;
        }

        public UWB_Primitive primitiveAt(int i)
        {
            return mPrimitives[i];
        }

        // The union of its members' boxes
        public override UWB_BoundingVolume getBoundingVolume(eLevelofDetail lod)
        {
            UWB_BoundingBox box = new UWB_BoundingBox();
            // In this stub, an empty list returns this emptied box, with min at float.MaxValue and
            // max at -float.MaxValue, not a zero-sized box.
            box.makeInvalid();
            foreach (UWB_Primitive primitive in mPrimitives)
                box.add((UWB_BoundingBox)primitive.getBoundingVolume(lod));
            return box;
        }

        protected override void drawPrimitive(eLevelofDetail lod, UWB_DrawHelper helper)
        {
            foreach (UWB_Primitive primitive in mPrimitives)
                primitive.draw(lod, helper);
        }
    }
}
