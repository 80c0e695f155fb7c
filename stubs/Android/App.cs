// Stand-in for the activities, intents, bundles and assets of Mono.Android: activities run on the
// Host of this folder, which plays the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    public class Application : Context
    {
    }

    public class Activity : Context
    {
        internal View Content;
        internal Menu Menu;

        public Intent Intent { get; set; }
        public string Title { get; set; }
        public Application Application => Host.Current.Application;
        public MenuInflater MenuInflater => new MenuInflater();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void Create()
        {
            OnCreate(null);
        }

        public void SetContentView(int layoutResID)
        {
            Content = LayoutInflater.From(this).Inflate(layoutResID, null);
        }

        public View FindViewById(int id)
        {
            return Content?.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public void StartActivity(Intent intent)
        {
            Host.Current.Launch(intent);
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }
    }

    public class ListActivity : Activity
    {
        ListView list;

        /// <summary>The activity shows its own list unless a content view was set.</summary>
        public ListView ListView
        {
            get
            {
                if (list == null)
                {
                    // First access puts a new list in Content and replaces any view that
                    // SetContentView set. Android's ListActivity instead looks up the list with id
                    // android.R.id.list in the content that was set, and throws if there is none.
                    list = new ListView(this);
                    Content = list;
                }
                return list;
            }
        }

        public BaseAdapter ListAdapter
        {
            get { return ListView.Adapter; }
            set { ListView.Adapter = value; }
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void PutInt(string key, int value)
        {
            values[key] = value;
        }

        public void PutString(string key, string value)
        {
            values[key] = value;
        }

        public int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        }

        public string GetString(string key)
        {
            return values.TryGetValue(key, out var v) ? v as string : null;
        }

        public string GetString(string key, string defaultValue)
        {
            return GetString(key) ?? defaultValue;
        }
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";

        public Res.AssetManager Assets => new Res.AssetManager();

        public Java.Lang.Object GetSystemService(string name)
        {
            // Only the layout inflater is known here, and any other name gives null. Android
            // returns the matching system service.
            return name == LayoutInflaterService ? LayoutInflater.From(this) : null;
        }
    }

    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraText = "android.intent.extra.TEXT";

        internal Type Component;
        internal string Action;
        internal string MimeType;

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            // The package context is ignored and only the class is kept. Android builds the
            // component name from the context's package and the class.
            Component = type;
        }

        /// <summary>Null until the first extra is put, as on Android.</summary>
        public Bundle Extras { get; private set; }

        public Intent PutExtra(string name, int value)
        {
            (Extras ??= new Bundle()).PutInt(name, value);
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            (Extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            MimeType = type;
            return this;
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>Reads the app's Assets folder, copied beside the app's assembly.</summary>
    public class AssetManager
    {
        static string Root => Path.Join(Host.AppFolder, "Assets");

        /// <summary>A missing file throws FileNotFoundException.</summary>
        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Join(Root, fileName));
        }

        public string[] List(string path)
        {
            var dir = Path.Join(Root, path);
            if (!Directory.Exists(dir))
            {
                return new string[0];
            }
            return Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// On Android this renumbers the resource ids of referenced libraries; the app here has one
        /// Resource class and no library resources, so its ids stand as written.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}
