/*
 * Holds the state of a small 2D platform game and advances it one update at a time. It builds two
 * sea levels from textured and flat-colored primitives, moves their hazards on wall-clock timers,
 * and resolves the hero against hazards, platforms and lines the player traces with the mouse. The
 * constructor builds the scene root with the hero, starts level one and restarts every animation
 * timer. Each updateSimulation call checks screen exit, harmful hits, landing on traced segments
 * and helpful objects, then runs the level's animation and bird-cloud bumping before walking and
 * updating the hero. A traced segment is committed only when the start, add-point and stop calls
 * run in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UWBGL_XNA_Lib13;
using Microsoft.Xna.Framework;
using Trace360;
using System.Media;

namespace Trace360
{
    /// <summary>
    /// Game model shared by the input, update and draw code. Level one's animators read objects by
    /// fixed list positions and level two's find them by kind, so the order in which the level
    /// builders add objects matters.
    /// </summary>
    class Model
    {
        /// <summary>
        /// Half-extent of the square world bounds, ±100 on X and Y. It is also the distance a bird
        /// covers in mfBirdAcrossScreenTime seconds.
        /// </summary>
        public const int MIXmaxYMax = 100;
        /// <summary>
        /// Units the wave moves on each axis per update, so its speed follows the update rate
        /// rather than elapsed time.
        /// </summary>
        const float mfWaveSpeed = 0.11f;
        const float mfZero = 0.0f;
        /// <summary>
        /// X where bird bodies and the wave's left edge are placed, 20 units left of the world
        /// edge.
        /// </summary>
        const float mfStartLoc = -120.0f;
        /// <summary>
        /// Half-width of a bird body, which is 10 wide and 4 tall.
        /// </summary>
        const float mfBodySize = 5.0f;
        /// <summary>
        /// Vertical step between successive wing feathers.
        /// </summary>
        const float mfWingSize = 0.75f;

        /// <summary>
        /// Seconds a bird takes to cover MIXmaxYMax units: 100 / 15 ≈ 6.67 units per second.
        /// </summary>
        const float mfBirdAcrossScreenTime = 15.0f;


        /// <summary>
        /// Radius of exit and spiral circles. updateSimulation also uses it as the distance from
        /// the hero's translation down to its feet.
        /// </summary>
        const float mfExitSize = 10.0f;
        /// <summary>
        /// Half-size of a cloud's square core and radius of each cloud puff.
        /// </summary>
        const float mfCloudSize = 7.0f;
        /// <summary>
        /// How far a cloud's corner puffs are pulled in from the square's corners on Y.
        /// </summary>
        const float mfSquish = 1.8f;

        /// <summary>
        /// Units each cloud moves vertically per update.
        /// </summary>
        const float mfCloudSpeed1 = 0.1f;
        /// <summary>
        /// Radians the exit turns per update: positive while growing, negative while shrinking.
        /// </summary>
        const float fRotate = 0.05f;
        /// <summary>
        /// Fraction of its current scale the exit gains or loses per update, so the scale is
        /// multiplied by 1.003 or by 0.997.
        /// </summary>
        const float fScaleUpDown = 0.003f;

        /// <summary>
        /// Gates all of updateSimulation; animateConstructor sets it true whenever a level starts.
        /// </summary>
        bool mbGameRunning = false;
        // Scene Node Tree
        private UWB_SceneNode mScene = null;
        //active node
        private UWB_SceneNode mActiveNode;

        public bool MBGameRunning
        {
            get { return mbGameRunning; }
            set { mbGameRunning = value; }
        }

        // the root scene node
        public UWB_SceneNode MSceneRoot
        {
            get { return mScene; }
            set { mScene = value; }
        }
        //current scene node
        public UWB_SceneNode MCurrentScene
        {
            get { return mActiveNode; }
            set { mActiveNode = value; }
        }

        /// <summary>
        /// Last direction given by setWalkingDirection, passed to the hero on every running update.
        /// </summary>
        private WalkDirection walkDirection = WalkDirection.None;
        // the player node
        private Hero mHero = null;
        /// <summary>
        /// Current translation of the hero node, not its bounding box.
        /// </summary>
        public Vector3 MHeroLoc
        {
            get
            {
                return mHero.getXFormInfo().getTranslation();
            }
        }
        /// <summary>
        /// One transform object handed to the hero as its start position. level2Start changes this
        /// same object before resetting the hero.
        /// </summary>
        UWB_XFormInfo heroStartingPosition = new UWB_XFormInfo();
        UWB_XFormInfo lastHP = new UWB_XFormInfo();
        /// <summary>
        /// Lines traced by the player that the hero can stand on; emptied each time a level starts.
        /// </summary>
        List<Trace360.Objects.UserDrawnSegment> userDrawnSegments = new List<Trace360.Objects.UserDrawnSegment>();
        // the drawing helper
        private UWB_XNADrawHelper mDrawHelper;
        /// <summary>
        /// Box from (-100,-100,0) to (100,100,0), returned by the world-bounds getters.
        /// </summary>
        private UWB_BoundingBox mWorldBounds;
        /// <summary>
        /// Read on every updateSimulation call to get the seconds passed to the hero's Update.
        /// </summary>
        private UWB_Clock mStopWatch;
        /// <summary>
        /// Level whose objects are animated, collided and drawn; replaced by each level builder.
        /// </summary>
        private Level currentLevel;
        /// <summary>
        /// Collects each Level created. Levels are added here and never removed.
        /// </summary>
        private LevelManager levelManager;

        
        //From animate

        DateTime mAnimateTimeWave, mAnimateTimeSpiral, mAnimateClouds, mAnimateExit, mAnimateBird;
        /// <summary>
        /// Opposite corners of the wave rectangle, set once by modelConstants and reused by both
        /// levels.
        /// </summary>
        Vector3 mWaveLowerCorner, mWaveUpperCorner;




        /// <summary>
        /// Vertical step applied to a bird per update for each cloud it overlaps. It is one field
        /// shared by all birds.
        /// </summary>
        private float mfMagBirdReaction;

        /// <summary>
        /// Running-update counter used to throttle when the hero is flagged as jumping.
        /// </summary>
        int updateCount;
        /// <summary>
        /// Moment the level began, used by the status bar clock.
        /// </summary>
        DateTime mLevelStart;
        /// <summary>
        /// Segment being traced between StartDrawingUserSegment and StopDrawingUserSegment; null
        /// otherwise.
        /// </summary>
        Trace360.Objects.UserDrawnSegment tmpSegment;
        /// <summary>
        /// Tells drawModel to draw tmpSegment as well.
        /// </summary>
        bool isDrawingUserSegment;

        /// <summary>
        /// Order matters here. levelManager and the wave corners from modelConstants must exist
        /// before startLevel builds level one, because the builder adds to the manager and uses
        /// those corners. The hero must also be in place, since level two's builder resets it.
        /// </summary>
        public Model()
        {

            levelManager = new LevelManager();
            modelConstants();
            mScene = new UWB_SceneNode("Scene");

            Hero h = new Hero();

            // The landing code treats the feet as translation Y minus 10, so -5 puts the feet at
            // -15, the top of level one's platform.
            heroStartingPosition.setTranslation(new Vector3(-80, -5, 0));
            h.StartPosition = heroStartingPosition;
            h.Reset();

            mScene.insertChildNode(h);


            mActiveNode = mScene;
            mHero = h;



            // construct the drawing support class
            mDrawHelper = new UWB_XNADrawHelper();

            // initialize the timer
            mStopWatch = new UWB_Clock();

            // The world spans -100..100 on X and Y. updateSimulation resets the hero only once it
            // goes 10 units past this on a side.
            mWorldBounds = new UWB_BoundingBox(new Vector3(-MIXmaxYMax, -MIXmaxYMax, 0), new Vector3(MIXmaxYMax, MIXmaxYMax, 0));

            // initialize the active node
            MCurrentScene = MSceneRoot;

            // Builds level one and also restarts every animation timer through animateConstructor.
            startLevel(enLevels.enLevelSeaOne);
            // Restarts the timers once more, so they count from the end of construction.
            animateConstructor();
        }
        /// <summary>
        /// Wave band from (-120,-100) to (120,-90): 10 units tall along the bottom of the world and
        /// wider than the 200-unit world on both sides.
        /// </summary>
        private void modelConstants()
        {
            
            mWaveLowerCorner = new Vector3(mfStartLoc, -100, 0);
            mWaveUpperCorner = new Vector3(120, -90, 0);
        }
        /// <summary>
        /// Restarts every animation timer and the status bar clock from the same moment, clears the
        /// bird bump step and marks the game running. It runs on each level start, so starting a
        /// level also unpauses the game.
        /// </summary>
        private void animateConstructor()
        {
            mfMagBirdReaction = 0.0f;
            mbGameRunning = true;

 
            mAnimateTimeWave = DateTime.Now;
            
            mLevelStart = DateTime.Now;
            mAnimateTimeSpiral = DateTime.Now;
            mAnimateClouds = DateTime.Now;
            mAnimateExit = DateTime.Now;
            mAnimateBird = DateTime.Now;
        }

        public Level CurrentLevel
        {
            get { return currentLevel; }
            internal set { currentLevel = value; }
        }
        /// <summary>
        /// Resets the timers and traced segments, then builds the chosen level. Any other enLevels
        /// value leaves currentLevel unchanged.
        /// </summary>
        private void startLevel(enLevels enSelectedLevel)
        {
            animateConstructor();
            userDrawnSegments.Clear();
            switch (enSelectedLevel)
            {
                case enLevels.enLevelSeaOne:
                     level1Start();
                     break;
                case enLevels.enLevelSeaTwo:
                    level2Start();
                    break;
                default:
                    break;
            }
        }
       

        /// <summary>
        /// Builds level one and makes it current. The level one animators read by index, so
        /// HarmfulObjects must stay spiral, wave, bird and HelpfulObjects must stay platform,
        /// cloud, cloud, exit.
        /// </summary>
        private void level1Start()
        {
            Level sea1 = new Level(enLevels.enLevelSeaOne);
            CurrentLevel = sea1;

            // Adds each hazard in list order, which keeps the indexes the level one animators rely
            // on.
            List<LevelObject> harmfulObjects1 = level1Harmful();
            foreach (LevelObject harmObjects1 in harmfulObjects1)
            {
                sea1.HarmfulObjects.Add(harmObjects1);
            }

            List<LevelObject> helpfulObjects1 = level1Helpful();
            foreach (LevelObject helpObjects1 in helpfulObjects1)
            {
                sea1.HelpfulObjects.Add(helpObjects1);
            }
            levelManager.Levels.Add(sea1);



        }

        /// <summary>
        /// Builds level two and makes it current. Its animators find objects by kind, so the order
        /// of its lists is free.
        /// </summary>
        private void level2Start()
        {
            Level sea2 = new Level(enLevels.enLevelSeaTwo);
            CurrentLevel = sea2;

            List<LevelObject> harmfulObjects2 = level2Harmful();
            foreach (LevelObject harmObjects2 in harmfulObjects2)
            {
                sea2.HarmfulObjects.Add(harmObjects2);
            }

            List<LevelObject> helpfulObjects2 = level2Helpful();
            foreach (LevelObject helpObjects2 in helpfulObjects2)
            {
                sea2.HelpfulObjects.Add(helpObjects2);
            }
            // Level two joins level one in the manager; earlier levels stay in the list.
            levelManager.Levels.Add(sea2);
            // A translation of 12 puts the feet at 2, within the minimum tolerance of 2 of the
            // left side platform's top at 2.5.
            heroStartingPosition.setTranslation(new Vector3(-80, 12, 0));
            mHero.StartPosition = heroStartingPosition;
            mHero.Reset();
        }




        /// <summary>
        /// Level one's hazards, returned in the order spiral, wave, bird that the level one
        /// animators index by.
        /// </summary>
        private List<LevelObject> level1Harmful()
        {
            LevelObject spiral1 = new LevelObject();
            spiral1.MEnLevelObject = enLevelObjects.enSpiralObject;
            LevelObject wave1 = new LevelObject();
            wave1.MEnLevelObject = enLevelObjects.enWaveObject;

            UWB_PrimitiveList upl1 = new UWB_PrimitiveList();
            UWB_PrimitiveList upl2 = new UWB_PrimitiveList();

            // Spiral circle centred at (0,45) with radius 10. Setting the pivot to the same point
            // makes rotation spin it in place instead of swinging it around the origin.
            Vector3 v31 = new Vector3(0, 45, 0);
            upl1.append(spiralHarmful(v31, mfExitSize));
            upl2.append(waveHarmful(mWaveLowerCorner, mWaveUpperCorner));
            spiral1.setPrimitive(upl1);
            spiral1.getXFormInfo().setPivot(v31);


            wave1.setPrimitive(upl2);
            LevelObject bird1 = new LevelObject();
            bird1.MEnLevelObject = enLevelObjects.enBirdObject;
            // The bird's geometry starts at (-120,50) while its node translation starts at 0;
            // animation moves only the translation.
            Vector3 v1b1 = new Vector3(mfStartLoc, 50, 0);
            UWB_PrimitiveList upl3 = birds(v1b1);
            bird1.setPrimitive(upl3);

            return new List<LevelObject> { spiral1, wave1, bird1 };
        }
        /// <summary>
        /// Level one's helpful objects, in the fixed order platform, left cloud, right cloud, exit
        /// that the level one animators rely on.
        /// </summary>
        private List<LevelObject> level1Helpful()
        {
            List<LevelObject> lo = new List<LevelObject>();
            LevelObject platform1 = new LevelObject();
            platform1.MEnLevelObject = enLevelObjects.enPlatformObject;
            UWB_PrimitiveList upl1 = new UWB_PrimitiveList();
            // Platform from X -85 to 85 and Y -20 to -15, under the hero's start point.
            Vector3 v31 = new Vector3(-85, -20, 0);
            Vector3 v32 = new Vector3(85, -15, 0);
            UWB_PrimitiveRectangle upr1 = platformLevel1(v31, v32);
            upl1.append(upr1);
            platform1.setPrimitive(upl1);
            lo.Add(platform1);

            LevelObject cloud1 = new LevelObject();
            cloud1.MEnLevelObject = enLevelObjects.enCloudObject;
            Vector3 v3c1 = new Vector3(-50, 50, 0);
            UWB_PrimitiveList c1 = cloudLevel1(v3c1);
            cloud1.setPrimitive(c1);
            lo.Add(cloud1);

            LevelObject cloud2 = new LevelObject();
            cloud2.MEnLevelObject = enLevelObjects.enCloudObject;
            Vector3 v3c2 = new Vector3(50, 50, 0);
            UWB_PrimitiveList c2 = cloudLevel1(v3c2);
            cloud2.setPrimitive(c2);
            lo.Add(cloud2);

            // Built as an ExitObject but held as a LevelObject; updateSimulation recognises it by
            // enExitObject.
            LevelObject exit1 = new ExitObject();
            exit1.MEnLevelObject = enLevelObjects.enExitObject;
            Vector3 v3e1 = new Vector3(80, 0, 0);
            // Pivot at the exit's centre (80,0), so spinning and scaling happen about the circle
            // itself.
            exit1.getXFormInfo().setPivot(v3e1);
            UWB_PrimitiveList e1 = exitLevel1(v3e1);
            exit1.setPrimitive(e1);
            lo.Add(exit1);

            return lo;
        }
        /// <summary>
        /// Runs one animation step for level one. It restarts each timer when its cycle ends, wraps
        /// the bird, then moves the bird, wave, spiral, clouds and exit. Seconds is the 0–59
        /// seconds part of each TimeSpan.
        /// </summary>
        private void animateLevel1()
        {
            TimeSpan waveDuration, spiralDuration, cloudsDuration;
            waveDuration = (DateTime.Now - mAnimateTimeWave);
            // The wave cycle is 12 s: four 3-second phases in animateWaveLevel1.
            if (waveDuration.Seconds >= 12)
            {
                mAnimateTimeWave = DateTime.Now;
            }
            spiralDuration = DateTime.Now - mAnimateTimeSpiral;
            // The spiral cycle is 20 s: 10 s down, then 10 s up.
            if (spiralDuration.Seconds >= 20)
            {
                mAnimateTimeSpiral = DateTime.Now;
            }
            cloudsDuration = DateTime.Now - mAnimateClouds;
            if (cloudsDuration.Seconds >= 20)
            {
                mAnimateClouds = DateTime.Now;
            }
            // This test uses the cloud duration taken before any reset, so the exit timer stays
            // pinned at zero during seconds 18 to 20 of each cloud cycle. The exit therefore grows
            // from cloud second 18 to second 8 of the next cycle, then shrinks from 8 to 18.
            if (cloudsDuration.Seconds >= 18)
            {
                mAnimateExit = DateTime.Now;
            }
            // Index 2 is the bird because level1Harmful returns spiral, wave, bird.
            LevelObject birdsLevelObject = currentLevel.HarmfulObjects[2];
            UWB_XFormInfo xf = birdsLevelObject.getXFormInfo();
            // The bird's geometry starts at X -120, so a translation of 240 puts it at 120, past
            // the right edge at 100. Zeroing sends it back to the left and also clears any Y bump,
            // so cloudAndBirdCollisionLevel1 picks a new bump direction. At 6.67 units per second,
            // one crossing takes about 36 s.
            if (xf.getTranslation().X >= 240)
            {
                xf.setTranslation(Vector3.Zero);
            }
            animateBirdsLevel1();
            animateWaveLevel1();
            animateSpiralLevel1();
            animateCloudsLevel1();
            animateExitLevel1();
        }





        /// <summary>
        /// Spiral hazard: a circle textured with the Spiral image. The caller sets its pivot.
        /// </summary>
        UWB_PrimitiveCircle spiralHarmful(Vector3 location, float fRadius)
        {
            UWB_PrimitiveCircle upc1 = new UWB_PrimitiveCircle();
            upc1.setCenter(location);
            upc1.setRadius(fRadius);
            upc1.setTextureFileName("Spiral");
            upc1.enableTexturing(true);
            return upc1;
        }
        /// <summary>
        /// Wave hazard: a rectangle between the two corners, textured with the Wave image.
        /// </summary>
        UWB_PrimitiveRectangle waveHarmful(Vector3 cornerOne, Vector3 cornerTwo)
        {
            UWB_PrimitiveRectangle r1 = new UWB_PrimitiveRectangle();
            r1.setCorners(cornerOne, cornerTwo);
            r1.setTextureFileName("Wave");
            r1.enableTexturing(true);
            return r1;
        }
        /// <summary>
        /// Builds a bird from flat-colored shapes placed in world coordinates around startLocation,
        /// so the node's own translation begins at zero. For (-120,50): body from (-125,48) to
        /// (-115,52), head of radius 3 at (-115,52), four feathers at Y 50.75 to 53 and four at
        /// 49.25 down to 47, all at X -120.
        /// </summary>
        UWB_PrimitiveList birds(Vector3 startLocation)
        {
            UWB_PrimitiveList upl = new UWB_PrimitiveList();

            // body
            UWB_PrimitiveRectangle body = new UWB_PrimitiveRectangle();
            Vector3 bodyLowerLeft = new Vector3(-mfBodySize + startLocation.X, -2 + startLocation.Y, 0);
            Vector3 bodyUpperRight = new Vector3(mfBodySize + startLocation.X, 2 + startLocation.Y, 0);
            body.setCorners(bodyLowerLeft, bodyUpperRight);
            body.setFlatColor(Microsoft.Xna.Framework.Graphics.Color.Brown);
            body.setShadeMode(eShadeMode.enFlat);
            upl.append(body);

            // head
            UWB_PrimitiveCircle head = new UWB_PrimitiveCircle();
            // The head sits on the body's upper-right corner.
            head.setCenter(bodyUpperRight);
            head.setRadius(3);
            head.setShadeMode(eShadeMode.enFlat);
            upl.append(head);

            // beak
            UWB_PrimitiveCircle beak = new UWB_PrimitiveCircle();
            Vector3 beakCenter = new Vector3();
            // The beak is offset from the head centre by 3 times the sine and cosine of fixed
            // constants, taken as radians.
            beakCenter.X = (float)Math.Sin(-30.0) * 3 + bodyUpperRight.X;
            beakCenter.Y = (float)Math.Cos(-40.0) * 3 + bodyUpperRight.Y;
            beak.setCenter(beakCenter);
            beak.setRadius(1.5f);
            beak.setShadeMode(eShadeMode.enFlat);
            beak.setFlatColor(Microsoft.Xna.Framework.Graphics.Color.OrangeRed);
            upl.append(beak);

            // wings
            Microsoft.Xna.Framework.Graphics.Color wingColor = new Microsoft.Xna.Framework.Graphics.Color(139, 69, 26);
            Vector3 upperWing = new Vector3();
            upperWing.X = startLocation.X;
            upperWing.Y = startLocation.Y;
            // The step is added before each feather is placed, so the first feather is already
            // 0.75 above the body's centre line.
            for (int i = 0; i < 4; i++)
            {
                UWB_PrimitiveCircle feather = new UWB_PrimitiveCircle();
                upperWing.Y += mfWingSize;
                feather.setCenter(upperWing);
                feather.setRadius(2);
                feather.setShadeMode(eShadeMode.enFlat);
                feather.setFlatColor(wingColor);
                upl.append(feather);
            }
            Vector3 lowerWing = new Vector3();
            lowerWing.X = startLocation.X;
            lowerWing.Y = startLocation.Y;
            for (int i = 0; i < 4; i++)
            {
                UWB_PrimitiveCircle feather = new UWB_PrimitiveCircle();
                lowerWing.Y -= mfWingSize;
                feather.setCenter(lowerWing);
                feather.setRadius(2);
                feather.setShadeMode(eShadeMode.enFlat);
                feather.setFlatColor(wingColor);
                upl.append(feather);
            }

            return upl;
        }
        /// <summary>
        /// Exit circle of radius 10 at the given centre, textured with the Exit image and wrapped
        /// in a list for setPrimitive.
        /// </summary>
        UWB_PrimitiveList exitLevel1(Vector3 center)
        {
            UWB_PrimitiveList upl = new UWB_PrimitiveList();
            UWB_PrimitiveCircle upc1 = new UWB_PrimitiveCircle();
            upc1.setCenter(center);
            upc1.setRadius(mfExitSize);
            upc1.setTextureFileName("Exit");
            upc1.enableTexturing(true);
            upl.append(upc1);


            return upl;

        }
        /// <summary>
        /// Builds a cloud from a 14-unit textured square and six radius-7 puffs. For centre
        /// (-50,50): square (-57,43)-(-43,57), with puffs at (-57,44.8), (-57,55.2), (-50,57),
        /// (-50,43), (-43,55.2) and (-43,44.8).
        /// </summary>
        UWB_PrimitiveList cloudLevel1(Vector3 center)
        {

            UWB_PrimitiveList upl = new UWB_PrimitiveList();
            UWB_PrimitiveRectangle upr = new UWB_PrimitiveRectangle();
            UWB_PrimitiveCircle upcTop = new UWB_PrimitiveCircle(),
                upcBottom = new UWB_PrimitiveCircle(),
                upcLeftTop = new UWB_PrimitiveCircle(),
                upcLeftBottom = new UWB_PrimitiveCircle(),
                upcRightTop = new UWB_PrimitiveCircle(),
                upcRightBottom = new UWB_PrimitiveCircle();
            upl.append(upcLeftTop);
            upl.append(upcLeftBottom);
            upl.append(upcRightTop);
            upl.append(upcRightBottom);
            upl.append(upcBottom);
            upl.append(upcTop);
            upl.append(upr);
            // Every piece gets the CloudColor texture before its geometry is set below.
            for (int i = 0; i < upl.count(); i++)
            {
                upl.primitiveAt(i).setTextureFileName("CloudColor");
                upl.primitiveAt(i).enableTexturing(true);
            }

            Vector3 lowerLeft = new Vector3();
            lowerLeft.X = center.X - mfCloudSize;
            lowerLeft.Y = center.Y - mfCloudSize;
            lowerLeft.Z = center.Z;
            Vector3 upperRight = new Vector3();
            upperRight.X = center.X + mfCloudSize;
            upperRight.Y = center.Y + mfCloudSize;
            upperRight.Z = center.Z;


            upr.setCorners(lowerLeft, upperRight);
            // The corner puffs sit on the square's left and right edges, pulled 1.8 inward from
            // the corners on Y.
            upcLeftBottom.setCenter(lowerLeft.X, lowerLeft.Y + mfSquish, lowerLeft.Z);
            upcLeftBottom.setRadius(mfCloudSize);
            upcLeftTop.setCenter(lowerLeft.X, (lowerLeft.Y + 2 * mfCloudSize) - mfSquish, lowerLeft.Z);
            upcLeftTop.setRadius(mfCloudSize);

            upcTop.setCenter(center.X, center.Y + mfCloudSize, center.Z);
            upcTop.setRadius(mfCloudSize);
            upcBottom.setCenter(center.X, center.Y - mfCloudSize, center.Z);
            upcBottom.setRadius(mfCloudSize);
            upcRightBottom.setCenter(upperRight.X, upperRight.Y - mfSquish, upperRight.Z);
            upcRightBottom.setRadius(mfCloudSize);
            upcRightTop.setCenter(upperRight.X, (upperRight.Y - 2 * mfCloudSize) + mfSquish, upperRight.Z);
            upcRightTop.setRadius(mfCloudSize);
            return upl;
        }
        /// <summary>
        /// Flat orange rectangle used for every platform in both levels.
        /// </summary>
        UWB_PrimitiveRectangle platformLevel1(Vector3 leftPart, Vector3 rightPart)
        {
            UWB_PrimitiveRectangle upr = new UWB_PrimitiveRectangle();
            upr.setCorners(leftPart, rightPart);
            upr.setFlatColor(Microsoft.Xna.Framework.Graphics.Color.Orange);
            upr.setShadeMode(eShadeMode.enFlat);
            return upr;
        }

        /// <summary>
        /// Spins the level one spiral 0.03 rad per update. It moves 0.5 down per update for the
        /// first 10 s of its 20-second cycle, then 0.5 up, so at a steady update rate it ends each
        /// cycle where it began.
        /// </summary>
        void animateSpiralLevel1()
        {
            UWB_XFormInfo spiral = currentLevel.HarmfulObjects[0].getXFormInfo();

            float rotation = spiral.getRotationInRadians();
            spiral.setRotationRadians(rotation + .03f);

            Vector3 currentLocation = spiral.getTranslation();

            if ((DateTime.Now - mAnimateTimeSpiral).Seconds < 10)
            {
                Vector3 toMove = new Vector3();
                toMove.Y = -0.5f;
                spiral.setTranslation(currentLocation + toMove);
            }
            else
            {
                Vector3 toMove = new Vector3();
                toMove.Y = 0.5f;
                spiral.setTranslation(currentLocation + toMove);
            }
        }
        /// <summary>
        /// Moves the wave 0.11 on X and Y per update through four 3-second phases of the 12-second
        /// cycle: right-down, right-up, left-down, left-up. At 4 s, for example, Seconds is 4, the
        /// second branch runs and the wave moves right and up.
        /// </summary>
        void animateWaveLevel1()
        {
            UWB_XFormInfo wave = currentLevel.HarmfulObjects[1].getXFormInfo();
            Vector3 toMove;
            Vector3 currentLocation = wave.getTranslation();

            TimeSpan diff = (DateTime.Now - mAnimateTimeWave);
            if (diff.Seconds < 3)
            {
                toMove = new Vector3(mfWaveSpeed, -mfWaveSpeed, 0);
                wave.setTranslation(currentLocation + toMove);
            }
            else if (diff.Seconds < 6)
            {
                toMove = new Vector3(mfWaveSpeed, mfWaveSpeed, 0);
                wave.setTranslation(currentLocation + toMove);
            }
            else if (diff.Seconds < 9)
            {
                toMove = new Vector3(-mfWaveSpeed, -mfWaveSpeed, 0);
                wave.setTranslation(currentLocation + toMove);
            }
            else
            {
                toMove = new Vector3(-mfWaveSpeed, mfWaveSpeed, 0);
                wave.setTranslation(currentLocation + toMove);
            }
        }

        /// <summary>
        /// Moves the level one bird right by its speed times the time since the last call, then
        /// restarts the bird timer. Milliseconds is the 0–999 part of the gap, so a 40 ms gap moves
        /// the bird 6.67 × 0.04 ≈ 0.27 units.
        /// </summary>
        void animateBirdsLevel1()
        {
            UWB_XFormInfo bird = currentLevel.HarmfulObjects[2].getXFormInfo();

            Vector3 currentLocation = bird.getTranslation();
            TimeSpan duration;

            float distance, speed;
            duration = DateTime.Now - mAnimateBird;
            mAnimateBird = DateTime.Now;
            distance = MIXmaxYMax;
            speed = distance / mfBirdAcrossScreenTime;
            currentLocation.X += speed * (duration.Milliseconds / 1000.0f);
            bird.setTranslation(currentLocation);
        }
        /// <summary>
        /// Indexes 1 and 2 are the two clouds in level1Helpful's order.
        /// </summary>
        void animateCloudsLevel1()
        {
            List<LevelObject> clouds = new List<LevelObject>();
            clouds.Add(currentLevel.HelpfulObjects[1]);
            clouds.Add(currentLevel.HelpfulObjects[2]);


            // For the first 10 s of the 20-second cycle the left cloud rises and the right cloud
            // sinks; then they reverse.
            if ((DateTime.Now - mAnimateClouds).Seconds < 10)
            {
                animateClouds(clouds[0].getXFormInfo(), clouds[1].getXFormInfo(), 1);
            }
            else
            {
                animateClouds(clouds[0].getXFormInfo(), clouds[1].getXFormInfo(), -1);
            }
        }
        /// <summary>
        /// Moves the two clouds in opposite directions by 0.1 per update. An iNegOrPos of 1 raises
        /// cloudLeft and lowers cloudRight; -1 does the reverse.
        /// </summary>
        void animateClouds(UWB_XFormInfo cloudLeft, UWB_XFormInfo cloudRight, int iNegOrPos)
        {
            Vector3 currentLocation1 = cloudLeft.getTranslation(), currentLocation2 = cloudRight.getTranslation();
            Vector3 toMove;
            toMove = new Vector3();
            toMove.Y = mfCloudSpeed1;
            cloudLeft.setTranslation(currentLocation1 + (toMove * iNegOrPos));
            cloudRight.setTranslation(currentLocation2 - (toMove * iNegOrPos));
        }
        /// <summary>
        /// Spins and scales an exit. While its timer is under 8 s it turns +0.05 rad and multiplies
        /// its scale by 1.003 each update; otherwise it turns -0.05 rad and multiplies by 0.997.
        /// The change compounds, so 100 growing updates give about 1.35 times the scale.
        /// </summary>
        void animateExitLevel(UWB_XFormInfo xf)
        {
            float rotationRadians = xf.getRotationInRadians();
            Vector3 scaleUsed = xf.getScale();
            if ((DateTime.Now - mAnimateExit).Seconds < 8)
            {
                xf.setRotationRadians(rotationRadians + fRotate);
                xf.setScale(scaleUsed + (scaleUsed * fScaleUpDown));
            }
            else
            {
                xf.setRotationRadians(rotationRadians - fRotate);
                xf.setScale(scaleUsed - (scaleUsed * fScaleUpDown));
            }
        }
        /// <summary>
        /// Index 3 is the exit in level1Helpful's order.
        /// </summary>
        void animateExitLevel1()
        {
            UWB_XFormInfo xf = currentLevel.HelpfulObjects[3].getXFormInfo();
            animateExitLevel(xf);
        }
        /// <summary>
        /// Pushes level one birds vertically out of clouds. When a bird's Y offset is exactly 0
        /// (never bumped, or just wrapped), a random sign is chosen. After the first bump Y is
        /// non-zero, so the bird keeps moving the same way, one unit per update per overlapping
        /// cloud, until it no longer overlaps.
        /// </summary>
        void cloudAndBirdCollisionLevel1()
        {
            List<LevelObject> clouds = new List<LevelObject>();
            List<LevelObject> birds = new List<LevelObject>();
            foreach (LevelObject harmful in currentLevel.HarmfulObjects)
            {
                if (harmful.MEnLevelObject == enLevelObjects.enBirdObject)
                {
                    birds.Add(harmful);
                }
            }
            foreach (LevelObject helpful in currentLevel.HelpfulObjects)
            {
                if (helpful.MEnLevelObject == enLevelObjects.enCloudObject)
                {
                    clouds.Add(helpful);
                }
            }
            foreach (LevelObject b in birds)
            {
                // The bird's bounds are taken once before the cloud loop, so every overlapping
                // cloud is tested against the same position.
                UWB_BoundingBox birdBox = b.getBounds(mDrawHelper, false);
                if (b.getXFormInfo().getTranslation().Y == Vector3.Zero.Y)
                {
                    Random r = new Random();
                    double determinant = r.NextDouble();
                    if (determinant < .5)
                    {
                        mfMagBirdReaction = 1.0f;
                    }
                    else
                    {
                        mfMagBirdReaction = -1.0f;
                    }
                }
                int numCollisions = 0;
                Vector3 newBirdPositionAfterCollide = b.getXFormInfo().getTranslation();
                foreach (LevelObject c in clouds)
                {
                    UWB_BoundingBox cloudBox = c.getBounds(mDrawHelper, false);
                    if (birdBox.intersects(cloudBox))
                    {
                        // Records on the bird the cloud it last touched.
                        b.MPrevCollision = c;
                        newBirdPositionAfterCollide.Y += mfMagBirdReaction;

                        numCollisions++;
                    }
                }
                if (numCollisions > 0)
                {
                    b.getXFormInfo().setTranslation(newBirdPositionAfterCollide);
                }
            }

        }


        /// <summary>
        /// Level two's hazards: two spirals, two birds and the wave. Both spirals start at the
        /// origin with their pivot there; animateSpiralLevel2 moves the first along Y and the
        /// second along X.
        /// </summary>
        private List<LevelObject> level2Harmful()
        {
            List<LevelObject> lo = new List<LevelObject>();
            LevelObject spiral1 = new LevelObject();
            spiral1.MEnLevelObject = enLevelObjects.enSpiralObject;
            LevelObject spiral2 = new LevelObject();
            spiral2.MEnLevelObject = enLevelObjects.enSpiralObject;
            UWB_PrimitiveList upl1 = new UWB_PrimitiveList();
            UWB_PrimitiveList upl2 = new UWB_PrimitiveList();

            Vector3 v31 = new Vector3(0, 0, 0);
            Vector3 v32 = new Vector3(0, 0, 0);
            upl1.append(spiralHarmful(v31, mfExitSize));
            upl2.append(spiralHarmful(v32, mfExitSize));

            spiral1.setPrimitive(upl1);
            spiral2.setPrimitive(upl2);
            spiral1.getXFormInfo().setPivot(v31);
            spiral2.getXFormInfo().setPivot(v32);

            LevelObject wave1 = new LevelObject();
            wave1.MEnLevelObject = enLevelObjects.enWaveObject;

            UWB_PrimitiveList upl3 = new UWB_PrimitiveList();
            upl3.append(waveHarmful(mWaveLowerCorner, mWaveUpperCorner));
            wave1.setPrimitive(upl3);

            LevelObject bird1 = new LevelObject();
            bird1.MEnLevelObject = enLevelObjects.enBirdObject;
            // The birds enter from X -120, one at Y 60 and one at Y -60.
            Vector3 v1b1 = new Vector3(mfStartLoc, 60, 0);
            UWB_PrimitiveList upl4 = birds(v1b1);
            bird1.setPrimitive(upl4);

            LevelObject bird2 = new LevelObject();

            Vector3 v1b2 = new Vector3(mfStartLoc, -60, 0);
            bird2.MEnLevelObject = enLevelObjects.enBirdObject;
            UWB_PrimitiveList upl5 = birds(v1b2);
            bird2.setPrimitive(upl5);

            lo.Add(spiral1);
            lo.Add(spiral2);
            lo.Add(bird1);
            lo.Add(bird2);
            lo.Add(wave1);
            return lo;
        }
        /// <summary>
        /// Level two's helpful objects: four platforms, two clouds, then the exit.
        /// </summary>
        private List<LevelObject> level2Helpful()
        {
            List<LevelObject> lo = new List<LevelObject>();
            // Upper middle platform, X -25 to 25 between Y 40 and 45; the next one mirrors it
            // below the axis.
            Vector3 v31 = new Vector3(-25, 40, 0);
            Vector3 v32 = new Vector3(25, 45, 0);
            lo.Add(level2PlatformHelper(v31, v32));

            Vector3 v31p = new Vector3(-25, -40, 0);
            Vector3 v32p = new Vector3(25, -45, 0);
            lo.Add(level2PlatformHelper(v31p, v32p));

            // Side platforms 40 wide and 5 tall, centred on Y 0, one on each side. The left one is
            // under level two's start point.
            Vector3 v31pp = new Vector3(-100, -5 / 2.0f, 0);
            Vector3 v32pp = new Vector3(-60, 5 / 2.0f, 0);
            lo.Add(level2PlatformHelper(v31pp, v32pp));

            Vector3 v31ppp = new Vector3(60, -5 / 2.0f, 0);
            Vector3 v32ppp = new Vector3(100, 5 / 2.0f, 0);
            lo.Add(level2PlatformHelper(v31ppp, v32ppp));

            LevelObject cloud1 = new LevelObject();
            cloud1.MEnLevelObject = enLevelObjects.enCloudObject;
            Vector3 v3c1 = new Vector3(-50, 50, 0);
            UWB_PrimitiveList c1 = cloudLevel1(v3c1);
            cloud1.setPrimitive(c1);
            lo.Add(cloud1);

            LevelObject cloud2 = new LevelObject();
            cloud2.MEnLevelObject = enLevelObjects.enCloudObject;
            Vector3 v3c2 = new Vector3(50, 50, 0);
            UWB_PrimitiveList c2 = cloudLevel1(v3c2);
            cloud2.setPrimitive(c2);
            lo.Add(cloud2);

            LevelObject exit1 = new ExitObject();
            exit1.MEnLevelObject = enLevelObjects.enExitObject;
            // Exit centred at (80,10). Its bottom at Y 0 reaches into the right side platform,
            // whose top is 2.5.
            Vector3 v3e1 = new Vector3(80, mfExitSize, 0);
            exit1.getXFormInfo().setPivot(v3e1);
            UWB_PrimitiveList e1 = exitLevel1(v3e1);
            exit1.setPrimitive(e1);
            lo.Add(exit1);
            return lo;
        }

        /// <summary>
        /// Wraps one flat platform rectangle in a LevelObject of kind enPlatformObject.
        /// </summary>
        private LevelObject level2PlatformHelper(Vector3 lowerLeft, Vector3 upperRight)
        {
            LevelObject platform1 = new LevelObject();
            platform1.MEnLevelObject = enLevelObjects.enPlatformObject;
            UWB_PrimitiveList upl1 = new UWB_PrimitiveList();
            UWB_PrimitiveRectangle upr1 = platformLevel1(lowerLeft, upperRight);
            upl1.append(upr1);
            platform1.setPrimitive(upl1);
            return platform1;
        }
        /// <summary>
        /// Level two animation step with the same timer cycles as animateLevel1. Every object is
        /// found by kind, so any number of birds wrap at a translation of 240.
        /// </summary>
        private void animateLevel2()
        {
            TimeSpan waveDuration, spiralDuration, cloudsDuration;
            waveDuration = (DateTime.Now - mAnimateTimeWave);
            if (waveDuration.Seconds >= 12)
            {
                mAnimateTimeWave = DateTime.Now;
            }
            spiralDuration = DateTime.Now - mAnimateTimeSpiral;
            if (spiralDuration.Seconds >= 20)
            {
                mAnimateTimeSpiral = DateTime.Now;
            }
            cloudsDuration = DateTime.Now - mAnimateClouds;
            if (cloudsDuration.Seconds >= 20)
            {
                mAnimateClouds = DateTime.Now;
            }
            if (cloudsDuration.Seconds >= 18)
            {
                mAnimateExit = DateTime.Now;
            }
            foreach (LevelObject birdsLevelObject in currentLevel.HarmfulObjects)
            {
                UWB_XFormInfo xf = birdsLevelObject.getXFormInfo();
                if (birdsLevelObject.MEnLevelObject == enLevelObjects.enBirdObject && xf.getTranslation().X >= 240)
                {
                    xf.setTranslation(Vector3.Zero);
                }
            }
            animateBirdsLevel2();
            animateWaveLevel2();
            animateSpiralLevel2();
            animateCloudsLevel2();
            animateExitLevel2();
        }
        /// <summary>
        /// Level two bird bumping: collects birds and clouds by kind and moves each overlapping
        /// bird up by its step for every cloud it overlaps.
        /// </summary>
        private void cloudAndBirdCollisionLevel2()
        {
            List<LevelObject> clouds = new List<LevelObject>();
            List<LevelObject> birds = new List<LevelObject>();
            foreach (LevelObject harmful in currentLevel.HarmfulObjects)
            {
                if (harmful.MEnLevelObject == enLevelObjects.enBirdObject)
                {
                    birds.Add(harmful);
                }
            }
            foreach (LevelObject helpful in currentLevel.HelpfulObjects)
            {
                if (helpful.MEnLevelObject == enLevelObjects.enCloudObject)
                {
                    clouds.Add(helpful);
                }
            }
            foreach (LevelObject b in birds)
            {
                UWB_BoundingBox birdBox = b.getBounds(mDrawHelper, false);
                if (b.getXFormInfo().getTranslation().Y == Vector3.Zero.Y)
                {
                    Random r = new Random();
                    double determinant = r.NextDouble();
                    if (determinant < .5)
                    {
                        mfMagBirdReaction = 1.0f;
                    }
                    else
                    {
                        mfMagBirdReaction = -1.0f;
                    }
                }
                mfMagBirdReaction = 1.0f;
                int numCollisions = 0;
                Vector3 newBirdPositionAfterCollide = b.getXFormInfo().getTranslation();
                foreach (LevelObject c in clouds)
                {
                    UWB_BoundingBox cloudBox = c.getBounds(mDrawHelper, false);
                    if (birdBox.intersects(cloudBox))
                    {
                        b.MPrevCollision = c;
                        newBirdPositionAfterCollide.Y += mfMagBirdReaction;

                        numCollisions++;
                    }
                }
                if (numCollisions > 0)
                {
                    b.getXFormInfo().setTranslation(newBirdPositionAfterCollide);
                }
                // Cleared after each bird, so one bird's step does not carry over to the next.
                mfMagBirdReaction = 0.0f;
            }

        }

        /// <summary>
        /// Moves every bird by the same time since the last call, then restarts the bird timer once
        /// after the loop so all birds share one time step. A 40 ms gap moves each bird about 0.27
        /// units.
        /// </summary>
        void animateBirdsLevel2()
        {
            foreach (LevelObject lo in currentLevel.HarmfulObjects)
            {


                if (lo.MEnLevelObject == enLevelObjects.enBirdObject)
                {
                    UWB_XFormInfo bird = lo.getXFormInfo();

                    Vector3 currentLocation = bird.getTranslation();
                    TimeSpan duration;

                    float distance, speed;
                    duration = DateTime.Now - mAnimateBird;
                    distance = MIXmaxYMax;
                    speed = distance / mfBirdAcrossScreenTime;
                    currentLocation.X += speed * (duration.Milliseconds / 1000.0f);
                    bird.setTranslation(currentLocation);
                }
            }

            mAnimateBird = DateTime.Now;
        }
        /// <summary>
        /// Finds the wave by kind (the last one if there are several) and applies the same
        /// 12-second, four-phase motion as animateWaveLevel1. If no wave exists, the moves go to
        /// the standalone transform created here.
        /// </summary>
        void animateWaveLevel2()
        {
            UWB_XFormInfo wave = new UWB_XFormInfo();

            foreach (LevelObject lo in currentLevel.HarmfulObjects)
            {
                if (lo.MEnLevelObject == enLevelObjects.enWaveObject)
                {
                    wave = lo.getXFormInfo();
                }
            }


            Vector3 toMove;
            Vector3 currentLocation = wave.getTranslation();

            TimeSpan diff = (DateTime.Now - mAnimateTimeWave);
            if (diff.Seconds < 3)
            {
                toMove = new Vector3(mfWaveSpeed, -mfWaveSpeed, 0);
                wave.setTranslation(currentLocation + toMove);
            }
            else if (diff.Seconds < 6)
            {
                toMove = new Vector3(mfWaveSpeed, mfWaveSpeed, 0);
                wave.setTranslation(currentLocation + toMove);
            }
            else if (diff.Seconds < 9)
            {
                toMove = new Vector3(-mfWaveSpeed, -mfWaveSpeed, 0);
                wave.setTranslation(currentLocation + toMove);
            }
            else
            {
                toMove = new Vector3(-mfWaveSpeed, mfWaveSpeed, 0);
                wave.setTranslation(currentLocation + toMove);
            }
        }
        /// <summary>
        /// Spins each spiral 0.03 rad per update. Even-numbered spirals (first, third...) move
        /// vertically and odd ones horizontally, 0.75 per update: negative for seconds 0–4,
        /// positive for 5–14, negative for 15–19. That is 5 s one way, 10 s back and 5 s the first
        /// way, so at a steady rate each spiral swings to both sides of its start and ends the
        /// 20-second cycle where it began.
        /// </summary>
        void animateSpiralLevel2()
        {
            //calculations for spiral
            UWB_XFormInfo spiral = new UWB_XFormInfo();
            int spiralCount = 0;
            foreach (LevelObject lo in currentLevel.HarmfulObjects)
            {
                if (lo.MEnLevelObject == enLevelObjects.enSpiralObject)
                {
                    spiral = lo.getXFormInfo();
                    float rotation = spiral.getRotationInRadians();
                    spiral.setRotationRadians(rotation + .03f);

                    Vector3 currentLocation = spiral.getTranslation();

                    TimeSpan diff = DateTime.Now - mAnimateTimeSpiral;
                    Vector3 toMove;
                    if (spiralCount % 2 == 0)
                    {
                        if (diff.Seconds < 5)
                        {
                            toMove = new Vector3(0, -.75f, 0);
                        }
                        else if (diff.Seconds < 15)
                        {
                            toMove = new Vector3(0, .75f, 0);
                        }
                        else
                        {
                            toMove = new Vector3(0, -.75f, 0);
                        }
                        spiral.setTranslation(currentLocation + toMove);
                    }
                    else
                    {
                        if (diff.Seconds < 5)
                        {
                            toMove = new Vector3(-.75f, 0, 0);
                        }
                        else if (diff.Seconds < 15)
                        {
                            toMove = new Vector3(.75f, 0, 0);
                        }
                        else
                        {
                            toMove = new Vector3(-.75f, 0, 0);
                        }
                        spiral.setTranslation(currentLocation + toMove);
                    }
                    spiralCount++;
                }
            }

        }
        /// <summary>
        /// Applies the shared exit animation to the exit found by kind; the last enExitObject wins
        /// if there are several.
        /// </summary>
        void animateExitLevel2()
        {
            UWB_XFormInfo xf = null;
            foreach (LevelObject lo in currentLevel.HelpfulObjects)
            {
                if (lo.MEnLevelObject == enLevelObjects.enExitObject)
                {
                    xf = lo.getXFormInfo();
                }
            }
            animateExitLevel(xf);
        }
        /// <summary>
        /// The first cloud found moves as the left cloud and the last later one as the right. Level
        /// two needs at least two clouds for this.
        /// </summary>
        void animateCloudsLevel2()
        {
            LevelObject cloud1 = null;
            LevelObject cloud2 = null;
            foreach (LevelObject lo in currentLevel.HelpfulObjects)
            {
                if (lo.MEnLevelObject == enLevelObjects.enCloudObject)
                {
                    if (cloud1 == null)
                    {
                        cloud1 = lo;
                    }
                    else
                    {
                        cloud2 = lo;
                    }
                }
            }

            TimeSpan cloudTimer = DateTime.Now - mAnimateClouds;
            if (cloudTimer.Seconds < 10)
            {
                animateClouds(cloud1.getXFormInfo(), cloud2.getXFormInfo(), 1);
            }
            else
            {
                animateClouds(cloud1.getXFormInfo(), cloud2.getXFormInfo(), -1);
            }
        }

        /// <summary>
        /// Dispatches one animation step by level; other values do nothing.
        /// </summary>
        void animate(enLevels enTargetLevel)
        {
            switch (enTargetLevel)
            {
                case enLevels.enLevelSeaOne:
                    animateLevel1();
                    break;
                case enLevels.enLevelSeaTwo:
                    animateLevel2();
                    break;
                default:
                    break;
            }
        }

        // set the direction that the player is walking (or none for idle)
        public void setWalkingDirection(WalkDirection direction)
        {
            walkDirection = direction;
        }
        /// <summary>
        /// Starts a jump only when the hero is not already jumping. It lifts the translation 16
        /// units at once, then hands over to Hero.Jump.
        /// </summary>
        public void Jump()
        {
            if (!mHero.IsJumping)
            {
                UWB_XFormInfo xform = mHero.getXFormInfo();
                Vector3 curHeroTranslation = xform.getTranslation();
                curHeroTranslation.Y += 16;
                xform.setTranslation(curHeroTranslation);
                mHero.setXFormInfo(xform);
                mHero.Jump();
            }
        }
        // return a reference to the scene root
        public UWB_SceneNode GetRootNode()
        {
            return mScene;
        }

        // update the game, load levels, check for collisions, etc.
        public void doCollision()
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 25;
            t.Tick += new EventHandler(t_Tick);
            t.Enabled = true;
        }

        void t_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Advances one frame while running. The hero is reset if it leaves the world plus a
        /// 10-unit margin; otherwise the first harmful object it touches resets it with a sound.
        /// With no hit, and the hero not rising faster than 0.5, it tries traced segments, then
        /// helpful objects: the exit loads level two, and platforms and clouds can be landed on.
        /// </summary>
        public void updateSimulation()
        {
            float ellapsedSeconds = mStopWatch.getSecondsElapsed();
            // Smallest landing tolerance in units; faster vertical speeds widen it.
            float verySmallValue = 2.0f;

            if (mbGameRunning == true)
            { 
            updateCount++;
            mDrawHelper.initializeModelTransform();
            mDrawHelper.getLod();
            UWB_BoundingBox heroBounds = mHero.getBounds(mDrawHelper, false);

            // The world is ±100, so 110 gives a 10-unit margin. The upper check uses the box's
            // lower edge, so the hero counts as out only once it is fully above 110.
            if (heroBounds.getMin().Y < -110f || heroBounds.getMin().Y > 110f || heroBounds.getMin().X < -110f || heroBounds.getMax().X > 110f)
            {
                // Hero is out of screen, reset
                mHero.Reset();
                UWB_XNAGraphicsSystem.m_TheAPI.PlaySound(enSounds.enFadeSound);
            }
            else
            {
                bool collision = false;
                // Only the first overlapping hazard counts. It picks the sound (fade for the wave,
                // crush for the rest), resets the hero and skips all landing checks this frame.
                foreach (LevelObject obstacle in currentLevel.HarmfulObjects)
                {
                    UWB_BoundingBox bounds = obstacle.getBounds(mDrawHelper, false);
                    if (bounds.intersects(heroBounds))
                    {
                        if (obstacle.MEnLevelObject == enLevelObjects.enWaveObject)
                        {
                            UWB_XNAGraphicsSystem.m_TheAPI.PlaySound(enSounds.enFadeSound);
                        }
                        else
                        {
                            UWB_XNAGraphicsSystem.m_TheAPI.PlaySound(enSounds.enCrushSound);
                        }
                        mHero.Reset();
                        collision = true;
                        break;
                    }
                }
                if (!collision)
                {
                    // Landing is checked only while the hero is falling or rising no faster than
                    // 0.5.
                    if (mHero.Velocity.Y <= 0.5f)
                    {
                        bool heroOnGround = false;
                        // The delegate runs once per segment. heroOnGround is captured, so once
                        // one segment lands the hero the rest are skipped. The return inside ends
                        // only the current segment's call, not updateSimulation.
                        userDrawnSegments.ForEach(delegate(Trace360.Objects.UserDrawnSegment s)
                        {
                            if (s.RepresentativePoints.Count > 0 && !heroOnGround)
                            {
                                // For a one-point segment, the hero lands if the point lies within
                                // the box's X span and |translation Y - 10| is within tolerance of
                                // |point Y|.
                                if (s.RepresentativePoints.Count == 1)
                                {
                                    //occurs when the segment has just been started
                                    UWB_XFormInfo heroTransform = mHero.getXFormInfo();
                                    Vector3 v = heroTransform.getTranslation();
                                    UWB_PrimitiveCircle first = s.RepresentativePoints[0];

                                    if (first.getLocation().X >= heroBounds.getMin().X
                                        && first.getLocation().X <= heroBounds.getMax().X)
                                    {
                                        float hero_toConsider = Math.Abs(v.Y - mfExitSize);
                                        // tolerance = max(2 × |vy| / 5, 2), so a speed of 10 gives
                                        // 4 and any speed below 5 gives the minimum of 2.
                                        float tolerance = Math.Max(verySmallValue * (Math.Abs(mHero.Velocity.Y) / 5.0f), verySmallValue);
                                        if ((hero_toConsider - tolerance <= Math.Abs(first.getLocation().Y))
                                            && (hero_toConsider + tolerance >= Math.Abs(first.getLocation().Y)))
                                            
                                        {
                                            // Puts the box's lower edge on top of the point
                                            // circle. With v.Y 20, box bottom 12, point Y 9 and
                                            // radius 1, v.Y becomes 9 + 8 + 1 = 18 and the bottom
                                            // moves to 10.
                                            v.Y = first.getLocation().Y + (v.Y - heroBounds.getMin().Y) + first.getRadius();
                                            heroTransform.setTranslation(v);
                                            mHero.setXFormInfo(heroTransform);
                                            heroOnGround = true;
                                            mHero.IsJumping = false;
                                        }
                                    }

                                }
                                else
                                {
                                    // For each neighbouring pair of points whose X span contains
                                    // the hero's X, the line through them gives the surface height
                                    // at that X.
                                    for (int i = 1; i <= s.RepresentativePoints.Count - 1; i++)
                                    {
                                        UWB_XFormInfo heroTransform = mHero.getXFormInfo();
                                        Vector3 v = heroTransform.getTranslation();
                                        UWB_PrimitiveCircle left = s.RepresentativePoints[i - 1];
                                        UWB_PrimitiveCircle right = s.RepresentativePoints[i];
                                        float segmentMinX = 0.0f;
                                        float segmentMaxX = 0.0f;
                                        if (left.getLocation().X > right.getLocation().X)
                                        {
                                            segmentMinX = right.getLocation().X;
                                            segmentMaxX = left.getLocation().X;
                                        }
                                        else
                                        {
                                            segmentMinX = left.getLocation().X;
                                            segmentMaxX = right.getLocation().X;
                                        }
                                        if (segmentMaxX >= v.X && segmentMinX <= v.X)
                                        {
                                            // Example: points (0,0) and (10,5) with the hero at X
                                            // 4 give slope 0.5, intercept 0 and surface Y 2. A
                                            // translation Y of 13 puts the feet at 3, within the
                                            // minimum tolerance of 2, so the hero lands.
                                            float myslope = (right.getLocation().Y - left.getLocation().Y) / (right.getLocation().X - left.getLocation().X);
                                            float mylocy_intercept = left.getLocation().Y - myslope * left.getLocation().X;
                                            float sol = myslope * v.X + mylocy_intercept;
                                            float hero_toConsider = v.Y - mfExitSize;
                                            System.Console.WriteLine("Feet: " + hero_toConsider + " Y: " + sol);
                                            float tolerance = Math.Max(verySmallValue * (Math.Abs(mHero.Velocity.Y) / 5.0f), verySmallValue);
                                            if ((hero_toConsider - tolerance <= sol)
                                                && (hero_toConsider + tolerance >= sol))
                                            {
                                                // Moves the hero so its box bottom sits at the line
                                                // height plus the left point's radius.
                                                v.Y = sol + (v.Y - heroBounds.getMin().Y) + left.getRadius();
                                                heroTransform.setTranslation(v);
                                                mHero.setXFormInfo(heroTransform);
                                                heroOnGround = true;
                                                mHero.IsJumping = false;
                                                // Stops scanning this segment; heroOnGround makes
                                                // the remaining segments skip.
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                            );
                        // Helpful objects are checked even after landing on a segment, so the exit
                        // still triggers; only the platform snap is skipped when the hero is
                        // already grounded.
                        foreach (LevelObject collectible in currentLevel.HelpfulObjects)
                        {
                            UWB_BoundingBox bounds = collectible.getBounds(mDrawHelper, false);
                            if (collectible.getBounds(mDrawHelper, false).intersects(heroBounds))
                            {
                                // Touching the exit plays the start sound, builds level two,
                                // resets the hero and returns, so no animation or hero update runs
                                // this frame.
                                if (collectible.MEnLevelObject == enLevelObjects.enExitObject)
                                {
                                    UWB_XNAGraphicsSystem.m_TheAPI.PlaySound(enSounds.enStartSound);
                                    startLevel(enLevels.enLevelSeaTwo);
                                    mHero.Reset();
                                    return;
                                }
                                else
                                {
                                    if (!heroOnGround) //Code to test if it remains on top of platform
                                    {
                                        UWB_XFormInfo heroTransform = mHero.getXFormInfo();
                                        Vector3 v = heroTransform.getTranslation();
                                        float hero_toConsider = v.Y - mfExitSize;
                                        // Same landing test as for segments, but against the
                                        // object's top edge with a looser scaling: a speed of 10
                                        // gives max(5, 2) = 5.
                                        float tolerance = Math.Max(verySmallValue * (Math.Abs(mHero.Velocity.Y) / 4.0f), verySmallValue);
                                        if ((hero_toConsider - tolerance <= bounds.getMax().Y)
                                                && (hero_toConsider + tolerance >= bounds.getMax().Y))
                                        {
                                            // Puts the hero's box bottom exactly on the object's
                                            // top edge.
                                            v.Y = bounds.getMax().Y + Math.Abs(v.Y - heroBounds.getMin().Y);
                                            heroTransform.setTranslation(v);
                                            mHero.setXFormInfo(heroTransform);
                                            heroOnGround = true;
                                            mHero.IsJumping = false;
                                            // Stops at the first platform or cloud that catches
                                            // the hero.
                                            break;
                                        }
                                    }


                                }

                            }

                        }
                        // If nothing caught the hero, IsJumping is set, which also blocks Jump.
                        // This happens at most once per 7 updates counted since the counter was
                        // last cleared.
                        if (!heroOnGround)
                        {
                            if (updateCount >= 7)
                            {
                                updateCount = 0;
                                mHero.IsJumping = true;
                            }
                        }
                    }
                }
            }

            // Update the level animations and check for collisions with all the items on the level
            if (currentLevel.MEnLevelType == enLevels.enLevelSeaOne)
            {
                // Animation and bird bumping run only while the game runs, after the hero's
                // collisions for this frame.
                animate(enLevels.enLevelSeaOne);
                cloudAndBirdCollisionLevel1();
            }
            else if (currentLevel.MEnLevelType == enLevels.enLevelSeaTwo)
            {
                animate(enLevels.enLevelSeaTwo);
                cloudAndBirdCollisionLevel2();
            }

            // The hero moves last, using the walk direction from input and the stopwatch's elapsed
            // seconds.
            mHero.Walk(walkDirection);
            mHero.Update(ellapsedSeconds);


            }

        }

        /// <summary>
        /// Returns the axis-aligned box that encloses bBox after the node's transform. All eight
        /// corners go through the node's model transform on a pushed stack, which is then popped,
        /// and the result is the union of the transformed corners. For a 2×2 box rotated 45°, the
        /// result is about 2.83 wide.
        /// </summary>
        public UWB_BoundingBox TransformPrimitiveBounds(UWB_BoundingBox bBox, UWB_SceneNode node)
        {
            UWB_BoundingBox tfBBox = new UWB_BoundingBox();
            // makeInvalid followed by add gives a fresh box with bBox's extent before its corners
            // are read.
            tfBBox.makeInvalid();
            tfBBox.add(bBox);
            mDrawHelper.pushModelTransform();
            node.getXFormInfo().setupModelStack(mDrawHelper);
            Vector3 Min = tfBBox.getMin();
            Vector3 Max = tfBBox.getMax();
            Vector3 inBL = new Vector3(Min.X, Min.Y, Min.Z);
            Vector3 inBR = new Vector3(Max.X, Min.Y, Min.Z);
            Vector3 inTR = new Vector3(Max.X, Max.Y, Min.Z);
            Vector3 inTL = new Vector3(Min.X, Max.Y, Min.Z);
            Vector3 innBL = new Vector3(Min.X, Min.Y, Max.Z);
            Vector3 innBR = new Vector3(Max.X, Min.Y, Max.Z);
            Vector3 innTR = new Vector3(Max.X, Max.Y, Max.Z);
            Vector3 innTL = new Vector3(Min.X, Max.Y, Max.Z);
            mDrawHelper.transformPoint(ref inBL);
            mDrawHelper.transformPoint(ref inBR);
            mDrawHelper.transformPoint(ref inTR);
            mDrawHelper.transformPoint(ref inTL);
            mDrawHelper.transformPoint(ref innBL);
            mDrawHelper.transformPoint(ref innBR);
            mDrawHelper.transformPoint(ref innTR);
            mDrawHelper.transformPoint(ref innTL);
            tfBBox.makeInvalid();
            // Each two-point box adds two corners, so the four calls together cover all eight.
            tfBBox.add(new UWB_BoundingBox(inBL, inBR));
            tfBBox.add(new UWB_BoundingBox(inTR, inTL));
            tfBBox.add(new UWB_BoundingBox(innBL, innBR));
            tfBBox.add(new UWB_BoundingBox(innTR, innTL));
            mDrawHelper.popModelTransform();
            return tfBBox;
        }
        /// <summary>
        /// Width and height of the world box, 200 each.
        /// </summary>
        public void getWorldBounds(ref float width, ref float height)
        {
            width = mWorldBounds.width();
            height = mWorldBounds.height();
        }
        public UWB_BoundingBox getWorldBounds()
        {
            return mWorldBounds;
        }
        public UWB_BoundingBox getWorldBound()
        {
            return mWorldBounds;
        }
        /// <summary>
        /// Draws at low detail in this order: level, hero, the segment being traced, then committed
        /// segments, all inside one pushed transform.
        /// </summary>
        public void drawModel()
        {

            mDrawHelper.initializeModelTransform();
            mDrawHelper.setLod(eLevelofDetail.eLODLow);
            mDrawHelper.pushModelTransform();
            currentLevel.Draw(mDrawHelper);
            mHero.Draw(mDrawHelper);
            if (isDrawingUserSegment)
            {
                tmpSegment.Draw(eLevelofDetail.eLODLow, mDrawHelper);
            }
            foreach (Trace360.Objects.UserDrawnSegment s in userDrawnSegments)
            {
                s.Draw(eLevelofDetail.eLODLow, mDrawHelper);
            }


            mDrawHelper.popModelTransform();

        }
        
        /// <summary>
        /// Status text showing the time since the level started. Seconds below 10 get a leading
        /// zero, so 1 min 5 s shows as 1:05. Minutes is the 0–59 part, so whole hours are dropped.
        /// </summary>
        public string DrawStatusBar(int iLevel)
        {
            TimeSpan durationStatus = (DateTime.Now - mLevelStart);
            string mystring;

            if (durationStatus.Seconds < 10)
            {
                mystring = "Level: " + iLevel.ToString() + " Time " + durationStatus.Minutes + ":0" + durationStatus.Seconds;
            }
            else
            {
                mystring = "Level: " + iLevel.ToString() + " Time " + durationStatus.Minutes + ":" + durationStatus.Seconds;
            }
            return mystring;
        }
        /// <summary>
        /// Fixed help text for the pause, resume and reset keys.
        /// </summary>
        public string DrawControls()
        {
            string sControls = "1: Pause 2: Resume 3: Reset";
            return sControls;
        }
        // Moves character along the x axis!
        public void moveCharacterX(float x)
        {
            // Sets the scene root's X translation to x, which shifts every child node including
            // the hero. It replaces the X rather than adding to it.
            UWB_XFormInfo tform = mScene.getXFormInfo();
            Vector3 trans = tform.getTranslation();
            trans.X = x;
            tform.setTranslation(trans);
            mScene.setXFormInfo(tform);
        }
        public void setActiveNode(UWB_SceneNode n)
        {
            mActiveNode = n;
        }
        public UWB_SceneNode getActiveNode()
        {
            return mActiveNode;
        }
        /// <summary>
        /// Makes the first node named sNameOfNode, searched depth first from the root, the current
        /// scene; the current scene becomes null when no node matches.
        /// </summary>
        public void ModifyCurrentSceneNode(string sNameOfNode)
        {
            MCurrentScene = modifyCurrentHelper(MSceneRoot, sNameOfNode);
        }
        /// <summary>
        /// Depth-first search, visiting a parent before its children and children in index order;
        /// returns the first match or null.
        /// </summary>
        private UWB_SceneNode modifyCurrentHelper(UWB_SceneNode nodeAt, string sNodeName)
        {
            if (nodeAt.mName.Equals(sNodeName))
            {
                return nodeAt;
            }
            for (int i = 0; i < nodeAt.mChildNodes.count(); i++)
            {
                UWB_SceneNode found;
                found = modifyCurrentHelper(nodeAt.mChildNodes.getItem(i), sNodeName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Starts a new trace; drawModel shows it while isDrawingUserSegment is true.
        /// </summary>
        public void StartDrawingUserSegment()
        {
            tmpSegment = new Trace360.Objects.UserDrawnSegment();
            isDrawingUserSegment = true;
        }
        /// <summary>
        /// Removes the most recently committed segment; does nothing when there are none.
        /// </summary>
        public void RemoveLastUserDrawnSegment()
        {
            if (userDrawnSegments.Count > 0)
            {
                userDrawnSegments.RemoveAt(userDrawnSegments.Count - 1);
            }
        }
        public void AddPointToUserDrawSegment(Vector3 mouse)
        {
            // a drag whose press started no segment (paused, or a new game) adds nothing
            if (tmpSegment != null)
            {
                tmpSegment.AddPoint(mouse);
            }
        }

        /// <summary>
        /// Commits the trace so updateSimulation can land the hero on it. A stop with no started
        /// trace only clears the drawing flag.
        /// </summary>
        public void StopDrawingUserSegment()
        {
            isDrawingUserSegment = false;
            if (tmpSegment != null)
            {
                userDrawnSegments.Add(tmpSegment);
            }
            tmpSegment = null;
        }
        /// <summary>
        /// Hero speed saved when sprinting begins and restored when it ends.
        /// </summary>
        float speed;
        /// <summary>
        /// Sprinting multiplies the saved speed by 4: a speed of 2 becomes 8, and releasing sets it
        /// back to 2.
        /// </summary>
        public void Sprint(bool doSprint)
        {
            if (doSprint){
                speed = mHero.Speed;
                mHero.Speed = speed * 4;
            }
            else
            {
                mHero.Speed = speed;
            }
        }
    }
}
