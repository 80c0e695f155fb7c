/*
 * Shows a book's sections, reading the asset named by the bookName extra line by line and making
 * each line one list row. Tapping a row opens slidingBarActivity with the same book name and the
 * row's zero-based position as contentNum.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Preferences;
using Android.Runtime;
using Android.Content;

namespace MilaNex
{
    [Activity(Label = "Kitobning bo'limlari:", Icon = "@drawable/icon")]
    public class contentListViewActivity : ListActivity
    {
        string bookName;
        IOFileLayout listcontent;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            #region readAndSHowtheContent
            listcontent = new IOFileLayout(this);
            // Intent.Extras must be present; without extras this throws NullReferenceException.
            bookName = Intent.Extras.GetString("bookName");

            ListAdapter = new ArrayAdapter<string>(this, Resource.Layout.listMenus, listcontent.getContentOfBook(bookName));
            ListView.TextFilterEnabled = true;
            #region listLogic
            ListView.ItemClick += (s, args) =>
            {
                // The cast assumes the listMenus layout's root view is a TextView.
                Toast.MakeText(Application, ((TextView)args.View).Text, ToastLength.Short).Show();

                Intent intent = new Intent(this, typeof(Page_Sliding_TabStrip.slidingBarActivity));
                intent.PutExtra("bookName", bookName);
                // Zero-based, so the third row sends 2, which matches the line index in the list
                // read from the asset.
                intent.PutExtra("contentNum", args.Position);
                StartActivity(intent);
            };
            #endregion
            #endregion
        }
    }
    
}
