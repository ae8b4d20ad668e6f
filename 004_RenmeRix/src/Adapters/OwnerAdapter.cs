/*
 * Shows owners in a searchable list, where each row gives a padded code, the name and an SMS
 * number. The adapter holds the full list and a shown list, which start as the same list, and
 * every index, count and id reads the shown list. Typing runs the nested filter, which searches
 * the full list on a worker thread and keeps the matches in a volatile field. It then swaps them
 * into the shown list on the UI thread before a redraw. ResetSearch points the shown list back at
 * the full list without filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using TelsaRel.Entity;
using Object = Java.Lang.Object;

namespace RenmeRix.Adapters
{
    class OwnerAdapter : BaseAdapter<Owner>, IFilterable
    {
        private Activity _context;
        public List<Owner> allList;
        public List<Owner> matchList; //Filtered List;
        Filter filter;

        public OwnerAdapter(Activity context, List<Owner> list)
        {
            _context = context;
            allList = list;
            // Both fields share one list reference until a filter run or ResetSearch replaces
            // matchList.
            matchList = list;

            filter = new SuggestionsFilter(this);
        }

        public override Owner this[int position]
        {
            get { return matchList[position]; }
        }

        public override int Count
        {
            get { return matchList.Count; }
        }

        public override long GetItemId(int position)
        {
            return matchList[position].Id;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = _context.LayoutInflater.Inflate(Resource.Layout.Owner_List, null);

            Owner entity = matchList[position];
            // Code must have a value. It is padded to four characters, so code 7 becomes three
            // spaces then 7, followed by two spaces and the name; this lines names up when codes
            // have at most four digits.
            view.FindViewById<TextView>(Resource.Id.tvName).Text = entity.Code.Value.ToString().PadLeft(4, ' ') + "  " + entity.Name;
            TextView tvMobile = view.FindViewById<TextView>(Resource.Id.tvMobile);
            tvMobile.Text = entity.SMSNumber;

            LinearLayout layMobile = view.FindViewById<LinearLayout>(Resource.Id.layMobile);
            return view;
        }

        public Android.Widget.Filter Filter
        {
            get
            {
                return filter;
            }
        }

        public void ResetSearch()
        {
            matchList = allList;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Filters owners by name off the UI thread; the adapter's matchList is swapped when the
        /// results are published.
        /// </summary>
        private class SuggestionsFilter : Filter
        {
            private readonly OwnerAdapter _adapter;
            /// <summary>
            /// Volatile because PerformFiltering writes it on a worker thread and PublishResults
            /// reads it on the UI thread.
            /// </summary>
            private volatile List<Owner> _matches;

            public SuggestionsFilter(OwnerAdapter adapter)
            {
                _adapter = adapter;
            }

            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                var returnObj = new Filter.FilterResults();
                if (!string.IsNullOrEmpty(constraint?.ToString()))
                {
                    var searchFor = constraint.ToString();
                    var results = new List<Owner>();

                    // Matching is a case-sensitive ordinal substring test on Name, so searching
                    // "ali" misses a name spelled "Ali". Each Name must be non-null.
                    var emps = (from i in _adapter.allList where i.Name.Contains(searchFor) select i);

                    foreach (var e in emps)
                    {
                        results.Add(e);
                    }

                    // matchList is replaced in PublishResults, on the UI thread.
                    _matches = results.ToList();

                    var ObjectResults = new Object[results.Count];
                    for (int i = 0; i < results.Count; i++)
                    {
                        ObjectResults[i] = Cast(results[i]);
                    }
                    returnObj.Values = ObjectResults;
                    returnObj.Count = results.Count;
                }
                else
                {
                    // A null or empty constraint restores the full list, and the returned results
                    // carry no values and a count of zero.
                    _matches = _adapter.allList;
                }
                return returnObj;
            }


            /// <summary>
            /// Shows the latest matches and redraws; the results argument is not read.
            /// </summary>
            protected override void PublishResults(ICharSequence constraint, FilterResults results)
            {
                _adapter.matchList = _matches;
                _adapter.NotifyDataSetChanged();
            }

            public static Object Cast(Owner b)
            {
                // Reflection looks up a public Instance property on the runtime type. The method
                // returns its value as a Java object, or null when the property is missing or its
                // value is not a Java object.
                var prop = b.GetType().GetProperty("Instance");
                if (prop != null)
                    return prop.GetValue(b, null) as Object;
                return null;
            }
        }
    }

}
