/*
 * A level object that switches the draw helper to high detail before drawing through the base
 * class.
 */
using UWBGL_XNA_Lib13;

namespace Trace360
{
    public class HelpfulObject : LevelObject
    {
        public override void Draw( UWB_DrawHelper helper )
        {
            helper.setLod( eLevelofDetail.enHigh );
            base.Draw(helper);
        }
    }
}
