// Stand-in for AndroidX.Leanback.App.SearchSupportFragment (Xamarin.AndroidX.Leanback): a search
// bar and the result rows. Its view is a LinearLayout holding the search box (a SearchEditText:
// what is typed into it goes to ISearchResultProvider.OnQueryTextChange, and Enter or the D-pad
// centre on it to OnQueryTextSubmit), then the provider's ResultsAdapter rows, shown as
// RowsSupportFragment shows them (item clicks reach the item-clicked listener the same way).
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Leanback.Widget;

namespace AndroidX.Leanback.App
{
    public partial class SearchSupportFragment : AndroidX.Fragment.App.Fragment
    {
        private readonly RowsSupportFragment results = new RowsSupportFragment();
        private ISearchResultProvider provider;
        private SearchEditText searchBox;
        private string pendingQuery;
        private bool pendingSubmit;

        public void SetSearchResultProvider(ISearchResultProvider searchResultProvider)
        {
            provider = searchResultProvider;
            results.Adapter = provider?.ResultsAdapter;
        }

        public void SetOnItemViewClickedListener(IOnItemViewClickedListener listener) => results.OnItemViewClickedListener = listener;

        public void SetOnItemViewSelectedListener(IOnItemViewSelectedListener listener) => results.OnItemViewSelectedListener = listener;

        /// <summary>Takes the first spoken result of a speech recognizer's reply as the query.</summary>
        public void SetSearchQuery(Android.Content.Intent data, bool submit) => SetSearchQuery(data?.GetStringExtra("android.speech.extra.RESULTS"), submit);

        /// <summary>Puts the query in the search box (a change of query), and submits it if asked.</summary>
        public void SetSearchQuery(string query, bool submit)
        {
            if (query == null)
                return;
            if (searchBox == null)
            {
                pendingQuery = query;
                pendingSubmit = submit;
                return;
            }
            searchBox.Text = query;
            if (submit)
                provider?.OnQueryTextSubmit(query);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var layout = new LinearLayout(container?.Context ?? Context);
            searchBox = new SearchEditText(layout.Context) { TextChanged = query => provider?.OnQueryTextChange(query) };
            searchBox.SetOnKeyListener(new EditorAction(() =>
            {
                if (!string.IsNullOrEmpty(searchBox.Text))
                    provider?.OnQueryTextSubmit(searchBox.Text);
            }));
            layout.AddView(searchBox);
            layout.AddView(results.OnCreateView(inflater, layout, savedInstanceState));
            var query = pendingQuery;
            pendingQuery = null;
            SetSearchQuery(query, pendingSubmit);
            return layout;
        }

        public partial interface ISearchResultProvider
        {
            ObjectAdapter ResultsAdapter { get; }

            bool OnQueryTextChange(string newQuery);

            bool OnQueryTextSubmit(string query);
        }
    }
}
