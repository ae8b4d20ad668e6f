/*
 * Lists received cheques in a list view, reusing recycled rows. Each row shows the number, date,
 * RPDlTitle, description, full bank name and price.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using TelsaRel.Entity;

namespace RenmeRix.Adapters
{
    class RecChequeAdapter : BaseAdapter<RecChequePasNashode>
    {
        private Activity _context;
        /// <summary>
        /// Public list that backs every position lookup; the adapter keeps no filtered copy of it.
        /// </summary>
        public List<RecChequePasNashode> allList;

        public RecChequeAdapter(Activity context, List<RecChequePasNashode> list)
        {
            _context = context;
            allList = list;
        }

        public override RecChequePasNashode this[int position]
        {
            get { return allList[position]; }
        }

        public override int Count
        {
            get { return allList.Count; }
        }

        public override long GetItemId(int position)
        {
            // Row ids are the cheque records' own Ids rather than positions.
            return allList[position].Id;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = _context.LayoutInflater.Inflate(Resource.Layout.RecCheque_List, null);

            RecChequePasNashode entity = allList[position];

            var tvNumber = view.FindViewById<TextView>(Resource.Id.tvNumber);
            // GetValueOrDefault shows a null number as "0".
            tvNumber.Text = entity.Number.GetValueOrDefault().ToString();

            var tvDate = view.FindViewById<TextView>(Resource.Id.tvDate);
            tvDate.Text = entity.ChequeDate;

            var tvDetailDlTitle = view.FindViewById<TextView>(Resource.Id.tvDetailDlTitle);
            tvDetailDlTitle.Text = entity.RPDlTitle;

            var tvDescription = view.FindViewById<TextView>(Resource.Id.tvDescription);
            tvDescription.Text = entity.Description;

            var tvDetailBank = view.FindViewById<TextView>(Resource.Id.tvDetailBank);
            // fullBankName is shown as stored, and a null value leaves the field empty.
            tvDetailBank.Text = entity.fullBankName;

            var tvPrice = view.FindViewById<TextView>(Resource.Id.tvPrice);
            // A null price is formatted as 0 instead of throwing, because GetValueOrDefault
            // returns the type's default. Like every field here, it is rewritten on each call, so
            // recycled rows show fresh values.
            tvPrice.Text = MyExtended.ToSeperatedStr(entity.Price.GetValueOrDefault());
            return view;
        }

    }
}
