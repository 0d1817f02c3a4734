/*
 * Base scene node for level pieces. It holds a kind tag, the object last collided with and an
 * animation transform, all plain settable fields, and it draws at high detail. CollisionEffect is
 * virtual and empty here, so subclasses that need a reaction override it.
 */
using UWBGL_XNA_Lib13;

namespace Trace360
{
	public class LevelObject : UWB_SceneNode
	{
		protected enLevelObjects menLevelObj;
		private LevelObject mPrevCollision;

		public enLevelObjects MEnLevelObject
		{
			get { return menLevelObj; }
			set { menLevelObj = value; }
		}
        public LevelObject MPrevCollision
        {
            get { return mPrevCollision; }
            set { mPrevCollision = value; }
        }

		private UWB_XFormInfo animationTransformation;
        public virtual UWB_XFormInfo AnimationTransformation
        {
            get { return animationTransformation; }
            set { animationTransformation = value; }
        }
        
        public virtual void Draw( UWB_DrawHelper helper )
        {
            base.draw( eLevelofDetail.enHigh, helper );
        }
        public virtual void CollisionEffect()
        {

        }


        public LevelObject()
        {
        }
	}
}
