// Stand-in for Android's framework resources (Android.Resource, android.R): the ids and layouts the code names.
using System.Linq;
using System.Reflection;

namespace Android
{
    public static partial class Resource
    {
        public static partial class Id
        {
            public const int Text1 = 0x01020014, Title = 0x01020016, Tabhost = 0x01020012, Tabs = 0x01020013, Tabcontent = 0x01020011;
        }
        public static partial class Layout
        {
            public const int SimpleListItem1 = 0x01090003, SimpleSpinnerItem = 0x01090008, SimpleSpinnerDropDownItem = 0x01090009, SimpleDropDownItem1Line = 0x0109000a;
        }
        // Framework ids live in package 0x01, the app's in 0x7f.
        public static bool IsFramework(int id) => (id >> 24) == 0x01;
        // The framework id a layout names as "@android:id/NAME" (0 when unknown).
        public static int IdOf(string name) =>
            typeof(Id).GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => string.Equals(f.Name, name, System.StringComparison.OrdinalIgnoreCase)) is FieldInfo f ? (int)f.GetValue(null) : 0;
    }
}
