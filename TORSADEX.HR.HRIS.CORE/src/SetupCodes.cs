/*
 * Setup codes numbered explicitly 0 through 14, in declaration order from LC to MS.
 */
namespace TORSADEX.HR.HRIS.CORE
{
    public enum SetupCodes
    {
        LC = 0,
        DP = 1,
        DV = 2,
        DS = 3,
        GR = 4,
        ET = 5,
        SH = 6,
        ACY = 7,
        ACU = 8,
        PRJ = 9,
        AC = 10,
        SPG = 11,
        REL = 12,
        SX = 13,
        MS = 14
    }
}
