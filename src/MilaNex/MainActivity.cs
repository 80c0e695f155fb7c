/*
 * Launcher screen that shows eight category tiles in a grid. Tapping a tile shows a toast, then
 * maps the tile's label to a menu image and a short folder key. It then starts
 * secondaryActivityLayout with the extras imageValue2, forDirFiles and fieldChosen.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Java.Lang;
using Android.Media;
using Android.Content.Res;
using Android.Net;
using Android.Views;

namespace MilaNex
{
    [Activity(Label = "MilaNex", MainLauncher = true, Icon = "@drawable/icon")]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Parallel to gridViewImage: entry i of each forms tile i, so both arrays must keep the
        /// same length and order.
        /// </summary>
        string[] gridViewLabel =
        {
            "Kitoblar", "Juma nasihatlari", "Ma'qolalar","Bolalar uchun", "Ayollar uchun", "Maxsus", "Amal mavsumi", "Tanlangan"
        };
        int[] gridViewImage =
        {
            Resource.Drawable.book32,Resource.Drawable.book42,Resource.Drawable.book48,Resource.Drawable.book69, Resource.Drawable.book72, Resource.Drawable.book47, Resource.Drawable.book63, Resource.Drawable.book35
        };
        GridView gridView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.MainActivity);
            ImageAndTextAdapter adapter = new ImageAndTextAdapter(this, gridViewLabel, gridViewImage);
            gridView = FindViewById<GridView>(Resource.Id.gridactivity1);
            gridView.Adapter = adapter;

            // Captured by the click handler and reassigned on every tap, so only the latest tap's
            // folder key is sent.
            string dirFolderForNextActivity = null;

            gridView.ItemClick += (s, e) =>
            {
                Toast.MakeText(this, gridViewLabel[e.Position] + " tanlandi.", ToastLength.Short).Show();
                // Matches on the lowercased label, so each case must be the label written in
                // lowercase; for example, "Juma nasihatlari" becomes "juma nasihatlari" and gives
                // book39. Any label without a case gives -1.
                var resIDImageforMenu =(gridViewLabel[e.Position].ToLower()) switch
                {
                    "kitoblar" => Resource.Drawable.book36,
                    "ma'qolalar" => Resource.Drawable.book49,
                    "juma nasihatlari" => Resource.Drawable.book39,
                    "ayollar uchun" => Resource.Drawable.book22,
                    "bolalar uchun" => Resource.Drawable.book29,
                    "tanlangan" => Resource.Drawable.book36,
                    "maxsus" => Resource.Drawable.book46,
                    "amal mavsumi" => Resource.Drawable.book40,

                    _ => -1
                };
                
                // Same lowercased matching; for example, "Kitoblar" gives "mun". An unmatched
                // label gives null.
                dirFolderForNextActivity = (gridViewLabel[e.Position].ToLower()) switch
                {
                    "kitoblar" => "mun",
                    "ma'qolalar" => "ma",
                    "juma nasihatlari" => "jma",
                    "ayollar uchun" => "miss",
                    "bolalar uchun" => "bou",
                    "tanlangan" => "tan",
                    "maxsus" =>"max",
                    "amal mavsumi" => "amal",

                    _ => null
                };

                // Only the image lookup is checked, so a label missing from the first switch opens
                // nothing, even if the folder switch would match.
                if (resIDImageforMenu >=0)
                {
                Intent intentSecOrderActivity = new Intent(this, typeof(secondaryActivityLayout));
                intentSecOrderActivity.PutExtra("imageValue2", resIDImageforMenu);
                intentSecOrderActivity.PutExtra("forDirFiles", dirFolderForNextActivity);
                intentSecOrderActivity.PutExtra("fieldChosen", gridViewLabel[e.Position]);
                    StartActivity(intentSecOrderActivity);
                }
            };




        }

    }
}
