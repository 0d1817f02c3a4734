// Stand-in for UWBGL_XNA_Lib13's enums.
namespace UWBGL_XNA_Lib13
{
    public enum eLevelofDetail { enHigh, eLODLow }

    public enum eShadeMode { enFlat }

    public enum enSounds { enStartSound, enFadeSound, enCrushSound }
}
