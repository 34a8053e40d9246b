// Plain stand-in for Microsoft.WindowsCE.Forms (a Windows Mobile device's own library).
// There is no device screen to rotate here: the orientation last set is kept and read back.
namespace Microsoft.WindowsCE.Forms
{
    public enum ScreenOrientation
    {
        Angle0 = 0,
        Angle90 = 1,
        Angle180 = 2,
        Angle270 = 3
    }

    public static class SystemSettings
    {
        public static ScreenOrientation ScreenOrientation { get; set; }
    }
}
