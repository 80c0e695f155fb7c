// Stand-in for the views, widgets, inflaters and menus of Mono.Android: views are kept as a plain
// tree that the Host prints as text; layouts and menus are read from the app's Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.App;
using Android.Util;

namespace Android.Views
{
    public enum TextAlignment
    {
        Gravity = 1
    }

    public class View : Java.Lang.Object
    {
        internal Context Context;
        internal int[] Padding;
        internal Color Background;
        internal float Elevation;

        public View(Context context)
        {
            Context = context;
        }

        public int Id { get; set; }

        public View FindViewById(int id)
        {
            return Find(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Find(id);
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            Padding = new[] { left, top, right, bottom };
        }

        public void SetBackgroundColor(Color color)
        {
            Background = color;
        }

        internal virtual View Find(int id)
        {
            return Id == id ? this : null;
        }

        /// <summary>Run by the Host after each step, as Android lays a window out.</summary>
        internal virtual void Layout()
        {
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        internal override View Find(int id)
        {
            return base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
        }

        internal override void Layout()
        {
            foreach (var child in Children.ToList())
            {
                child.Layout();
            }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Type[] types = typeof(View).Assembly.GetTypes();
        readonly Context context;

        LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        /// <summary>Builds Resources/layout/NAME.axml; attached to root, it returns root.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // Root serves only to attach. Android also gives a detached view the root's layout
            // params.
            var view = Build(XElement.Load(Host.ResourceFile("layout", Host.ResourceName("Layout", resource) + ".axml")));
            if (!attachToRoot)
            {
                return view;
            }
            root.Children.Add(view);
            return root;
        }

        View Build(XElement element)
        {
            var name = element.Name.LocalName;
            var type = name.Contains('.')
                ? types.First(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                : types.First(t => t.FullName == "Android.Widget." + name || t.FullName == "Android.Views." + name);
            var view = (View)Activator.CreateInstance(type, context);
            // Only android:id is read from each element. Other attributes, such as text or size,
            // are ignored, whereas Android applies them while inflating.
            if (element.Attribute(Host.AndroidXml + "id") != null)
            {
                view.Id = Host.IdOf(element);
            }
            foreach (var child in element.Elements())
            {
                ((ViewGroup)view).Children.Add(Build(child));
            }
            return view;
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        void RemoveItem(int id);
    }

    internal class MenuItem : IMenuItem
    {
        public int ItemId { get; set; }
        public string Title { get; set; }
    }

    /// <summary>The options menu; items keep the order they were added in.</summary>
    internal class Menu : IMenu
    {
        internal readonly List<IMenuItem> Items = new List<IMenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            // groupId and order are not kept. Android sorts items by their order value.
            var item = new MenuItem { ItemId = itemId, Title = title };
            Items.Add(item);
            return item;
        }

        public void RemoveItem(int id)
        {
            // Every item with the id is removed. Android removes only the first one it finds.
            Items.RemoveAll(i => i.ItemId == id);
        }
    }

    public class MenuInflater
    {
        /// <summary>Adds each item of Resources/menu/NAME.xml with the id it names.</summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            var file = XElement.Load(Host.ResourceFile("menu", Host.ResourceName("Menu", menuRes) + ".xml"));
            foreach (var item in file.Elements("item"))
            {
                // Only the id and title of top-level items are read. Icons, showAsAction, groups
                // and submenus, which Android would read, are ignored.
                menu.Add(0, Host.IdOf(item), 0, (string)item.Attribute(Host.AndroidXml + "title"));
            }
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public enum ToastLength
    {
        Short
    }

    public class Toast
    {
        readonly string text;

        Toast(Context context, string text)
        {
            this.text = text;
            View = new TextView(context) { Text = text };
        }

        public View View { get; }

        /// <summary>
        /// The duration is ignored, and Show records the text for the next printed screen instead
        /// of drawing it for a while.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(context, text);
        }

        public void Show()
        {
            Host.Current.Shown.Add("toast: " + text);
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class TextView : View
    {
        internal float TextSize;

        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        public TextAlignment TextAlignment { get; set; }

        /// <summary>The size is kept in sp, the only unit the app uses.</summary>
        public void SetTextSize(ComplexUnitType unit, float size)
        {
            // The unit is ignored. Android converts the size from that unit to pixels.
            TextSize = size;
        }
    }

    public class ImageView : View
    {
        internal int Image;
        internal ScaleType Scale;

        public ImageView(Context context) : base(context)
        {
        }

        public void SetImageResource(int resId)
        {
            Image = resId;
        }

        public void SetScaleType(ScaleType scaleType)
        {
            Scale = scaleType;
        }

        public sealed class ScaleType
        {
            public static readonly ScaleType CenterCrop = new ScaleType();
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        readonly Context context;
        readonly int resource;
        readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = objects;
        }

        public override int Count => objects.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            return new Java.Lang.String(objects[position].ToString());
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>Each row is the layout's root TextView showing the item's text.</summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = (TextView)(convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false));
            view.Text = objects[position].ToString();
            return view;
        }
    }

    /// <summary>A list or grid: its rows are the adapter's views, made anew at each layout.</summary>
    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context)
        {
        }

        public BaseAdapter Adapter { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal override void Layout()
        {
            Children.Clear();
            // Every row is made at each layout, with a null convertView. Android builds only the
            // rows on screen and passes recycled views back.
            for (int i = 0; Adapter != null && i < Adapter.Count; i++)
            {
                Children.Add(Adapter.GetView(i, null, this));
            }
            base.Layout();
        }

        internal void Tap(int position)
        {
            // The event carries no row id, unlike Android's item click, which also passes the
            // adapter's item id.
            ItemClick?.Invoke(this, new ItemClickEventArgs(Children[position], position));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(View view, int position)
            {
                View = view;
                Position = position;
            }

            public View View { get; }
            public int Position { get; }
        }
    }

    public class GridView : AdapterView
    {
        public GridView(Context context) : base(context)
        {
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context)
        {
        }

        public bool TextFilterEnabled { get; set; }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Black => Argb(255, 0, 0, 0);
        public static Color Red => Argb(255, 255, 0, 0);

        static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color(alpha << 24 | red << 16 | green << 8 | blue);
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Sp = 2
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }

    public class ScrollingMovementMethod : IMovementMethod
    {
    }
}
