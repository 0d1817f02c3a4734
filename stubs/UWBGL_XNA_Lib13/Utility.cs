// Stand-in for UWBGL_XNA_Lib13's UWB_Utility, UWB_Clock and UWB_Array: the members Trace360 calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UWBGL_XNA_Lib13
{
    public class UWB_Utility
    {
        private static Random mRandom = new Random();

        // Uniform between the two bounds, given in either order
        public static float UWB_RandomNumber(float min, float max)
        {
            return min + (float)mRandom.NextDouble() * (max - min);
        }
    }

    public class UWB_Clock
    {
        private Stopwatch mWatch = Stopwatch.StartNew();

        // Seconds since the last call, or since the clock was made
        public float getSecondsElapsed()
        {
            float seconds = (float)mWatch.Elapsed.TotalSeconds;
            mWatch.Restart();
            return seconds;
        }
    }

    public class UWB_Array<T>
    {
        public List<T> m_Array = new List<T>();

        public int count()
        {
            return m_Array.Count;
        }

        public T getItem(int i)
        {
            return m_Array[i];
        }
    }
}
