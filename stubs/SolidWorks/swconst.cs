// Stands in for the SOLIDWORKS constants library (SolidWorks.Interop.swconst): the two unit enums
// that 030's UnitResolver maps to RENNETOR units and scale factors. Members in the order its
// tables name them.
namespace SolidWorks.Interop.swconst
{
    public enum swLengthUnit_e
    {
        swMM,
        swCM,
        swMETER,
        swINCHES,
        swFEET,
        swFEETINCHES,
        swANGSTROM,
        swNANOMETER,
        swMICRON,
        swMIL,
        swUIN
    }

    public enum swAngleUnit_e
    {
        swDEGREES,
        swDEG_MIN,
        swDEG_MIN_SEC,
        swRADIANS
    }
}
