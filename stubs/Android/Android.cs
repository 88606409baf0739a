// Stand-in for the phone (Mono.Android can't be had here): the Android members that CPVS calls,
// and a console start that takes a typed line per touch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android
{
public static class Resource
{
    public static class Layout { public const int SimpleListItemChecked = 17367045, SimpleSpinnerItem = 17367048; }
    public static class Drawable { public const int IcDialogAlert = 17301543, IcMenuInfoDetails = 17301569; }
}
}
namespace Android.Content
{
public class Context { }
public class Intent { internal Type Activity; public Intent(Context context, Type activity) { Activity = activity; } }
}
namespace Android.OS
{
public class Bundle { }
public static class Process
{
    public static int MyPid() => System.Diagnostics.Process.GetCurrentProcess().Id;
    /// <summary>
    /// The pid is ignored and the current program always exits, while Android's KillProcess kills
    /// the process whose id is given.
    /// </summary>
    public static void KillProcess(int pid) => Environment.Exit(0);
}
}
namespace Android.App
{
public class ActivityAttribute : Attribute { public string Label; public bool NoHistory, MainLauncher; }
public class Activity : Context
{
    internal static List<Activity> Stack = new List<Activity>();
    internal List<View> Views = new List<View>();
    protected virtual void OnCreate(Bundle bundle) { }
    public virtual void OnBackPressed() => Finish();
    public void Finish() => Stack.Remove(this);
    public void StartActivity(Intent intent)
    {
        // Android creates the new activity later on its main thread, but this stub builds it and
        // runs its OnCreate at once, before the calling click handler returns.
        Stack.Add((Activity)Activator.CreateInstance(intent.Activity));
        Stack.Last().OnCreate(null);
    }
    public void SetContentView(int layout)
    {
        XNamespace android = "http://schemas.android.com/apk/res/android";
        foreach (var e in XElement.Load(AppDomain.CurrentDomain.BaseDirectory + "Resources/layout/" + Name("Layout", layout) + ".axml").Elements())
        {
            var type = Type.GetType("Android.Widget." + e.Name.LocalName) ?? Type.GetType("Android.Webkit." + e.Name.LocalName);
            var view = (View)Activator.CreateInstance(type);
            view.Name = e.Attribute(android + "id").Value.Split('/')[1];
            if (view is Widget.TextView text) text.Text = (string)e.Attribute(android + "text") ?? "";
            Views.Add(view);
        }
    }
    public T FindViewById<T>(int id) where T : View => Views.Find(v => v.Name == Name("Id", id)) as T;
    // The name that the app's Resource class gives a number.
    string Name(string kind, int value) => GetType().Assembly.GetType(GetType().Namespace + ".Resource+" + kind)
        .GetFields().First(f => (int)f.GetValue(null) == value).Name;
}
public class AlertDialog
{
    internal static AlertDialog Open;
    internal Dictionary<string, EventHandler> Buttons = new Dictionary<string, EventHandler>();
    string title, message;
    public class Builder { public Builder(Context context) { } public AlertDialog Create() => new AlertDialog(); }
    public void SetTitle(string title) => this.title = title;
    /// <summary>
    /// The icon is dropped in this stub, whereas Android shows it beside the dialog title.
    /// </summary>
    public void SetIcon(int icon) { }
    public void SetMessage(string message) => this.message = message;
    public void SetButton(string text, EventHandler handler) => Buttons.Add(text, handler);
    public void SetButton2(string text, EventHandler handler) => Buttons.Add(text, handler);
    public void Show() => Open = this;
    public override string ToString() => "dialog " + title + ": " + message + string.Concat(Buttons.Keys.Select(b => " [" + b + "]"));
}
}
namespace Android.Views
{
public class View { internal string Name; internal virtual void Touch(string value) { } }
}
namespace Android.Widget
{
public enum ChoiceMode { None, Single }
public class TextView : View { public string Text; public override string ToString() => Text; }
public class EditText : TextView { internal override void Touch(string value) => Text = value; }
public class Button : TextView
{
    public event EventHandler Click;
    internal override void Touch(string value) => Click?.Invoke(this, EventArgs.Empty);
}
public class ArrayAdapter<T> : List<T>
{
    public ArrayAdapter(Context context, int resource, IList<T> items) : base(items) { }
    public void SetDropDownViewResource(int resource) { }
}
public class AdapterView : View
{
    public IReadOnlyList<object> Adapter = new object[0];
    public object GetItemAtPosition(int position) => Adapter[position];
    public class ItemClickEventArgs : EventArgs { public int Position; }
}
public class Spinner : AdapterView
{
    int selected;
    public object SelectedItem => GetItemAtPosition(selected);
    internal override void Touch(string value) => selected = int.Parse(value);
    public override string ToString() => SelectedItem.ToString();
}
public class ListView : AdapterView
{
    int marked = -1;
    public ChoiceMode ChoiceMode;
    public event EventHandler<ItemClickEventArgs> ItemClick;
    internal override void Touch(string value)
    {
        if (ChoiceMode == ChoiceMode.Single) marked = int.Parse(value);
        ItemClick?.Invoke(this, new ItemClickEventArgs { Position = int.Parse(value) });
    }
    public override string ToString() => string.Join(" | ", Adapter.Select((row, i) => (i == marked ? "*" : "") + row));
}
}
namespace Android.Webkit
{
public class WebView : View
{
    string url, page;
    public void LoadUrl(string url) => page = Regex.Replace(System.IO.File.ReadAllText((this.url = url).Substring(7)), @"(\s|<[^>]*>)+", " ");
    public override string ToString() => url + page;
}
}
namespace Android.Runtime
{
static class Phone
{
    static void Main()
    {
        Console.InputEncoding = Console.OutputEncoding = new System.Text.UTF8Encoding(false);
        new Activity().StartActivity(new Intent(null, typeof(Phone).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            var top = Activity.Stack.Last();
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            if (line == "back") top.OnBackPressed();
            else if (AlertDialog.Open != null && AlertDialog.Open.Buttons.TryGetValue(line, out var press))
            {
                AlertDialog.Open = null;
                press(null, EventArgs.Empty);
            }
            else top.Views.Find(v => v.Name == words[0])?.Touch(words.Length > 1 ? words[1] : "");
            if (Activity.Stack.Count == 0) break;
            Console.WriteLine("== " + Activity.Stack.Last().GetType().Name);
            foreach (var view in Activity.Stack.Last().Views) Console.WriteLine(view.Name + ": " + view);
            if (AlertDialog.Open != null) Console.WriteLine(AlertDialog.Open);
        }
        Environment.Exit(0); // Mono may abort if Main returns after a web call
    }
}
}
