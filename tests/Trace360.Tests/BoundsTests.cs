/*
 * Checks the bounding boxes of the scene graph and two game objects. The cases are a child leg
 * rotated about its hip under a translated parent, box corners given in either order, touching
 * boxes, a union built up from an empty box, the circles a HarmfulObject holds, and an arm
 * falling. The draw helper starts from the identity transform, so the boxes from getBounds are in
 * world coordinates.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using UWBGL_XNA_Lib13;
using Xunit;

namespace Trace360.Tests
{
    // The scene graph's boxes, on which every collision of the game rests
    public class BoundsTests
    {
        [Fact]
        public void ALegSwungAboutItsHipUnderAMovedParentBoundsItsCalfToo()
        {
            // The leg's hip is at (0, -3.5); leg and calf reach down to y = -10, half a unit each side
            UWB_SceneNode body = new UWB_SceneNode("Body");
            body.getXFormInfo().setTranslation(new Vector3(10, 20, 0));
            CLeg leg = new CLeg(new Vector3(0, -3.5f, 0), "Leg");
            body.insertChildNode(leg);
            leg.getXFormInfo().setRotationDegrees(90);

            UWB_XNADrawHelper helper = new UWB_XNADrawHelper();
            UWB_BoundingBox box = body.getBounds(helper, false);

            // Turned a quarter counter-clockwise, the leg points right from the hip
            Assert.Equal(10, box.getMin().X, 3);
            // The calf end at y = -10 is 6.5 below the hip, so the quarter turn puts it 6.5 to the
            // right: x = 10 + 6.5. The leg's half-unit sides land at y = 20 - 3.5 ± 0.5, which
            // gives 16 to 17.
            Assert.Equal(16.5f, box.getMax().X, 3);
            Assert.Equal(16, box.getMin().Y, 3);
            Assert.Equal(17, box.getMax().Y, 3);
        }

        [Fact]
        public void BoxesKeepMinAndMaxWhateverTheCornersOrderAndMeetWhenTheyTouch()
        {
            UWB_BoundingBox window = new UWB_BoundingBox();
            // The corners come max first, and the box still sorts them into a 200 by 200 window.
            window.setCorners(new Vector3(20, 95, 0), new Vector3(-180, -105, 0));
            Assert.Equal(new Vector3(-180, -105, 0), window.getMin());
            Assert.Equal(200, window.width());
            Assert.Equal(200, window.height());

            UWB_BoundingBox platform = new UWB_BoundingBox(new Vector3(-85, -20, 0), new Vector3(85, -15, 0));
            UWB_BoundingBox feet = new UWB_BoundingBox(new Vector3(-81, -15, 0), new Vector3(-79, -10, 0));
            UWB_BoundingBox above = new UWB_BoundingBox(new Vector3(-81, -14.9f, 0), new Vector3(-79, -10, 0));
            Assert.True(feet.intersects(platform));
            // The platform's top is at -15. Feet starting at -15 touch it and meet it, while a box
            // starting at -14.9 misses it by 0.1.
            Assert.False(above.intersects(platform));

            UWB_BoundingBox union = new UWB_BoundingBox();
            union.makeInvalid();
            // With min at float.MaxValue, the emptied box meets nothing, and the two adds leave
            // exactly the union of feet and platform.
            Assert.False(union.intersects(platform));
            union.add(feet);
            union.add(platform);
            Assert.Equal(new Vector3(-85, -20, 0), union.getMin());
            Assert.Equal(new Vector3(85, -10, 0), union.getMax());
        }

        [Fact]
        public void AHarmfulObjectHasACircleAtEachOfItsLocations()
        {
            // The private list is read by reflection. If the field is renamed, GetField returns
            // null and the test fails with an exception.
            UWB_PrimitiveList circles = (UWB_PrimitiveList)typeof(HarmfulObject)
                .GetField("mPrimitiveList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new HarmfulObject());
            Assert.Equal(3, circles.count());
            Assert.NotEqual(((UWB_PrimitiveCircle)circles.primitiveAt(0)).getLocation(),
                ((UWB_PrimitiveCircle)circles.primitiveAt(1)).getLocation());
        }

        [Fact]
        public void TheFallingArmGathersSpeedUnderGravity()
        {
            CPrimitiveArm arm = new CPrimitiveArm(0, 0, 0);
            arm.update(1);
            arm.update(1);
            arm.update(1);
            // After three one-second steps, the downward speed must be at least 10.5, an average
            // of 3.5 gained per second.
            Assert.True(arm.getVelocity().Y <= -3 * 3.5f);
            Assert.True(((UWB_BoundingBox)arm.getBoundingVolume(eLevelofDetail.enHigh)).getMin().Y < -20);
        }
    }
}
