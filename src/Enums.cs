/*
 * Declares the walking directions, including None for standing still, and the kinds of level
 * object, ending with an enUnknown value.
 */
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
    public enum WalkDirection { Right, Left, None }

    public enum enLevelObjects { enExitObject, enBirdObject, enCloudObject, enWaveObject, enPlatformObject, enSpiralObject, enUnknown };
}
