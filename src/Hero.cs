/*
 * Builds and moves the player figure: a scene node with two arms, two legs and a torso as
 * children, whose translation Update advances on each call. Walk stores a direction, which Update
 * turns into a fixed x step plus a swinging-limb animation. Jump gives the figure an upward
 * velocity, and AnimateJump then bends that velocity with gravity using the wall-clock time
 * between calls. Setting IsJumping to false clears the vertical velocity and the jump clock. Reset
 * restores the transform saved in StartPosition.
 */
using System;
using UWBGL_XNA_Lib13;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Trace360
{
    public class Hero : UWB_SceneNode
    {
        public Hero()
        {
            // The insertion order fixes each child's index: 0 left arm, 1 left leg, 2 torso, 3
            // right arm, 4 right leg.
            CArm leftArm = new CArm( new Vector3( 0, 3.25f, 0 ), "LeftArm" );
            UWB_XFormInfo newXF = new UWB_XFormInfo();
            // The pivot sits at y 3.25, the same point the arm is built at, so rotating the arm
            // swings it about that point rather than about the origin.
            newXF.setPivot( new Vector3( 0, 3.25f, 0 ) );
            leftArm.setXFormInfo( newXF );
            this.insertChildNode( leftArm );
            this.leftArm = leftArm;

            CLeg leftLeg = new CLeg( new Vector3( 0, -3.5f, 0 ), "LeftLeg" );
            this.insertChildNode( leftLeg );
            this.leftLeg = leftLeg;

            // This node is never inserted as a child; only its transform is used, copied into the
            // hero at the end of the constructor.
            this.body = new UWB_SceneNode( "Body" );

            CTorso torso = new CTorso( new Vector3( 0, 0, 0 ), "Torso" );
            this.insertChildNode( torso );

            CArm rightArm = new CArm( new Vector3( 0, 3.25f, 0 ), "RightArm" );
            newXF = new UWB_XFormInfo();
            newXF.setPivot( new Vector3( 0, 3.25f, 0 ) );
            rightArm.setXFormInfo( newXF );
            this.rightArm = rightArm;
            this.insertChildNode( rightArm );

            CLeg rightLeg = new CLeg( new Vector3( 0, -3.5f, 0 ), "RightLeg" );
            this.insertChildNode( rightLeg );
            this.rightLeg = rightLeg;

            this.setXFormInfo( body.getXFormInfo() );
        }

        /// <summary>
        /// Read-only view of the velocity. Only Jump, AnimateJump, the IsJumping setter and Reset
        /// change it.
        /// </summary>
        public Vector3 Velocity
        {
            get { return velocity; }
        }

        /// <summary>
        /// Always passes high detail, whatever level the helper holds.
        /// </summary>
        public void Draw( UWB_DrawHelper helper )
        {
            base.draw( eLevelofDetail.enHigh, helper );
        }

        private void AnimateWalk()
        {
            // Peak limb swing, in degrees, on either side of rest.
            float fMaxAngle = 20;
            
            // Update rotation
            rotation += rotationDelta;

            // reverse rotation if we go above 180 or below -180
            if( rotation > 180 || rotation < -180 )
            {
                // The step is added before this check, so rotation overshoots to ±202.5 before
                // turning back. The sine of rotation·π/360 peaks at rotation 180, giving
                // sin(π/2)·20 = 20 degrees.
                rotationDelta *= -1;
            }

            // calculate animation rotation based on a sine wave
            float animRotation = (float)( ( Math.Sin( rotation * Math.PI / 360 ) ) * fMaxAngle );

            // Apply transformation
            UWB_XFormInfo limbXform = leftLeg.getXFormInfo();
            // For example, at rotation 90 the left limbs get sin(π/4)·20 ≈ 14.1 degrees, and the
            // right limbs get -14.1.
            limbXform.setRotationDegrees( animRotation );
            leftLeg.setXFormInfo( limbXform );

            limbXform = leftArm.getXFormInfo();
            limbXform.setRotationDegrees( animRotation );

            // Similarly - mirror the rotation on the right side
            limbXform = rightLeg.getXFormInfo();
            limbXform.setRotationDegrees( -animRotation );
            rightLeg.setXFormInfo( limbXform );

            limbXform = rightArm.getXFormInfo();
            limbXform.setRotationDegrees( -animRotation );
            rightArm.setXFormInfo( limbXform );
        }

        private void AnimateJump( ref Vector3 newpos )
        {
            // Uses the wall clock rather than Update's argument. If the clock is still at
            // MinValue, this call sees zero elapsed time and does not move the hero.
            DateTime now = DateTime.Now;
            if( lastJumpUpdate == DateTime.MinValue )
            {
                lastJumpUpdate = now;
            }
            TimeSpan span = now - lastJumpUpdate;
            lastJumpUpdate = now;
            // force is zero and never changes in this class, so acceleration is just gravity.
            // Starting from Jump's 22, the vertical speed reaches zero after about 22/35 ≈ 0.63 s.
            // The 2.8 factor scales how far each step moves the hero.
            float elapsedTime = (float)span.TotalSeconds;
            
            // Acceleration = force = (mass x gravity)
            acceleration = force / mass + gravity;
            
            // velocity = initial velocity + accleration * time
            velocity += acceleration * elapsedTime;

            // apply velocity to position and return
            newpos += velocity * ( elapsedTime * 2.8f );
        }

        public void Walk( WalkDirection direction )
        {
            // Only stores the direction; the movement happens in later Update calls.
            walkingDirection = direction;
        }

        public Boolean IsJumping
        {
            get { return isJumping; }
            // Setting the flag to false zeroes the vertical velocity and the jump clock, so the
            // next Jump starts from rest. Setting it to true changes nothing else.
            set
            {
                // When we jump, we're done jumping, so we're falling
                isJumping = value;
                if( !isJumping )
                {
                    velocity.Y = 0;
                    lastJumpUpdate = DateTime.MinValue;
                }
            }
        }
        public Boolean IsFalling
        {
            get { return isFalling; }
            // The value is only stored; nothing in this class reads isFalling.
            set
            {
                // When we fall, then if we jump again, we shouldn't be falling still
                isFalling = value;
            }
        }
        /// <summary>
        /// Adds 22 to the vertical velocity rather than setting it. Only the IsJumping setter and
        /// Reset end a jump, so code that detects landing must clear the flag.
        /// </summary>
        public void Jump()
        {
            // If we're already moving, skip
            if( isJumping == true )
            {
                return;
            }

            // Adjust velocity
            velocity.Y += 22;

            lastJumpUpdate = DateTime.Now;

            this.isJumping = true;
        }

        public UWB_XFormInfo StartPosition
        {
            get { return startXF; }
            set { startXF = value; }
        }

        /// <summary>
        /// Builds a new transform from startXF's pivot, rotation, scale and translation, so the
        /// hero gets its own transform object rather than startXF itself. isFalling is left as it
        /// was.
        /// </summary>
        public void Reset()
        {
            isJumping = false;
            walkingDirection = WalkDirection.None;
            velocity = Vector3.Zero;
            lastJumpUpdate = DateTime.MinValue;

            UWB_XFormInfo xf = new UWB_XFormInfo();
            xf.setPivot( startXF.getPivot() );
            xf.setRotationDegrees( startXF.getRotationInDegrees() );
            xf.setScale( startXF.getScale() );
            xf.setTranslation( startXF.getTranslation() );
            this.setXFormInfo( xf );
        }

        public float Speed
        {
            get { return walkingSpeed; }
            set { walkingSpeed = value; }
        }

        /// <summary>
        /// Walking moves a fixed walkingSpeed per call, and jumping reads its own wall clock.
        /// Horizontal speed therefore depends on how often this method is called.
        /// </summary>
        public void Update( float elapsedTime )
        {
            UWB_XFormInfo xf = this.getXFormInfo();

            Vector3 position = xf.getTranslation();

            // Walking while jumping is slowed to three quarters: the default speed of 0.75 becomes
            // 0.5625 per call.
            float speedModifier = isJumping ? 0.75f : 1.0f;

            if( walkingDirection != WalkDirection.None )
            {
                AnimateWalk();

                float delta;
                if( walkingDirection == WalkDirection.Left )
                {
                    delta = -walkingSpeed * speedModifier;
                }
                else if( walkingDirection == WalkDirection.Right )
                {
                    delta = walkingSpeed * speedModifier;
                }
                else
                {
                    delta = 0;
                }

                if( delta != 0 )
                {
                    position.X += delta;
                }
            }

            // The jump motion is added after the horizontal step, both on the local copy, and the
            // result is written back in one setTranslation.
            if( isJumping == true )
            {
                AnimateJump( ref position );
            }
            
            xf.setTranslation( position );
            this.setXFormInfo( xf );
        }

        private UWB_SceneNode	body;
        private float	rotation;
        /// <summary>
        /// Amount added to the walk phase on each Update while walking. Its sign flips at the ±180
        /// limits.
        /// </summary>
        private float	rotationDelta = 22.5f;
        private Vector3 acceleration = Vector3.Zero;
        private Vector3 position = Vector3.Zero;
        private Vector3 velocity = Vector3.Zero;
        private Vector3 force = Vector3.Zero;
        /// <summary>
        /// Downward acceleration used by AnimateJump. With zero force it is the whole acceleration,
        /// so mass has no effect.
        /// </summary>
        private Vector3 gravity = new Vector3( 0, -35.0f, 0 );

        private float	mass = 20.0f;

        private CArm    leftArm;
        private CArm    rightArm;
        private CLeg    leftLeg;
        private CLeg    rightLeg;
        private Boolean isJumping;
        private Boolean isFalling;
        private WalkDirection walkingDirection = WalkDirection.None;
        /// <summary>
        /// Holds a default transform until StartPosition is set; Reset copies from this field.
        /// </summary>
        private UWB_XFormInfo startXF = new UWB_XFormInfo();
        /// <summary>
        /// Units moved along x per Update call while walking.
        /// </summary>
        private float walkingSpeed = 0.75f;
        /// <summary>
        /// DateTime.MinValue marks the jump clock as not started.
        /// </summary>
        private DateTime lastJumpUpdate;
    }
}
