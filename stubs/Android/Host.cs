// Stand-in for the phone that Android runs the app on: starts activities as Android does, carries
// out the device's typed commands (tap, page, menu, back) and prints each screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using com.refractored;

namespace Android.App
{
    public class Host
    {
        internal static Host Current;
        internal readonly Assembly App;
        internal readonly Application Application = new Application();
        /// <summary>Toasts and intents sent to other apps since the last screen.</summary>
        internal readonly List<string> Shown = new List<string>();
        readonly List<Activity> stack = new List<Activity>();

        /// <summary>The app's personal folder becomes DATA_FOLDER/Documents.</summary>
        public Host(Assembly app, string dataFolder)
        {
            App = app;
            var home = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", home);
            Current = this;
        }

        public bool Running => stack.Count > 0;

        internal static string AppFolder => Path.GetDirectoryName(Current.App.Location);

        /// <summary>Starts the MainLauncher activity and returns its screen.</summary>
        public string Start()
        {
            // The launcher is found by reflection over the app's types, not from a manifest. If
            // several types are marked MainLauncher, whichever one GetTypes lists first is
            // started.
            Launch(new Intent(Application, App.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
            return Screen();
        }

        internal void Launch(Intent intent)
        {
            if (intent.Component == null)
            {
                // An intent without a class is not resolved to another app as on Android. Its type
                // and text extra are only recorded for the next screen.
                Shown.Add("send: " + intent.MimeType + ": " + intent.Extras?.GetString(Intent.ExtraText));
                return;
            }
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.Title = intent.Component.GetCustomAttribute<ActivityAttribute>()?.Label;
            stack.Add(activity);
            // Only OnCreate runs, followed at once by layout and OnCreateOptionsMenu. Android's
            // later lifecycle calls, such as OnStart and OnResume, have no counterpart here.
            activity.Create();
            activity.Content?.Layout();
            activity.Menu = new Menu();
            activity.OnCreateOptionsMenu(activity.Menu);
        }

        /// <summary>Carries out one typed command and returns what the phone then shows.</summary>
        public string Run(string command)
        {
            var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var top = stack.Last();
            int n = -1;
            bool numbered = words.Length == 2 && int.TryParse(words[1], out n);
            switch (words.Length == 0 ? "" : words[0])
            {
                case "tap" when numbered:
                    var list = Find<AdapterView>(top.Content);
                    if (list == null || n < 0 || n >= list.Children.Count)
                    {
                        return "error: no row " + n + "\n";
                    }
                    list.Tap(n);
                    break;
                case "page" when numbered:
                    var pager = Find<PagerSlidingTabStrip>(top.Content)?.Pager;
                    if (pager?.Adapter == null || n < 0 || n >= pager.Adapter.Count)
                    {
                        return "error: no tab " + n + "\n";
                    }
                    pager.CurrentItem = n;
                    break;
                case "menu" when words.Length == 1:
                    return string.Concat(top.Menu.Items.Select((item, k) => "[" + k + "] " + item.Title + "\n")) + Screen();
                case "menu" when numbered:
                    if (n < 0 || n >= top.Menu.Items.Count)
                    {
                        return "error: no menu item " + n + "\n";
                    }
                    top.OnOptionsItemSelected(top.Menu.Items[n]);
                    break;
                case "back" when words.Length == 1:
                    // Back drops the top activity without any callback. Android would call
                    // OnBackPressed and finish the activity through its lifecycle.
                    stack.Remove(top);
                    break;
                default:
                    return "error: unknown command '" + command.Trim() + "'\n";
            }
            return Screen();
        }

        /// <summary>The top activity's title line and views, then what was shown since.</summary>
        public string Screen()
        {
            var text = new StringBuilder();
            if (stack.Count == 0)
            {
                text.AppendLine("(app closed)");
            }
            else
            {
                var top = stack.Last();
                top.Content?.Layout();
                var bar = (top as AppCompatActivity)?.SupportActionBar;
                text.AppendLine("== " + (bar == null ? top.Title : (bar.DisplayOptions & 8) != 0 ? bar.Title : "") + " ==");
                Show(top.Content, text);
            }
            Shown.ForEach(s => text.AppendLine(s));
            Shown.Clear();
            return text.ToString();
        }

        static void Show(View view, StringBuilder text)
        {
            switch (view)
            {
                case TextView t when !string.IsNullOrEmpty(t.Text):
                    text.AppendLine((t.TextSize > 0 ? "[" + t.TextSize.ToString(CultureInfo.InvariantCulture) + "sp] " : "") + t.Text.TrimEnd('\n'));
                    break;
                case ImageView i when i.Image != 0:
                    text.AppendLine("(image: " + ResourceName("Drawable", i.Image) + ")");
                    break;
                case AdapterView list:
                    for (int k = 0; k < list.Children.Count; k++)
                    {
                        var cell = new StringBuilder();
                        Show(list.Children[k], cell);
                        text.AppendLine("[" + k + "] " + cell.ToString().Trim().Replace(Environment.NewLine, " "));
                    }
                    break;
                case PagerSlidingTabStrip tabs when tabs.Pager?.Adapter != null:
                    var titles = Enumerable.Range(0, tabs.Pager.Adapter.Count).Select(k => tabs.Pager.Adapter.GetPageTitleFormatted(k)?.ToString());
                    text.AppendLine("tabs: " + string.Join(" ", titles.Select((title, k) => k == tabs.Pager.CurrentItem ? "<" + title + ">" : title)));
                    break;
                case ViewGroup group:
                    group.Children.ForEach(child => Show(child, text));
                    break;
            }
        }

        static T Find<T>(View view) where T : View
        {
            return view as T ?? (view as ViewGroup)?.Children.Select(Find<T>).FirstOrDefault(v => v != null);
        }

        static Type ResourceClass(string kind)
        {
            return Current.App.GetTypes().First(t => t.FullName.EndsWith(".Resource+" + kind));
        }

        internal static string ResourceName(string kind, int id)
        {
            return ResourceClass(kind).GetFields().First(f => f.IsLiteral && (int)f.GetRawConstantValue() == id).Name;
        }

        internal static readonly XNamespace AndroidXml = "http://schemas.android.com/apk/res/android";

        /// <summary>The Resource.Id value that an element's android:id="@+id/NAME" names.</summary>
        internal static int IdOf(XElement element)
        {
            var id = (string)element.Attribute(AndroidXml + "id");
            return (int)ResourceClass("Id").GetField(id.Substring(id.IndexOf('/') + 1)).GetRawConstantValue();
        }

        internal static string ResourceFile(string folder, string name)
        {
            return Path.Join(AppFolder, "Resources", folder, name);
        }
    }
}
