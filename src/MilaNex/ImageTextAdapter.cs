/*
 * Feeds a grid with one cell per label using the gridview layout, but every cell shows the first
 * image of the array. Count comes from the label array alone. GetItem and GetItemId return null
 * and 0, so the grid can only tell cells apart by position.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace MilaNex
{
    public class ImageTextAdapter : BaseAdapter
    {
        Context context;
        string[] gridViewLabel;
        int[] gridViewImage;
        public ImageTextAdapter(Context c, string[] gridViewString, int[] gridViewImg)
        {
            context = c;
            gridViewLabel = gridViewString;
            gridViewImage = gridViewImg;
        }

        public override int Count
        {
            get
            {
                return gridViewLabel.Length;
            }
        }
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }
        public override long GetItemId(int position)
        {
            return 0;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View grid = convertView;
            if (grid == null)
            {
                // Passing parent with false resolves the layout's root parameters against the grid
                // without attaching the view, which the grid does itself.
                grid = LayoutInflater.From(context).Inflate(Resource.Layout.gridview, parent, false);
            }
            TextView textView = (TextView)grid.FindViewById(Resource.Id.image_text);
            ImageView imageView = (ImageView)grid.FindViewById(Resource.Id.imageright);
            imageView.SetScaleType(ImageView.ScaleType.CenterCrop);
            imageView.SetPadding(2, 2, 2, 2);
            textView.Text = gridViewLabel[position];
            // Always index 0, so for eight labels all eight cells show gridViewImage[0]; an empty
            // image array throws here.
            imageView.SetImageResource(gridViewImage[0]);

            return grid;

        }

    }
}
