/*
 * Shows a grid of items for one category picked on the previous screen, and opens
 * contentListViewActivity for the item that is tapped. The folder name comes in the intent. For an
 * ordinary folder, the grid lists the asset file names in that folder. For the special value
 * "tan", it lists the names saved in the favoritBooks file instead. OnCreate overwrites
 * gridViewLabel with the same array it gives the grid, so the click handler reads the names the
 * grid shows by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Widget;
using Android.Net;
using Android.Views;
using Android.Webkit;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;


using Android.Print;
using Android.Locations;

namespace MilaNex
{
    [Activity(Label = "Second active", Icon = "@drawable/icon")]
    public class secondaryActivityLayout : Activity
    {
        ///<summary>3-chi oyna(Activity) da vertikal menu yaratish uchun</summary> 
        GridView gridView;
        string[] gridViewLabel = { "Kitoblar", "Juma nasihatlari", "Ma'qolalar", "Bolalar uchun", "Ayollar uchun", "Maxsus", "Amal mavsumi", "Tanlangan" };

        int[] gridViewImage = { Resource.Drawable.books_icone2, Resource.Drawable.juma, Resource.Drawable.mv_status, Resource.Drawable.child, Resource.Drawable.women, Resource.Drawable.spetial, Resource.Drawable.ramazon, Resource.Drawable.favorit };
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            string folderAndFileToLoad = null;
            string[] contentDir;
            int[] imgNum;

            // If the extra is missing, imageValue defaults to 5. It becomes the only element of
            // imgNum, which is passed to the adapter with the labels.
            int imageValue = Intent.Extras.GetInt("imageValue2", 5);  //tanlangan imageni jadval berishi uchun  
            string dirFolderForNextActivity = Intent.Extras.GetString("forDirFiles", "default");
            SetContentView(Resource.Layout.gridViewChildsLayout);

            // Any folder other than "tan" is read straight from the app's assets. "tan" is filled
            // from the favoritBooks file kept by IOFileLayout.
            if (dirFolderForNextActivity != "tan")
            {
              imgNum = new int[] { imageValue };
              contentDir = Assets.List(dirFolderForNextActivity);                              //imagelarni nomi
            }
            else
            {
                IOFileLayout ioreader = new IOFileLayout(this);

                if (ioreader.checkIfFileExists("favoritBooks"))
                {
                    contentDir = ioreader.loadToListFromFile("favoritBooks").ToArray();
                    imgNum = new int[] { imageValue };

                    for (int i = 0; i < contentDir.Length; i++)
                    {
                        var storedName = contentDir[i];

                        // The start index of the cut is the length of the suffix from the last
                        // dot, and its length is the index of that dot. Each stored name must
                        // contain a dot; otherwise LastIndexOf returns -1 and Substring throws.
                        var subs = storedName.Substring(storedName.LastIndexOf(".") , storedName.Length - storedName.LastIndexOf("."));
                        contentDir[i] = storedName.Substring(subs.Length, storedName.LastIndexOf("."));
                    }
                    
                   
                }
                else
                {
                    // With no favoritBooks file, both arrays are empty. The grid shows nothing, so
                    // the click handler never runs.
                    contentDir = new string[0];
                    imgNum = new int[0];
                }
                
            }
            
       
            Title = Intent.Extras.GetString("fieldChosen", "default") + " royhati:";

            // The click handler must look up names in the same array the adapter was given.
            // Otherwise e.Position would index the field's initial category labels.
            gridViewLabel = contentDir;

            // loadGridView also assigns the gridView field, so it must run before ItemClick is
            // subscribed below.
            loadGridView(contentDir , imgNum);          	  // fayl gridviewga yuklanmoqda
            

            gridView.ItemClick += (s, e) =>                           //itemning ustiga bosilganda chiqadigan activity
            {
                folderAndFileToLoad = dirFolderForNextActivity + "/" + gridViewLabel[e.Position];

                if (dirFolderForNextActivity == "tan")
                {
                    var name = gridViewLabel[e.Position];
                    // For a favorite, the folder is the text after the last dot. For example,
                    // "Abc.kitob" gives folder "kitob" and path "kitob/Abc.kitob".
                    var substrExtanFolder = name.Substring(name.LastIndexOf(".") + 1, name.Length - (name.LastIndexOf(".") + 1));
                    

                    folderAndFileToLoad =  substrExtanFolder + "/" + gridViewLabel[e.Position];
                }

                Intent next1 = new Intent(this, typeof(contentListViewActivity));
                next1.PutExtra("bookName", folderAndFileToLoad);
                Intent.PutExtra("contentName", gridViewLabel[e.Position]);
                StartActivity(next1);
            };
            
        }


        ///<summary>sub ActivityniikinchiActivity ga berishi uchun</summary> 
        public void loadGridView(string[] labels, int[] picNum)
        {

            // The adapter is attached here, so the grid shows exactly the labels and images passed
            // in. Calling this again replaces the adapter.
            ImageTextAdapter adapter = new ImageTextAdapter(this, labels , picNum); //imagelar va izohlar bilan gridViewga tayyorgarlik  
            gridView = FindViewById<GridView>(Resource.Id.gridView);
            gridView.Adapter = adapter;
            
        }
        
    }
}
