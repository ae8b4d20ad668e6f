/*
 * Binds PCSarResid records to a list view, reusing recycled rows. Each row shows the cheque date
 * and the summed price, formatted by MyExtended.ToSeperatedStr.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using TelsaRel.Entity;

namespace RenmeRix.Adapters
{
    class PCSarResidAdapter : BaseAdapter<PCSarResid>
    {
        private Activity _context;
        public List<PCSarResid> allList;

        public PCSarResidAdapter(Activity context, List<PCSarResid> list)
        {
            _context = context;
            allList = list;
        }

        public override PCSarResid this[int position]
        {
            // The indexer and Count read allList directly, and the adapter keeps no filtered copy.
            // If allList is replaced or changed from outside, the list redraws only after
            // NotifyDataSetChanged.
            get { return allList[position]; }
        }

        public override int Count
        {
            get { return allList.Count; }
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = _context.LayoutInflater.Inflate(Resource.Layout.PCSarResid_List, null);

            PCSarResid entity = allList[position];

            var tvDate = view.FindViewById<TextView>(Resource.Id.tvDate);
            // ChequeDate is shown as stored text, with no date formatting applied here.
            tvDate.Text = entity.ChequeDate;

            var tvPrice = view.FindViewById<TextView>(Resource.Id.tvSumPrice);
            tvPrice.Text = MyExtended.ToSeperatedStr(entity.SumPrice);
            return view;
        }

    }
}
