// Stand-in for UWBGL_XNA_Lib13's UWB_XFormInfo: a node's transform in the plane, as Trace360 uses it.
using System;
using Microsoft.Xna.Framework;

namespace UWBGL_XNA_Lib13
{
    public class UWB_XFormInfo
    {
        private Vector3 mTranslation = Vector3.Zero;
        private Vector3 mScale = new Vector3(1, 1, 1);
        private Vector3 mPivot = Vector3.Zero;
        private float mRotationRadians;

        public void setTranslation(Vector3 translation)
        {
            mTranslation = translation;
        }

        public Vector3 getTranslation()
        {
            return mTranslation;
        }

        public void setScale(Vector3 scale)
        {
            mScale = scale;
        }

        public Vector3 getScale()
        {
            return mScale;
        }

        public void setPivot(Vector3 pivot)
        {
            mPivot = pivot;
        }

        public Vector3 getPivot()
        {
            return mPivot;
        }

        public void setRotationRadians(float radians)
        {
            mRotationRadians = radians;
        }

        public float getRotationInRadians()
        {
            return mRotationRadians;
        }

        public void setRotationDegrees(float degrees)
        {
            mRotationRadians = (float)(degrees * Math.PI / 180);
        }

        public float getRotationInDegrees()
        {
            return (float)(mRotationRadians * 180 / Math.PI);
        }

        // Follows the helper's model transform with this one: the translation,
        // then the rotation (counter-clockwise) and the scale about the pivot
        public void setupModelStack(UWB_DrawHelper helper)
        {
            float cos = (float)Math.Cos(mRotationRadians);
            float sin = (float)Math.Sin(mRotationRadians);
            float a = cos * mScale.X, b = -sin * mScale.Y;
            float c = sin * mScale.X, d = cos * mScale.Y;
            // In this stub, scale.Z, pivot.Z and translation.Z do not enter the transform, which
            // acts only in the plane, and rotation is about z alone.
            helper.multiplyModelTransform(a, b, c, d,
                mTranslation.X + mPivot.X - (a * mPivot.X + b * mPivot.Y),
                mTranslation.Y + mPivot.Y - (c * mPivot.X + d * mPivot.Y));
        }
    }
}
