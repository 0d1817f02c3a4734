// Stand-in for UWBGL_XNA_Lib13's enums; the names that mean one thing share a value.
namespace UWBGL_XNA_Lib13
{
    public enum eLevelofDetail { enHigh, high = enHigh, eLODLow, low = eLODLow }

    public enum eShadeMode { enFlat, flat = enFlat, eShadeFLAT = enFlat }

    public enum enSounds { enStartSound, enFadeSound, enCrushSound }
}
