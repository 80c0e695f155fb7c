/*
 * Feeds a grid with one cell per label, each showing the label and the image at the same index,
 * using the activityMainMenu layout. Count comes only from the label array, so the image array
 * must be at least as long, or GetView throws IndexOutOfRangeException.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace MilaNex
{
    public class ImageAndTextAdapter : BaseAdapter
    {
        Context context;
        string[] gridViewLabel;
        int[] gridViewImage;

        public ImageAndTextAdapter(Context c, string[] gridViewString, int[] gridViewImg)
        {
            context = c;
            gridViewLabel = gridViewString;
            gridViewImage = gridViewImg;

        }

        public override int Count
        {

            get { return gridViewLabel.Length; }
        }
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }
        public override long GetItemId(int position)
        {
            return 0;
        }
        /// <summary>
        /// Inflates a new cell only when the grid has no recycled view to reuse. Text and image are
        /// set every time, so a reused cell never keeps its old contents; inflating with a null
        /// parent means the layout's root layout parameters are not resolved against the grid.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View grid;
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            if (convertView == null)
            {
                grid = inflater.Inflate(Resource.Layout.activityMainMenu, null);
            }
            else
            {
                grid = convertView;

            }

            TextView textView = (TextView)grid.FindViewById(Resource.Id.textMain);
            ImageView imageView = (ImageView)grid.FindViewById(Resource.Id.mainImage);

            textView.Text = gridViewLabel[position];
            imageView.SetImageResource(gridViewImage[position]);
            return grid;

        }
    }
}
