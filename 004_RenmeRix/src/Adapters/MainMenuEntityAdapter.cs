/*
 * Feeds a list view with main-menu rows, each showing a title and an image taken either from a
 * link or from a drawable resource. Recycled rows are reused. Linked images go through a cache
 * kept by this adapter: the first request for a link stores a null placeholder and starts a
 * background download. The result is written back on the UI thread, and then the list is told to
 * redraw, which calls GetView again and finds the bitmap.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using TelsaRel.Entity;

namespace RenmeRix.Adapters
{
    class MainMenuEntityAdapter : BaseAdapter<MainMenuEntity>
    {
        private Activity _context;
        private List<MainMenuEntity> _list;
        /// <summary>
        /// Keyed by image link. A null value means the download is still pending or never
        /// completed. Only the UI thread reads or writes this map.
        /// </summary>
        private Dictionary<string, Bitmap> _bitmaps = new Dictionary<string, Bitmap>();

        public MainMenuEntityAdapter(Activity context, List<MainMenuEntity> list)
        {
            _context = context;
            _list = list;
        }

        public override MainMenuEntity this[int position]
        {
            get { return _list[position]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        public override long GetItemId(int position)
        {
            return _list[position].Id;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = _context.LayoutInflater.Inflate(Resource.Layout.MainMenu_List, null);

            MainMenuEntity entity = _list[position];
            view.FindViewById<TextView>(Resource.Id.tvTitle).Text = entity.Title;
            try
            {
                ImageView img = view.FindViewById<ImageView>(Resource.Id.imageViewPic);
                if (!string.IsNullOrEmpty(entity.ImageLink))
                {
                    // The bitmap is fetched once per link, off the UI thread; the rows redraw on the
                    // UI thread when it is in.
                    if (_bitmaps.TryGetValue(entity.ImageLink, out var bitmap))
                        img.SetImageBitmap(bitmap);
                    else
                    {
                        var link = entity.ImageLink;
                        // The placeholder is stored before the task starts, so rows that ask for
                        // the same link in the meantime find a key and start no second download.
                        _bitmaps[link] = null;
                        // A faulted or cancelled download skips the continuation, so that link
                        // keeps its null placeholder and is not fetched again.
                        Task.Run(() => Common.GetImageBitmapFromUrl(link)).ContinueWith(t =>
                            _context.RunOnUiThread(() => { _bitmaps[link] = t.Result; NotifyDataSetChanged(); }),
                            TaskContinuationOptions.OnlyOnRanToCompletion);
                    }
                }
                else
                {
                    // With no link, an ImageResourceId of zero or less sets no image at all.
                    if (entity.ImageResourceId > 0)
                        img.SetBackgroundResource(entity.ImageResourceId);
                }
            }
            catch
            {

            }

            return view;
        }

    }
}
