// Stand-in of the Android host: the widgets, adapters and filters the app uses.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string _text = "";

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? "";
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs { Text = _text });
            }
        }

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Starts as black here; on Android the default text colour comes from the theme.
        /// </summary>
        public int CurrentTextColor { get; private set; } = Color.Black.ToArgb();

        public void SetTextColor(Color color)
        {
            CurrentTextColor = color.ToArgb();
        }
    }

    public class EditText : TextView
    {
    }

    public class ImageView : View
    {
        public Bitmap Bitmap { get; private set; }

        public void SetImageBitmap(Bitmap bm)
        {
            Bitmap = bm;
        }
    }

    public class LinearLayout : ViewGroup
    {
    }

    public class ProgressBar : View
    {
        public int Progress { get; set; }
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        /// <summary>Nothing is drawn here; the host reads the adapter again when it shows the list.</summary>
        public void NotifyDataSetChanged()
        {
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class ListView : ViewGroup
    {
        public BaseAdapter Adapter { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs { View = view, Position = position, Id = id });
            return ItemClick != null;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public View View { get; set; }
            public int Position { get; set; }
            public long Id { get; set; }
        }
    }

    public interface IFilterable
    {
        Filter Filter { get; }
    }

    public abstract class Filter
    {
        public class FilterResults
        {
            public object Values { get; set; }
            public int Count { get; set; }
        }

        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);

        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

        /// <summary>Runs the filtering and publishes its results on the calling thread.</summary>
        public void InvokeFilter(Java.Lang.ICharSequence constraint)
        {
            // Android instead runs PerformFiltering on a worker thread and publishes later on the
            // UI thread, so the call returns before the list changes.
            PublishResults(constraint, PerformFiltering(constraint));
        }
    }
}
