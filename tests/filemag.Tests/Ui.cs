using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The windows share static state and the files beside the program, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's windows through their own handlers, as the mouse would. The program keeps
/// config.xml, config.txt and xbsreg.ini in Application.StartupPath, the test host's folder here.
/// </summary>
static class Ui
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static readonly string Dir = Application.StartupPath;

    public static T Get<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, Any).GetValue(owner);
    }

    public static void Call(object owner, string method, params object[] args)
    {
        owner.GetType().GetMethod(method, Any).Invoke(owner, args);
    }

    /// <summary>Files or folders dropped from a file manager.</summary>
    public static void Drop(Control target, params string[] paths)
    {
        Drop(target, new DataObject(DataFormats.FileDrop, paths));
    }

    public static void Drop(Control target, IDataObject data)
    {
        Call(target, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));
    }

    /// <summary>Runs the action, closing each message box that it opens; returns their texts.</summary>
    public static List<string> Boxes(Action action)
    {
        List<string> texts = new List<string>();
        Closing(f => f.GetType().Name == "MessageBoxForm", box => texts.Add(Get<string>(box, "msgbox_text")), action);
        return texts;
    }

    /// <summary>Runs the action; each window that it opens and that matches is seen, then closed.</summary>
    public static void Closing(Func<Form, bool> match, Action<Form> seen, Action action)
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form opened in Application.OpenForms.Cast<Form>().Where(match).ToList())
            {
                seen(opened);
                opened.Close();
            }
        };
        timer.Start();
        try { action(); } finally { timer.Stop(); }
    }

    /// <summary>A new empty folder.</summary>
    public static string Folder(string name)
    {
        string path = Path.Combine(Path.GetTempPath(), "filemag-test-" + Guid.NewGuid().ToString("N"), name);
        Directory.CreateDirectory(path);
        return path;
    }

    public static string File(string folder, string name)
    {
        string path = Path.Combine(folder, name);
        System.IO.File.WriteAllText(path, name);
        return path;
    }

    /// <summary>The rows of config.xml on disk, as the program wrote them.</summary>
    public static DataTable Config()
    {
        DataSet ds = new DataSet();
        ds.ReadXml(Path.Combine(Dir, "config.xml"));
        return ds.Tables["config_tab"];
    }

    /// <summary>
    /// Writes config.xml from the shipped empty one with rows of { level, id_no, uplevel_id,
    /// id_name, content, ftype }, or with null rows leaves none, then starts the main window as
    /// Program.Main does.
    /// </summary>
    public static filemag.filemag MainWindow(params object[][] rows)
    {
        DataSet ds = new DataSet();
        ds.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.xml"));
        DataTable t = ds.Tables["config_tab"];
        foreach (object[] r in rows ?? new object[0][])
            t.Rows.Add(t.Rows.Count + 1, r[1], r[0], r[3], r[4], r[2], r[5]);
        if (rows == null) System.IO.File.Delete(Path.Combine(Dir, "config.xml"));
        else ds.WriteXml(Path.Combine(Dir, "config.xml"), XmlWriteMode.WriteSchema);

        typeof(filemag.filemag).Assembly.GetType("filemag.dorvirex_ini").GetField("myds").SetValue(null, new DataSet());
        welvatro.bzclass.regflag = false;
        welvatro.bzclass.runcnt = 0;
        filemag.filemag window = new filemag.filemag();
        window.Show();
        Application.DoEvents();
        return window;
    }

    /// <summary>Drags with the mouse (xdotool) from one screen point to another, then lets the drop land.</summary>
    public static void MouseDrag(System.Drawing.Point from, System.Drawing.Point to)
    {
        System.Diagnostics.Process xdotool = System.Diagnostics.Process.Start("xdotool", string.Format(
            "mousemove {0} {1} mousedown 1 sleep 0.3 mousemove_relative 0 4 sleep 0.3 mousemove {2} {3} sleep 0.3 mousemove_relative 1 0 sleep 0.3 mouseup 1",
            from.X, from.Y, to.X, to.Y));
        while (!xdotool.HasExited) Application.DoEvents();
        for (DateTime end = DateTime.Now.AddSeconds(1); DateTime.Now < end; ) Application.DoEvents();
    }

    public static string[] Items(ListBox list)
    {
        return list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
    }

    public static string[] Buttons(Control pan)
    {
        return pan.Controls.Cast<Control>().Select(c => c.Text).ToArray();
    }
}
