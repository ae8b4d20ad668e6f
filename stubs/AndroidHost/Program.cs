// Example of the host's part (a stand-in for Android): starts the launcher activity that the app's
// manifest names and prints its screen, each text and each list row drawn through its adapter.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public static class Program
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        public static void Main()
        {
            var manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml"));
            var launcher = manifest.Descendants("activity")
                .First(a => a.Descendants("category").Any(c => (string)c.Attribute(AndroidNs + "name") == "android.intent.category.LAUNCHER"));
            var name = (string)launcher.Attribute(AndroidNs + "name");
            var type = Assembly.Load("RenmeRix").GetTypes()
                .First(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase));

            var activity = (Activity)Activator.CreateInstance(type);
            // Only OnCreate runs, with a null bundle as on a first start; Android would then call
            // OnStart and OnResume.
            activity.PerformCreate(null);
            Print(activity.ContentView, "");
        }

        static void Print(View view, string indent)
        {
            if (view is TextView text)
            {
                if (text.Text != "")
                    Console.WriteLine(indent + text.Text);
            }
            else if (view is ListView list)
            {
                for (int i = 0; list.Adapter != null && i < list.Adapter.Count; i++)
                    Print(list.Adapter.GetView(i, null, list), indent + "  ");
            }
            else if (view is ViewGroup group)
            {
                foreach (var child in group.Children)
                    Print(child, indent);
            }
        }
    }
}
