/*
 * Drives a fresh Model through simulated timer ticks and checks the hero's position, the current
 * level and the moving objects after walking, jumping, sprinting, pausing, hitting hazards and
 * reaching the exit. Each test builds its own Model, changes it through setWalkingDirection, Jump,
 * Sprint or MBGameRunning, and then advances time with run. heroOf reads the hero as the root
 * node's first child, and land repeats run until that hero stops moving vertically. sounds
 * captures what the sound output writes to the console while an action runs, so tests can look for
 * sound names in the text.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework;
using UWBGL_XNA_Lib13;
using Xunit;

// Program.MModel, the sound stand-in and the console are shared: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Trace360.Tests
{
    // The game's rules, through Model as MainForm's timer and keys drive it
    public class ModelTests
    {
        // One tick of MainForm's 25 ms timer
        internal static void run(Model model, int ticks)
        {
            for (int i = 0; i < ticks; i++)
            {
                // The sleep spaces the updates at the timer's real interval instead of running
                // them back to back.
                Thread.Sleep(25);
                model.updateSimulation();
            }
        }

        // Ticks until the hero stands again after a jump or a fall
        internal static void land(Model model)
        {
            Hero hero = heroOf(model);
            // The 200-tick cap, about five seconds of ticks, ends the loop even if the hero never
            // settles. Otherwise it stops once the hero is neither jumping nor moving in Y.
            for (int i = 0; i < 200 && (hero.IsJumping || hero.Velocity.Y != 0); i++)
                run(model, 1);
        }

        internal static Hero heroOf(Model model)
        {
            // The cast assumes the hero is the root node's child at index 0. Any other node there
            // makes it throw.
            return (Hero)model.GetRootNode().mChildNodes.getItem(0);
        }

        // What the sound stand-in plays during the action
        private static string sounds(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter played = new StringWriter();
            // Everything written to the console from here on goes into played.
            Console.SetOut(played);
            try
            {
                action();
            }
            finally
            {
                // Restoring in finally keeps the real console for later tests even when the action
                // throws.
                Console.SetOut(console);
            }
            return played.ToString();
        }

        [Fact]
        public void StartsOnLevelOneWithTheHeroStandingOnThePlatform()
        {
            Model model = new Model();
            // Twenty ticks let the hero settle before the check that it rests at (-80, -5, 0).
            run(model, 20);

            Assert.Equal(enLevels.enLevelSeaOne, model.CurrentLevel.MEnLevelType);
            Assert.Equal(new Vector3(-80, -5, 0), model.MHeroLoc);
            Assert.False(heroOf(model).IsJumping);
        }

        [Fact]
        public void WalkingMovesTheHeroAlongThePlatformUntilReleased()
        {
            Model model = new Model();
            model.setWalkingDirection(WalkDirection.Left);
            // Four ticks to the left must pass -82, which is more than half a unit per tick.
            // Twelve ticks to the right must then carry the hero past -78.
            run(model, 4);
            Assert.True(model.MHeroLoc.X < -82);
            model.setWalkingDirection(WalkDirection.Right);
            run(model, 12);
            Assert.True(model.MHeroLoc.X > -78);

            model.setWalkingDirection(WalkDirection.None);
            // One tick is allowed after release. After that, five more ticks must leave X
            // unchanged, with Y within half a unit of -5.
            run(model, 1);
            float stopped = model.MHeroLoc.X;
            run(model, 5);
            Assert.Equal(stopped, model.MHeroLoc.X);
            Assert.InRange(model.MHeroLoc.Y, -5.5f, -4.5f);
        }

        [Fact]
        public void JumpRisesSixteenThenFallsBackOntoThePlatform()
        {
            Model model = new Model();
            model.Jump();
            // Jump moves the hero at once, with no tick: from -5 to 11, the sixteen units in the
            // test's name.
            Assert.Equal(11, model.MHeroLoc.Y);

            run(model, 5);
            Assert.True(model.MHeroLoc.Y > 11);
            land(model);
            // The 3 is a precision of three decimal places, which tolerates float drift from the
            // fall.
            Assert.Equal(-5, model.MHeroLoc.Y, 3);
        }

        [Fact]
        public void SprintWalksFourTimesAsFastUntilItEnds()
        {
            // A hero off the ground walks at three quarters of the speed
            Model model = new Model();
            model.setWalkingDirection(WalkDirection.Right);
            model.Sprint(true);
            run(model, 4);
            float sprinted = model.MHeroLoc.X + 80;
            model.Sprint(false);
            run(model, 4);
            float walked = model.MHeroLoc.X + 80 - sprinted;

            // Sprinting is 3 units per tick, so 4 ticks cover at most 12. The lower bound of 9 is
            // the whole distance at three quarters of that speed. Walking is 0.75 per tick, so 4
            // ticks give between 2.25 and 3.
            Assert.InRange(sprinted, 4 * 3 * 0.75f, 4 * 3);
            Assert.InRange(walked, 4 * 0.75f * 0.75f, 4 * 0.75f);
        }

        [Fact]
        public void PauseStopsEverythingAndResumeGoesOn()
        {
            Model model = new Model();
            model.setWalkingDirection(WalkDirection.Right);
            // Pausing before the first tick means neither the hero nor the bird at
            // HarmfulObjects[2] may move.
            model.MBGameRunning = false;
            Vector3 bird = model.CurrentLevel.HarmfulObjects[2].getXFormInfo().getTranslation();
            run(model, 4);

            Assert.Equal(-80, model.MHeroLoc.X);
            Assert.Equal(bird, model.CurrentLevel.HarmfulObjects[2].getXFormInfo().getTranslation());
            model.MBGameRunning = true;
            run(model, 4);
            // After resuming, four ticks at 0.75 take the hero from -80 to -77.
            Assert.Equal(-77, model.MHeroLoc.X, 3);
        }

        [Fact]
        public void HazardsSendTheHeroBackToTheStartWithTheirSound()
        {
            // The spiral comes down across the platform while the hero walks to it
            Model model = new Model();
            float furthest = -80;
            string crush = sounds(delegate
            {
                model.setWalkingDirection(WalkDirection.Right);
                // The walk ends when X drops below the furthest point reached, which marks the
                // reset to the start. The 200-tick cap ends it if no hit ever happens.
                for (int i = 0; i < 200 && model.MHeroLoc.X >= furthest; i++)
                {
                    furthest = model.MHeroLoc.X;
                    run(model, 1);
                }
            });
            // The crush must happen near the platform's middle, and the reset must put the hero
            // within one unit of -80.
            Assert.InRange(furthest, -20, 20);
            Assert.InRange(model.MHeroLoc.X, -80, -79);
            Assert.Contains("enCrushSound", crush);

            // Walking off the platform's left end, the hero falls out of the world
            model = new Model();
            string fade = sounds(delegate
            {
                model.setWalkingDirection(WalkDirection.Left);
                // Fifteen ticks to the left carry the hero past the platform's end. With the
                // direction cleared, the ticks go on only while X is below -85.
                run(model, 15);
                model.setWalkingDirection(WalkDirection.None);
                for (int i = 0; i < 200 && model.MHeroLoc.X < -85; i++)
                    run(model, 1);
            });
            Assert.Equal(new Vector3(-80, -5, 0), model.MHeroLoc);
            Assert.Contains("enFadeSound", fade);
            // A fall restores the exact start position and plays the fade sound but not the crush
            // sound.
            Assert.DoesNotContain("enCrushSound", fade);
        }

        [Fact]
        public void JumpingIntoTheExitStartsLevelTwo()
        {
            Model model = new Model();
            // The hero is placed at x = 75 through its transform. Five ticks there leave the level
            // unchanged, so only the jump below moves on to level two.
            heroOf(model).getXFormInfo().setTranslation(new Vector3(75, -5, 0));
            run(model, 5);
            Assert.Equal(enLevels.enLevelSeaOne, model.CurrentLevel.MEnLevelType);

            string played = sounds(delegate
            {
                model.Jump();
                for (int i = 0; i < 200 && model.CurrentLevel.MEnLevelType == enLevels.enLevelSeaOne; i++)
                    run(model, 1);
            });
            Assert.Equal(enLevels.enLevelSeaTwo, model.CurrentLevel.MEnLevelType);
            Assert.Contains("enStartSound", played);
            // Level two is told apart by its contents: four platform objects and two birds.
            Assert.Equal(4, model.CurrentLevel.HelpfulObjects.FindAll(o => o.MEnLevelObject == enLevelObjects.enPlatformObject).Count);
            Assert.Equal(2, model.CurrentLevel.HarmfulObjects.FindAll(o => o.MEnLevelObject == enLevelObjects.enBirdObject).Count);

            // The hero starts level 2 on its left platform
            run(model, 3);
            // Three ticks after the switch the hero stands at (-80, 12.5).
            Assert.Equal(-80, model.MHeroLoc.X, 3);
            Assert.Equal(12.5f, model.MHeroLoc.Y, 3);

            // Both of level 2's birds start again past the world's right side
            foreach (int i in new int[] { 2, 3 })
                model.CurrentLevel.HarmfulObjects[i].getXFormInfo().setTranslation(new Vector3(240, 0, 0));
            // Moved out to x = 240, each bird is back between 0 and 1 after a single tick.
            run(model, 1);
            Assert.InRange(model.CurrentLevel.HarmfulObjects[2].getXFormInfo().getTranslation().X, 0, 1);
            Assert.InRange(model.CurrentLevel.HarmfulObjects[3].getXFormInfo().getTranslation().X, 0, 1);
        }

        [Fact]
        public void TheLevelLivesByItself()
        {
            Model model = new Model();
            Level level = model.CurrentLevel;
            // Ten ticks with no input must still animate the level. The spiral turns and drops,
            // the second hazard leaves the origin, helpful objects 1 and 2 move up and down, and
            // the exit spins and grows.
            run(model, 10);

            UWB_XFormInfo spiral = level.HarmfulObjects[0].getXFormInfo();
            Assert.True(spiral.getRotationInRadians() > 0);
            Assert.True(spiral.getTranslation().Y < 0);
            Assert.NotEqual(Vector3.Zero, level.HarmfulObjects[1].getXFormInfo().getTranslation());
            Assert.True(level.HelpfulObjects[1].getXFormInfo().getTranslation().Y > 0);
            Assert.True(level.HelpfulObjects[2].getXFormInfo().getTranslation().Y < 0);
            UWB_XFormInfo exit = level.HelpfulObjects[3].getXFormInfo();
            Assert.True(exit.getRotationInRadians() > 0);
            Assert.True(exit.getScale().X > 1);

            // A bird flies right and starts again past the world's right side
            UWB_XFormInfo bird = level.HarmfulObjects[2].getXFormInfo();
            Assert.True(bird.getTranslation().X > 0);
            bird.setTranslation(new Vector3(240, 0, 0));
            run(model, 1);
            Assert.InRange(bird.getTranslation().X, 0, 1);

            // A bird that meets a cloud is pushed up or down
            bird.setTranslation(new Vector3(70, 0, 0));
            run(model, 1);
            // At x = 70 the bird meets a cloud, and one tick moves it exactly one unit in Y, in
            // either direction.
            Assert.Equal(1, Math.Abs(bird.getTranslation().Y));
        }
    }
}
