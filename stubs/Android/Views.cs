// Stand-in of the Android host: views and the layout inflater. Inflate builds the views that the
// app's layout file (Resources/layout/NAME.axml beside the program) declares; the names of layouts
// and ids come from the app's Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Widget;

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; }

        public T FindViewById<T>(int id) where T : View
        {
            if (Id == id)
                return this as T;
            if (this is ViewGroup group)
                foreach (var child in group.Children)
                {
                    var found = child.FindViewById<T>(id);
                    if (found != null)
                        return found;
                }
            return null;
        }

        public int BackgroundResource { get; private set; }

        /// <summary>
        /// Only records the id; Android also loads that drawable and draws it as the background.
        /// </summary>
        public void SetBackgroundResource(int resid)
        {
            BackgroundResource = resid;
        }
    }

    public class ViewGroup : View
    {
        public List<View> Children { get; } = new List<View>();

        public void AddView(View child)
        {
            Children.Add(child);
        }
    }

    public class LayoutInflater
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        readonly Assembly _app;

        public LayoutInflater(Assembly app)
        {
            _app = app;
        }

        /// <summary>
        /// Returns the inflated view even when a root is given; Android's two-argument Inflate
        /// attaches to a non-null root and returns the root.
        /// </summary>
        public View Inflate(int resource, ViewGroup root)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Resources", "layout", ResourceName("Layout", resource) + ".axml");
            var view = Build(XElement.Load(path));
            root?.AddView(view);
            return view;
        }

        View Build(XElement element)
        {
            View view;
            switch (element.Name.LocalName)
            {
                case "LinearLayout": view = new LinearLayout(); break;
                case "TextView": view = new TextView(); break;
                case "EditText": view = new EditText(); break;
                case "ImageView": view = new ImageView(); break;
                case "ListView": view = new ListView(); break;
                case "ProgressBar": view = new ProgressBar(); break;
                // Only these six tags are built; Android inflates any View class named in the
                // layout.
                default: throw new NotSupportedException("No stand-in for " + element.Name.LocalName);
            }
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
                view.Id = ResourceValue("Id", id.Substring(id.IndexOf('/') + 1));
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(child));
            return view;
        }

        Type _resource;

        FieldInfo[] ResourceFields(string kind)
        {
            // The app's Resource class is looked up once, not for every view of every row.
            _resource ??= _app.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null);
            return _resource.GetNestedType(kind).GetFields();
        }

        string ResourceName(string kind, int value)
        {
            return ResourceFields(kind).First(f => (int)f.GetValue(null) == value).Name;
        }

        int ResourceValue(string kind, string name)
        {
            return (int)ResourceFields(kind).First(f => f.Name == name).GetValue(null);
        }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public IEnumerable<char> Text { get; set; }
    }
}
