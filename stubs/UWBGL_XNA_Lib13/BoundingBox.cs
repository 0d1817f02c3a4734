// Stand-in for UWBGL_XNA_Lib13's bounding volumes: an axis-aligned box, as Trace360 uses it.
using System;
using Microsoft.Xna.Framework;

namespace UWBGL_XNA_Lib13
{
    public class UWB_BoundingVolume
    {
    }

    public class UWB_BoundingBox : UWB_BoundingVolume
    {
        public Vector3 MPointMin { get; set; }
        public Vector3 MPointMax { get; set; }

        public UWB_BoundingBox()
        {
        }

        public UWB_BoundingBox(Vector3 a, Vector3 b)
        {
            setCorners(a, b);
        }

        // Min and max are kept whatever order the corners come in
        public void setCorners(Vector3 a, Vector3 b)
        {
            MPointMin = lower(a, b);
            MPointMax = upper(a, b);
        }

        public Vector3 getMin()
        {
            return MPointMin;
        }

        public Vector3 getMax()
        {
            return MPointMax;
        }

        public float width()
        {
            return MPointMax.X - MPointMin.X;
        }

        public float height()
        {
            return MPointMax.Y - MPointMin.Y;
        }

        // Boxes that only touch meet: the hero's feet rest on a platform's top
        public bool intersects(UWB_BoundingBox box)
        {
            return MPointMin.X <= box.MPointMax.X && box.MPointMin.X <= MPointMax.X
                && MPointMin.Y <= box.MPointMax.Y && box.MPointMin.Y <= MPointMax.Y;
        }

        // An empty box: it meets nothing, and adding a box to it gives that box
        public void makeInvalid()
        {
            MPointMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            MPointMax = new Vector3(-float.MaxValue, -float.MaxValue, -float.MaxValue);
        }

        // Grows to the union of both boxes
        public void add(UWB_BoundingBox box)
        {
            MPointMin = lower(MPointMin, box.MPointMin);
            MPointMax = upper(MPointMax, box.MPointMax);
        }

        // The four corners in the plane, counter-clockwise from min
        internal Vector3[] corners()
        {
            return new Vector3[] { MPointMin, new Vector3(MPointMax.X, MPointMin.Y, MPointMin.Z),
                MPointMax, new Vector3(MPointMin.X, MPointMax.Y, MPointMax.Z) };
        }

        private static Vector3 lower(Vector3 a, Vector3 b)
        {
            return new Vector3(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));
        }

        private static Vector3 upper(Vector3 a, Vector3 b)
        {
            return new Vector3(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));
        }
    }
}
