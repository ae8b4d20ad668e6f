// Stand-in of the Android host (Xamarin.Android does not build or run here): the activity and its
// bundle. No drawing and no threads.
using Android.Views;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.App
{
    public class Activity
    {
        public LayoutInflater LayoutInflater { get; }

        /// <summary>The root view set by SetContentView, which the host reads to show the screen.</summary>
        public View ContentView { get; private set; }

        public Activity()
        {
            LayoutInflater = new LayoutInflater(GetType().Assembly);
        }

        /// <summary>The host's call that creates the activity.</summary>
        public void PerformCreate(OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        protected virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        public void SetContentView(int layoutResID)
        {
            ContentView = LayoutInflater.Inflate(layoutResID, null);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView?.FindViewById<T>(id);
        }

        /// <summary>There is no UI thread here: the action runs at once on the calling thread.</summary>
        public void RunOnUiThread(System.Action action)
        {
            action();
        }
    }
}
