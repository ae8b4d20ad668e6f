/*
 * Shows SearchItem names in a list that can be filtered by typed text. allList holds every item
 * and matchList the shown ones. Both start as the same list, and the indexer, Count and GetItemId
 * read matchList. The nested filter searches allList on a worker thread and parks the matches in a
 * volatile field. On the UI thread it then makes them the shown list and redraws. ResetSearch
 * brings back the full list directly.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using TelsaRel.Entity;
using System.Linq;
using System.Reflection;
using Java.Lang;
using Object = Java.Lang.Object;

namespace RenmeRix.Adapters
{
    class SearchItemAdapter : BaseAdapter<SearchItem>, IFilterable
    {
        private Activity _context;
        public List<SearchItem> allList;
        public List<SearchItem> matchList; //Filtered List;
        Filter filter;

        public SearchItemAdapter(Activity context, List<SearchItem> list)
        {
            _context = context;
            allList = list;
            matchList = list;

            // The filter keeps a reference to this adapter so it can replace matchList when
            // results are published.
            filter = new SuggestionsFilter(this);
        }

        public override SearchItem this[int position]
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
                view = _context.LayoutInflater.Inflate(Resource.Layout.SearchItem_List, null);

            SearchItem entity = matchList[position];
            view.FindViewById<TextView>(Resource.Id.tvName).Text = entity.Name;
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
            // Redraws at once on the calling thread, without going through the filter.
            NotifyDataSetChanged();
        }

        private class SuggestionsFilter : Filter
        {
            private readonly SearchItemAdapter _adapter;
            /// <summary>
            /// Volatile so that the list written during PerformFiltering on a worker thread is seen
            /// by PublishResults on the UI thread.
            /// </summary>
            private volatile List<SearchItem> _matches;

            public SuggestionsFilter(SearchItemAdapter adapter)
            {
                _adapter = adapter;
            }

            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                var returnObj = new Filter.FilterResults();
                if (!string.IsNullOrEmpty(constraint?.ToString()))
                {
                    var searchFor = constraint.ToString();
                    var results = new List<SearchItem>();

                    // string.Contains is case-sensitive and ordinal: with items "Tea" and "steam",
                    // searching "tea" matches only "steam". Each Name must be non-null.
                    var emps = (from i in _adapter.allList where i.Name.Contains(searchFor) select i);

                    foreach (var e in emps)
                    {
                        results.Add(e);
                    }

                    // The shown list is replaced in PublishResults, on the UI thread.
                    _matches = results.ToList();

                    // The Java array is filled through Cast, so an item without an Instance
                    // property leaves a null slot. Count still reports every match.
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
                    // Null or empty text restores the full list and leaves the results empty, with
                    // a count of zero.
                    _matches = _adapter.allList;
                }
                return returnObj;
            }


            /// <summary>
            /// Results are ignored; the latest matches are shown and the view redraws.
            /// </summary>
            protected override void PublishResults(ICharSequence constraint, FilterResults results)
            {
                _adapter.matchList = _matches;
                _adapter.NotifyDataSetChanged();
            }

            public static Object Cast(SearchItem b)
            {
                var prop = b.GetType().GetProperty("Instance");
                if (prop != null)
                    return prop.GetValue(b, null) as Object;
                return null;
            }
        }
    }
}
