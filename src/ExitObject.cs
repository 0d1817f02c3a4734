/*
 * A helpful level object tagged with the exit kind, so callers checking MEnLevelObject can
 * recognize it.
 */
using UWBGL_XNA_Lib13;

using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Windows.Forms;

namespace Trace360
{
	public class ExitObject :  HelpfulObject
	{
        public ExitObject() : base()
        {
            menLevelObj = enLevelObjects.enExitObject;
        }
	}
}
