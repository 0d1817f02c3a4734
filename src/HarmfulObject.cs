/*
 * Builds a level object that draws a small fixed cluster of circles. The constructor gets three
 * positions around the origin from randomLocations. randomObjects turns each position into a
 * visible circle of radius 10 and collects them into one primitive list. Draw renders that list at
 * high detail and then calls the base class's drawing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using UWBGL_XNA_Lib13;

namespace Trace360
{
    public class HarmfulObject : LevelObject
    {
        #region members
        /// <summary>
        /// Number of circles created; randomLocations loops this many times.
        /// </summary>
        const int miMaxObjects = 3; 
        UWB_Primitive mPrimitiveList;
        #endregion

        #region constructors
        public HarmfulObject()
            : base()
        {
            
            List<Vector3> pList = randomLocations(Vector3.Zero);

            mPrimitiveList = randomObjects(pList);  
        }
        #endregion

        #region methods 

        /// <summary>
        /// returns pseudo-random locations around the given starting location
        /// </summary>
        /// <param name="startingLoc"></param>
        /// <returns></returns>
        private List<Vector3> randomLocations(Vector3 startingLoc)
        {
            List<Vector3> list = new List<Vector3>();
            Random random = new Random();
            for (int i = 0; i < miMaxObjects; i++)
            {
                Vector3 vec = new Vector3();
                // Reseeding with the loop index means each offset depends only on i, so every
                // instance gets the same three positions.
                random = new Random(i);
                int num;
                // Even indices get an offset from 0 to 99 and odd ones from -99 to 0, placing
                // points on both sides of the start.
                if(i%2 == 0)
                {
                    num = random.Next(100);    
                }
                else
                {
                    num = -random.Next(100);
                }
                // X and Y get the same offset, so the points lie on the diagonal through
                // startingLoc; Z stays 0 and ignores startingLoc.Z.
                vec.X = startingLoc.X + num;
                vec.Y = startingLoc.Y + num;
                list.Add(vec);
            }

            return list;
        }

        /// <summary>
        /// sets up a visible circle at each location and returns a primitive list
        /// </summary>
        /// <param name="rLocations"></param>
        /// <returns></returns>
        private UWB_Primitive randomObjects(List<Vector3> rLocations)
        {
            UWB_PrimitiveList list = new UWB_PrimitiveList();
            foreach(Vector3 position in rLocations)
            {
                UWB_PrimitiveCircle circle = new UWB_PrimitiveCircle();
                circle.setCenter(position);
                circle.setVisible(true);
                circle.setRadius(10);
                circle.setDrawBoundingVolume(true);
                list.append(circle);
            }


            
            return list;
        }
        #endregion

        #region Draw

        public override void Draw(UWB_DrawHelper helper)
        {
            mPrimitiveList.draw(eLevelofDetail.enHigh, helper);
            
            base.Draw(helper);
        }

        #endregion
    }
}
