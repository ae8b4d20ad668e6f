/*
 * Lists receipts and payments in a list view, one row per RecPay. Each row shows the id, the title
 * of the DL record it refers to, the date, price and description, plus a type label and price
 * colour chosen by Kind. The DL title is fetched through a new DLBiz on every GetView call, so
 * each time a row is bound, one lookup runs.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using TelsaRel.Biz;
using TelsaRel.Entity;

namespace RenmeRix.Adapters
{
    class RecPayAdapter : BaseAdapter<RecPay>
    {
        private Activity _context;
        private List<RecPay> _list;
        private int _dlGroupRef;
        private LinearLayout _llMaster;

        public RecPayAdapter(Activity context, List<RecPay> list, int dlGroupRef)
        {
            _context = context;
            _list = list;
            _dlGroupRef = dlGroupRef;
        }

        public override RecPay this[int position]
        {
            get { return _list[position]; }
        }

        public override int Count
        {
            get { return _list.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = _context.LayoutInflater.Inflate(Resource.Layout.RecPay_List, null);

            RecPay entity = _list[position];
            view.FindViewById<TextView>(Resource.Id.tvId).Text = entity.Id.ToString();

            TextView lblType = view.FindViewById<TextView>(Resource.Id.lblType);

            DLBiz dlBiz = new DLBiz();
            // DLRef must have a value, and so must Price below, because .Value on a null nullable
            // throws InvalidOperationException.
            view.FindViewById<TextView>(Resource.Id.tvName).Text = dlBiz.GetDLById(entity.DLRef.Value).Title; 
            view.FindViewById<TextView>(Resource.Id.tvRPDate).Text = entity.RPDate;
            TextView tvPrice = view.FindViewById<TextView>(Resource.Id.tvPrice);
            tvPrice.Text = MyExtended.ToSeperatedStr(entity.Price.Value);
            view.FindViewById<TextView>(Resource.Id.tvDescription).Text = entity.Description;

            // Kind 0 gives the green receipt label, and any other Kind, not only 1, gives the red
            // payment label. Both branches set the text and both colours, so a recycled row never
            // keeps the previous row's look.
            if (entity.Kind == 0)
            {
                lblType.Text = "دریافت";
                lblType.SetTextColor(Color.DarkGreen);
                tvPrice.SetTextColor(Color.DarkGreen);
            }
            else
            {
                lblType.Text = "پرداخت";
                lblType.SetTextColor(Color.Red);
                tvPrice.SetTextColor(Color.Red);
            }

            return view;
        }

        public override long GetItemId(int position)
        {
            return _list[position].Id;
        }

    }
}
