/*
 * Binds app notifications to a list view, showing each one's message text in a row that is
 * inflated from the notification layout or reused when Android passes back a recycled row.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using TelsaRel.Entity;

namespace RenmeRix.Adapters
{
    class NotificationAdapter : BaseAdapter<vwPersonAppNotification>
    {
        private Activity _context;
        private List<vwPersonAppNotification> _list;

        public NotificationAdapter(Activity context, List<vwPersonAppNotification> list)
        {
            _context = context;
            _list = list;
        }

        public override vwPersonAppNotification this[int position]
        {
            get { return _list[position]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        public override long GetItemId(int position)
        {
            // Row ids come from the notification's own Id, so the list's item id for a row is that
            // record's key.
            return _list[position].Id;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = _context.LayoutInflater.Inflate(Resource.Layout.Notification_List, null);

            vwPersonAppNotification entity = _list[position];
            // Only the message is written, so a recycled row keeps no other visible text from its
            // previous item.
            view.FindViewById<TextView>(Resource.Id.tvMsg).Text = entity.Msg;
            return view;
        }

    }
}
