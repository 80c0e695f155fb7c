// Stand-in for the Android Support libraries v4/v7 (fragments, view pager, app compat activity,
// toolbar) and for PagerSlidingTabStrip.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class Fragment : Java.Lang.Object
    {
        internal View View;

        public Bundle Arguments { get; set; }
        public global::Android.App.Activity Activity { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }
    }

    public class FragmentManager
    {
        internal readonly global::Android.App.Activity Activity;
        internal readonly Dictionary<int, Fragment> Pages = new Dictionary<int, Fragment>();

        internal FragmentManager(global::Android.App.Activity activity)
        {
            Activity = activity;
        }
    }

    public abstract class FragmentPagerAdapter : V4.View.PagerAdapter
    {
        readonly FragmentManager manager;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            manager = fm;
        }

        public abstract Fragment GetItem(int position);

        /// <summary>A page's fragment is made once, then kept by its position.</summary>
        internal override View InstantiateItem(ViewGroup container, int position)
        {
            // Fragments are kept by position alone and get only OnCreate and OnCreateView, with
            // null saved state. Android tags each fragment with the pager's id and the item id,
            // and also runs the attach, start and resume steps.
            if (!manager.Pages.TryGetValue(position, out var fragment))
            {
                fragment = GetItem(position);
                manager.Pages[position] = fragment;
                fragment.Activity = manager.Activity;
                fragment.OnCreate(null);
                fragment.View = fragment.OnCreateView(LayoutInflater.From(manager.Activity), container, null);
            }
            return fragment.View;
        }
    }
}

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public static class ViewCompat
    {
        public static void SetElevation(View view, float elevation)
        {
            view.Elevation = elevation;
        }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return null;
        }

        internal abstract View InstantiateItem(ViewGroup container, int position);
    }

    /// <summary>Shows the current page only; its fragment is made at layout.</summary>
    public class ViewPager : ViewGroup
    {
        int currentItem;

        public ViewPager(Context context) : base(context)
        {
        }

        public PagerAdapter Adapter { get; set; }
        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public int CurrentItem
        {
            get { return currentItem; }
            set
            {
                // The value is not clamped to the adapter's range, as Android holds it between 0
                // and Count - 1. The Host's page command checks the range itself.
                if (value == currentItem)
                {
                    return;
                }
                currentItem = value;
                PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
            }
        }

        internal override void Layout()
        {
            Children.Clear();
            if (Adapter != null && Adapter.Count > 0)
            {
                // Only the current page is built. Android's ViewPager also keeps one page on each
                // side by default.
                Children.Add(Adapter.InstantiateItem(this, currentItem));
            }
            base.Layout();
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}

namespace Android.Support.V7.App
{
    public class ActionBar
    {
        public const int DisplayHomeAsUp = 4;

        /// <summary>Android's display option flags; 8 is ShowTitle.</summary>
        internal int DisplayOptions = 8;

        public string Title { get; set; }

        public void SetDisplayOptions(int options, int mask)
        {
            DisplayOptions = DisplayOptions & ~mask | options & mask;
        }
    }

    public class AppCompatActivity : global::Android.App.Activity
    {
        V4.App.FragmentManager fragmentManager;

        public V4.App.FragmentManager SupportFragmentManager => fragmentManager ??= new V4.App.FragmentManager(this);
        public ActionBar SupportActionBar { get; private set; }

        /// <summary>
        /// The toolbar keeps its bar, as Android keeps the toolbar's wrapper: a second call shows
        /// the same title and options; the first is titled with the activity's title.
        /// </summary>
        public void SetSupportActionBar(V7.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar.Bar ??= new ActionBar { Title = Title };
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        internal V7.App.ActionBar Bar;

        public Toolbar(Context context) : base(context)
        {
        }
    }
}

namespace com.refractored
{
    using Android.Support.V4.View;

    /// <summary>Shows the pager's page titles as tabs; tapping one moves the pager there.</summary>
    public class PagerSlidingTabStrip : Android.Widget.FrameLayout
    {
        internal ViewPager Pager;

        public PagerSlidingTabStrip(Context context) : base(context)
        {
        }

        public void SetViewPager(ViewPager pager)
        {
            Pager = pager;
        }
    }
}
