// Stand-in for Android's package manager types (Android.Content.PM).
namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, Sensor = 4 }
}
