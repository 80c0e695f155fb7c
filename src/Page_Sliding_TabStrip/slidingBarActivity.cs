/*
 * Shows a book one page per swipe, with a tab strip of page numbers and an options menu. MyAdapter
 * creates a ContentFragment for each position. Each fragment opens the book's asset text file and
 * cuts out the lines between two identical "*#*N*#*" marker lines. Every page TextView is added to
 * the static IOFileLayout.textList, and the activity's font menu resizes all of them and saves the
 * size as the first line of the "settings" file. Bookmarks are stored in "bookmark.txt" as a flat
 * list of alternating book name and page number. Each bookmarked page also becomes a menu item
 * whose id is that page number. The static currentPageForBookmark holds the zero-based page on
 * screen; MyAdapter and PageSelected write it, and the menu handlers read it.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;


using Android.Views;
using Android.Widget;
using Android.Graphics;

using Android.Support.V4.View;
using Android.Support.V4.App;

using MilaNex;

using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Graphics.Drawables;

namespace Page_Sliding_TabStrip
{
    public class ContentFragment : Android.Support.V4.App.Fragment
    {
        int position;
        public TextView text;
        string bookName;
      
        
     
        public float fontSize = 15;
        /// <summary>
        /// The position is stored plus one, so fragments work with 1-based page numbers. Position 0
        /// looks up the marker "*#*1*#*".
        /// </summary>
        public static ContentFragment NewInstance(int position , string BookName)
        {
            ContentFragment frag = new ContentFragment();
            Bundle args = new Bundle();
            position++;
            args.PutInt("position", position);
            args.PutString("bookname", BookName);
            frag.Arguments = args;
            return frag;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The values are read in OnCreate because OnCreateView, which runs later, needs them
            // to load the page text.
            position = Arguments.GetInt("position");

            bookName = Arguments.GetString("bookname");

        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            IOFileLayout ioreader = new IOFileLayout(Activity);
            Android.Views.View view = inflater.Inflate(Resource.Layout.pageResult, container, false);

            text = view.FindViewById<TextView>(Resource.Id.PgText);

            // Registering the view in the shared static list is what lets the activity's font
            // items resize every page that has been created, not just the visible one.
            IOFileLayout.textList.Add(text);

            // The first line of "settings" holds the font size. The file must have at least one
            // line. If parsing fails, TryParse sets fontSize to 0.
            if (ioreader.checkIfFileExists("settings"))
            {
                List<string> settingList = ioreader.loadToListFromFile("settings");
                float.TryParse(settingList[0] , out fontSize);
                for (int i = 0; i < IOFileLayout.textList.Count; i++)
                {
                    IOFileLayout.textList[i].SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                }
           }

           // Without a settings file, this applies the field's default of 15 sp.
           text.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                       
            text.Text = findHadeeth(Activity, bookName, position.ToString());
            
            // ScrollingMovementMethod lets a page longer than the screen scroll inside its
            // TextView.
            text.MovementMethod = new Android.Text.Method.ScrollingMovementMethod();
            text.TextAlignment = TextAlignment.Gravity;
           
            ViewCompat.SetElevation(view, 50);

            return view;
        }

        /// <summary>
        /// Returns the lines found between the first and second occurrence of the marker line "*#*"
        /// + area + "*#*", each followed by a newline. If the marker is absent, the first loop
        /// reaches end of file. The second loop then reads null at once and returns an empty
        /// string. Any exception is turned into an error message, which becomes the page text.
        /// </summary>
        public string findHadeeth(Context cont, string Fname, string area)
        {

            string hadeeth;
            string whatfolder = "";
            var fFname = Fname;
            try
            {
                // Names containing any of these substrings are looked up under the "kitab" folder.
                // Any other name gets a path that begins with "/".
                if (Fname.Contains("mun")  || Fname.Contains("miss")   ||Fname.Contains("ma")   || Fname.Contains("bou")  )
                {
                    var subs2 = Fname.Substring(Fname.LastIndexOf(".") , Fname.Length - Fname.LastIndexOf("."));
                    whatfolder = "kitab";
                    fFname = fFname.Substring(subs2.Length,  Fname.LastIndexOf("."));
                }
                // This drops everything from the last dot onward and appends ".kitab". For
                // example, "x/Abc.ext" that matches no test becomes "/x/Abc.kitab". A name with no
                // dot makes Substring throw, which the catch below reports.
                fFname = fFname.Substring(0, fFname.LastIndexOf("."));
                whatfolder = whatfolder + "/" + fFname + ".kitab";

                Stream fs = cont.Assets.Open(whatfolder);
                StreamReader file = new StreamReader(fs);

                hadeeth = file.ReadLine();


                while (hadeeth != "*#*" + area + "*#*")
                {
                    if (hadeeth == null)
                        break;
                    hadeeth = file.ReadLine();
                }

                // The "0" sentinel lets the second loop start without appending the marker line it
                // just matched. As a result, a content line that is exactly "0" is also left out.
                hadeeth = "0";
                string pageText = "";
                while (hadeeth != "*#*" + area + "*#*")
                {
                    if (hadeeth == null)
                        break;
                    if (hadeeth != "0")
                    {
                        pageText = pageText + hadeeth + "\n";
                      
                      
                    }
                    hadeeth = file.ReadLine();
                }
                file.Close();
                return pageText;
            }
            catch (Exception e)
            {
                // Catching every exception keeps a missing or malformed book from crashing the
                // pager. The message is shown in place of the page.
                return ("Hato:Kitob tog'ri ornatilmagan " + e.Message);
            }
        }

    }
    /**
* A simple pager with a tab strip
*/
    [Activity(Label = "Page_Sliding_TabStrip", Icon = "@drawable/icon", Theme = "@style/Theme.AppCompat.Light.NoActionBar")]
    public class slidingBarActivity : AppCompatActivity
    {
        /// <summary>
        /// The menu is kept so bookmark items can be added and removed after it has been built.
        /// </summary>
        IMenu menuMain; 

      
        private MyAdapter adapter;

        private com.refractored.PagerSlidingTabStrip tabs;
        private ViewPager pager;

        string bookName;
        int contentNum;
        string cutDir;
        string substrExtanFolder;
       

        /// <summary>
        /// This is the zero-based index of the page on screen. It is static so that the nested
        /// MyAdapter can set it. PageSelected updates it later.
        /// </summary>
        private static int currentPageForBookmark;

        /// <summary>
        /// Holds the 1-based pages bookmarked in this book. The same numbers are used as menu item
        /// ids, and OnOptionsItemSelected checks this list to tell page jumps from other items.
        /// </summary>
        private List<int> bookmarkedPage = new List<int>();
        /// <summary>
        /// A flat list that alternates book name and page number string, read from and written back
        /// to "bookmark.txt" as a whole.
        /// </summary>
        List<string> listOfBookmarks = new List<string>();
        List<string> listOfFavorits = new List<string>();

        List<string> listOfFontSettings = new List<string>();
        float fontSize = 15;

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            menuMain = menu;
            MenuInflater.Inflate(Resource.Menu.bookPageMenu, menuMain);

            IOFileLayout ioreader = new IOFileLayout(this);

            if (ioreader.checkIfFileExists("settings"))
            {

                listOfFontSettings = ioreader.loadToListFromFile("settings");
                if (listOfFontSettings.Count > 0)
                {
                    float.TryParse(listOfFontSettings[0], out fontSize);
                }

            }

            // Finds the first PgText view in the activity, which is one of the inflated page
            // fragments.
            TextView text = (TextView)FindViewById(Resource.Id.PgText);
            text.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);


            listOfBookmarks = ioreader.loadToListFromFile("bookmark.txt");                        //xatchopini olish
            if (listOfBookmarks == null)
            {
                listOfBookmarks = new List<string>();
            }
            
            if (listOfBookmarks.Count > 0)
            {
                for (int i = 0; i < listOfBookmarks.Count; i++)     //bu kitobdagi qaysi betlar xatchopga olingan shunga xatchop menuga qo'shisih 
                {
                    if (listOfBookmarks[i] == bookName)
                    {
                        int xatchopPage = 0;
                        // Relies on every book name being followed by a page entry. A deleted
                        // bookmark leaves an empty string here, which TryParse turns into 0, so
                        // the item is skipped.
                        int.TryParse(listOfBookmarks[i + 1] , out xatchopPage);
                        if (xatchopPage > 0)
                        {
                            // The page number is used as the menu item id. OnOptionsItemSelected
                            // treats the ids of bookmarked pages as page jumps.
                            menuMain.Add(0, xatchopPage, 0, "Xatcho'pdagi bet:" + xatchopPage);
                            bookmarkedPage.Add(xatchopPage);
                        }
                    }

                }
            }
            return base.OnCreateOptionsMenu(menu);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            IOFileLayout ioreader = new IOFileLayout(this);
            // Converts the zero-based pager index to the 1-based page number used in bookmarks and
            // menu ids.
            int pageNum = currentPageForBookmark + 1;                  //hozirgi page raqami

            switch (item.ItemId)
            {
                
                case Resource.Id.action_share:                         //tanlanganda textni jo'natish 
                    TextView toShare = FindViewById<TextView>(Resource.Id.PgText);
                    var intent = new Intent();
                    intent.SetAction(Intent.ActionSend);

                    intent.PutExtra(Intent.ExtraText, toShare.Text + "\n" + cutDir + " kitobidan.\nMilaNex dasturidan olingan nusxa. \n(https://developer.example/)\n(https://publisher.example/page)\n(https://www.publisher.example)");
                    intent.SetType("text/plain");

                    StartActivity(intent);
                    
                    return true;
                case Resource.Id.action_Bookmark:
                    
                    // Duplicates are checked against this book's in-memory pages, not the file. A
                    // new bookmark appends a name/page pair and rewrites the whole file.
                    if (!bookmarkedPage.Contains(pageNum))
                    {
                        listOfBookmarks.Add(bookName);
                        listOfBookmarks.Add(pageNum.ToString());

                        ioreader.writeToFileFromList(listOfBookmarks, "bookmark.txt", this);         
                     
                        Toast toast = Toast.MakeText(this, "Xatcho'pga qo'shildi", ToastLength.Short);
                        View view = toast.View;
                        view.SetBackgroundColor(Android.Graphics.Color.Black);
                        toast.Show();


                        // The page number is reused as the menu item id, so the bookmark can be
                        // jumped to or removed by that id later.
                        menuMain.Add(0, pageNum, 0, "Xatcho'pdagi bet:" + pageNum.ToString());
                        bookmarkedPage.Add(pageNum);
                    }
                    else
                    {
                        Toast toast = Toast.MakeText(this, "Bu bet xatcho'pda bor!", ToastLength.Short);
                        View view = toast.View;
                        view.SetBackgroundColor(Android.Graphics.Color.Red);
                        toast.Show();
                    }

                    return true;
                case Resource.Id.action_deleteBookmark:
                    bool isExists = false;
                    // This first test matches the page string for any book. The loop below also
                    // requires the preceding entry to be this book's name, and it relies on
                    // entries coming in pairs.
                    if (listOfBookmarks.Contains(pageNum.ToString()))
                    {
                        for (int i = 0; i < listOfBookmarks.Count; i++)
                        {
                            if (listOfBookmarks[i] == bookName && listOfBookmarks[i + 1] == pageNum.ToString())                    //xatchopdan o'chirish                         
                            {
                                isExists = true;
                                // The page entry is blanked rather than removed, so the name and
                                // page entries keep their pairing. On the next menu build, the
                                // blank parses to 0 and is skipped.
                                listOfBookmarks[i + 1] =  "";

                                bookmarkedPage.Remove(pageNum);
                                menuMain.RemoveItem(pageNum);
                                ioreader.writeToFileFromList(listOfBookmarks, "bookmark.txt", this);       
                            }
                        }
                        if (isExists)
                            Toast.MakeText(this, "Bu bet xatcho'pdan o'chdi!", ToastLength.Short).Show();
                    }
                    if (!isExists)
                    {
                        Toast toast = Toast.MakeText(this, "Bu bet xatcho'pda yoq!", ToastLength.Short);
                        View view = toast.View;
                        view.SetBackgroundColor(Android.Graphics.Color.Red);
                        toast.Show();
                    }


                    return true;
                case Resource.Id.tanlangan_qo_shish:

                    // The favorites are reloaded from the file before each change. If the file is
                    // missing, the in-memory list is used, which starts empty.
                    if (ioreader.checkIfFileExists("favoritBooks"))          //tanlangan kitoblarni tekshirish
                    {
                        listOfFavorits = ioreader.loadToListFromFile("favoritBooks");
                    }
                    
                    
                    if (!listOfFavorits.Contains(bookName))                    
                    {
                        listOfFavorits.Add(bookName);
                        ioreader.writeToFileFromList(listOfFavorits, "favoritBooks", this);
                        Toast.MakeText(this, "Kitobni tanlanganga qo'shildi", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast toast = Toast.MakeText(this, "Bu kitobni tanlanganda bor!", ToastLength.Short);
                        View view = toast.View;
                        view.SetBackgroundColor(Android.Graphics.Color.Red);
                        toast.Show();
                    }


                    return true;
                case Resource.Id.tanlangan_olib_tashlash:

                    if (ioreader.checkIfFileExists("favoritBooks"))          //tanlangan kitoblarni tekshirish
                    {
                        listOfFavorits = ioreader.loadToListFromFile("favoritBooks");
                    }


                    if (listOfFavorits.Contains(bookName))
                    {
                        listOfFavorits.Remove(bookName);
                        ioreader.writeToFileFromList(listOfFavorits, "favoritBooks", this);
                        Toast.MakeText(this, "Kitob tanlangandan o'chirildi", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast toast = Toast.MakeText(this, "Bu kitob tanlanganda yoq!", ToastLength.Short);
                        View view = toast.View;
                        view.SetBackgroundColor(Android.Graphics.Color.Red);
                        toast.Show();
                    }


                    return true;


                case Resource.Id.font_up:

                    // There is no upper bound. Repeated presses keep stepping by 3 sp, and
                    // font_down stops at 3 sp so the text never vanishes.
                    fontSize += 3;
                    // This resizes every page view registered in the shared list, including pages
                    // that are off screen.
                    for (int i = 0; i < IOFileLayout.textList.Count; i++)
                    {
                        IOFileLayout.textList[i].SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                    }

                    Toast toast3 = Toast.MakeText(this, "Shrift hajmi:" + fontSize.ToString()+"sp", ToastLength.Short);
                    toast3.Show();

                    // The settings file holds only the font size, so the list is cleared and the
                    // single value is rewritten.
                    listOfFontSettings.Clear();
                    listOfFontSettings.Add(fontSize.ToString());
                    ioreader.writeToFileFromList(listOfFontSettings, "settings", this);

                    return true;

                case Resource.Id.font_down:

                    // Starting from 15, presses step down through 12, 9 and 6 to 3. At 3 the test
                    // fails and the size stays.
                    if (fontSize > 3)
                        fontSize -= 3;
                    for (int i = 0; i < IOFileLayout.textList.Count; i++)
                    {
                        IOFileLayout.textList[i].SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                    }
                    Toast toast4 = Toast.MakeText(this, "Shrift hajmi:" + fontSize.ToString() + "sp", ToastLength.Short);
                    toast4.Show();
                    listOfFontSettings.Clear();
                    listOfFontSettings.Add(fontSize.ToString());
                    ioreader.writeToFileFromList(listOfFontSettings, "settings", this);

                    return true;

                case Resource.Id.font_std:

                    // Resets to the same 15 sp default that fontSize starts with.
                    fontSize = 15;
                    for (int i = 0; i < IOFileLayout.textList.Count; i++)
                    {
                        IOFileLayout.textList[i].SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                    }
                    listOfFontSettings.Clear();
                    listOfFontSettings.Add(fontSize.ToString());
                    ioreader.writeToFileFromList(listOfFontSettings, "settings", this);


                    Toast toast5 = Toast.MakeText(this, "Shrift hajmi:" + fontSize.ToString() + "sp", ToastLength.Short);
                    toast5.Show();
                    TextView text = (TextView)FindViewById(Resource.Id.PgText);
                    text.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                    return true;
                // Other ids fall through to the bookmark test below.
                default:
                    break;
            }
            // Bookmark items use the page number as their id, so any bookmarked page is a jump.
            if (bookmarkedPage.Contains(item.ItemId))
            {
                // Menu ids are 1-based pages and the pager is zero-based. Item 7 moves the pager
                // to index 6.
                int pageNumber = item.ItemId - 1;

                adapter = new MyAdapter(SupportFragmentManager, ioreader.getContentOfBook(bookName), bookName, pageNumber);

                pager.CurrentItem = pageNumber;


                Android.Support.V7.Widget.Toolbar toolbar = (Android.Support.V7.Widget.Toolbar)FindViewById(Resource.Id.tool_bar);
                SetSupportActionBar(toolbar);
            }
            return base.OnOptionsItemSelected(item);
        }
        protected override void OnCreate(Bundle bundle)
       {
            
            base.OnCreate(bundle);

            IOFileLayout ioreader = new IOFileLayout(this);
            bookName = Intent.Extras.GetString("bookName");  
            contentNum = Intent.Extras.GetInt("contentNum");    //nechanchi page yuborilishi

            cutDir = bookName;
            // The start index is the length of the suffix from the last dot, and the length is
            // that dot's index. The book name must contain a dot, or LastIndexOf gives -1 and
            // Substring throws.
            substrExtanFolder = bookName.Substring(bookName.LastIndexOf("."), bookName.Length - bookName.LastIndexOf("."));
            cutDir = cutDir.Substring(substrExtanFolder.Length, bookName.LastIndexOf("."));

            SetContentView(Resource.Layout.sliding_tabs);

             // The page count comes from the list returned by getContentOfBook. contentNum is
             // passed as the page the first created fragment shows.
             adapter = new MyAdapter(SupportFragmentManager , ioreader.getContentOfBook(bookName), bookName , contentNum);


            pager = FindViewById<ViewPager>(Resource.Id.pager);

            tabs = FindViewById<com.refractored.PagerSlidingTabStrip>(Resource.Id.tabs);

            pager.Adapter = adapter;



            // The tab strip takes its titles and count from the pager's adapter, so it is bound
            // after the adapter is set.
            tabs.SetViewPager(pager);
            pager.CurrentItem = contentNum;

            tabs.SetBackgroundColor(Android.Graphics.Color.Black);

            Android.Support.V7.Widget.Toolbar toolbar = (Android.Support.V7.Widget.Toolbar)FindViewById(Resource.Id.tool_bar);
            SetSupportActionBar(toolbar);

            SupportActionBar.Title = cutDir;
            // Passing 0 as the value with the HomeAsUp mask hides the up arrow and keeps the
            // toolbar title.
            SupportActionBar.SetDisplayOptions(0, Android.Support.V7.App.ActionBar.DisplayHomeAsUp);

            // Keeps the static page index current for the bookmark and share items.
            pager.PageSelected += (sender, e) =>
            {
               currentPageForBookmark = e.Position;

            };
        }

        /// <summary>
        /// Creates a fragment per position. Count is fixed from the content list at construction.
        /// </summary>
        public class MyAdapter : FragmentPagerAdapter
        {
            int tabCount;
            string BookName;
            List<string> contentPage;
            int currentPage;

            bool firstRun = true;
           

            public MyAdapter(Android.Support.V4.App.FragmentManager fm , List<string> ContentPage , string bookName , int CurrentPage) : base(fm)
            {

                tabCount = ContentPage.Count;
                contentPage = ContentPage;
                BookName = bookName;
                currentPage = CurrentPage;

            }

            public override int Count
            {
                get
                {
                    return tabCount;
                }
            }



            public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
            {
                // Converts the zero-based position to a 1-based title, so position 0 shows
                // "Bet:1".
                position++;
                return new Java.Lang.String("Bet:" + position);
            }

            /// <summary>
            /// On the first call only, the requested position is replaced by the starting page, and
            /// currentPageForBookmark is set to it. For example, with a start of 4 and a first
            /// request for 0, the fragment gets 4 and reads marker "*#*5*#*". Later calls use the
            /// position as given.
            /// </summary>
            public override Android.Support.V4.App.Fragment GetItem(int position)
            {
                
                if (firstRun)
                {
                    position = currentPage; 
                    firstRun = false;
                    currentPageForBookmark = position;
                }

              

                return ContentFragment.NewInstance(position, BookName);
            }

        }


    }
}
