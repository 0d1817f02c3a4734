using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using UWBGL_XNA_Lib13;

namespace Trace360
{
    // This class is our ball primitive.
    public class CBall : UWB_PrimitiveCircle
    {       
        // This constructor establishes our ball.
        public CBall(float x, float y, float z)
        {
            setShadingColor(new Color(255, 255, 255));
            setFlatColor(new Color(0, 0, 0));            
            setCenter(x, y, z);                 

            // Note the use of the radius method here, note its type.
            setRadius(0.2f);
        }

        /// <summary>
        /// Gravity lowers the Y velocity by 5 units per second, scaled by frame time, before the
        /// base update moves the ball. A 0.02 s frame subtracts 0.1.
        /// </summary>
        public override void update(float elapsedSeconds)
        {
            Vector3 gravity = new Vector3(0, -5 * elapsedSeconds, 0);
            setVelocity(getVelocity() + gravity);
            base.update(elapsedSeconds);
        }
    }
}
