/*
 * Lists payment cheques in a list view, reusing recycled rows. Each row shows the cheque number,
 * date, RPDlTitle, description and price, with the price formatted by MyExtended.ToSeperatedStr.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using TelsaRel.Entity;

namespace RenmeRix.Adapters
{
    class PayChequeAdapter : BaseAdapter<PayChequePasNashode>
    {
        private Activity _context;
        /// <summary>
        /// Public and read directly by the indexer, Count and GetItemId, so changes made to it show
        /// only after NotifyDataSetChanged.
        /// </summary>
        public List<PayChequePasNashode> allList;

        public PayChequeAdapter(Activity context, List<PayChequePasNashode> list)
        {
            _context = context;
            allList = list;
        }

        public override PayChequePasNashode this[int position]
        {
            get { return allList[position]; }
        }

        public override int Count
        {
            get { return allList.Count; }
        }

        public override long GetItemId(int position)
        {
            return allList[position].Id;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = _context.LayoutInflater.Inflate(Resource.Layout.PayCheque_List, null);

            PayChequePasNashode entity = allList[position];

            var tvNumber = view.FindViewById<TextView>(Resource.Id.tvNumber);
            // A missing number shows as "0" rather than an empty field, because GetValueOrDefault
            // gives 0 for null.
            tvNumber.Text = entity.Number.GetValueOrDefault().ToString();

            var tvDate = view.FindViewById<TextView>(Resource.Id.tvDate);
            tvDate.Text = entity.ChequeDate;

            var tvDetailDlTitle = view.FindViewById<TextView>(Resource.Id.tvDetailDlTitle);
            tvDetailDlTitle.Text = entity.RPDlTitle;

            var tvDescription = view.FindViewById<TextView>(Resource.Id.tvDescription);
            // Every field is set on every call, so a recycled row never keeps text from the item
            // it showed before.
            tvDescription.Text = entity.Description;

            var tvPrice = view.FindViewById<TextView>(Resource.Id.tvPrice);
            tvPrice.Text = MyExtended.ToSeperatedStr(entity.Price);
            return view;
        }

    }
}
