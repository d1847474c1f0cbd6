/*
 * Exercises the main window by writing config.xml with two categories and their shortcuts,
 * starting the window as the program does, then dropping paths, clicking and using menus through
 * the window's own handlers. Results are checked on screen (the category list lishead and the
 * shortcut buttons in pan) and in config.xml as re-read from disk, so each change must be saved by
 * the handler itself. Moving files and renaming by date, the reminder shown every third dropped
 * item while unregistered, starting explorer on a click, and deletion from both context menus are
 * covered. HelpTests checks the shipped readme.pdf and the message shown when help cannot be
 * opened.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class MainWindowTests : IDisposable
{
    /// <summary>
    /// Each Ui.Folder call makes its own fresh temporary folder, so no two tests share a path.
    /// </summary>
    readonly string docs = Ui.Folder("docs");
    readonly string music = Ui.Folder("music");
    filemag.filemag window;

    /// <summary>Two categories, docs with two shortcuts and music with one.</summary>
    filemag.filemag Start()
    {
        // Rows are { level, id_no, uplevel_id, name, folder, ftype }: letters and notes have
        // uplevel 1 and belong to docs, songs has uplevel 2 and belongs to music.
        return window = Ui.MainWindow(
            new object[] { 1, 1, 0, "docs", docs, "1" },
            new object[] { 2, 3, 1, "letters", Ui.Folder("letters"), "1" },
            new object[] { 1, 2, 0, "music", music, "1" },
            new object[] { 2, 4, 1, "notes", Ui.Folder("notes"), "1" },
            new object[] { 2, 5, 2, "songs", Ui.Folder("songs"), "1" });
    }

    ListBox Lishead { get { return Ui.Get<ListBox>(window, "lishead"); } }
    Panel Pan { get { return Ui.Get<Panel>(window, "pan"); } }
    Button Shortcut(string name) { return Pan.Controls.Cast<Button>().Single(b => b.Text == name); }

    public void Dispose()
    {
        if (window != null) window.Dispose();
        // Removes the files the program keeps beside itself so the next test starts with no
        // registration file and no saved config.
        File.Delete(Path.Combine(Ui.Dir, "xbsreg.ini"));
        File.Delete(Path.Combine(Ui.Dir, "config.xml"));
    }

    [Theory]
    [InlineData(null)]
    [InlineData("not the key")]
    public void Start_lists_categories_shows_first_ones_shortcuts_and_unregistered_state(string regfile)
    {
        // Covers both a missing registration file and one with wrong content; both must leave the
        // copy unregistered.
        if (regfile != null) File.WriteAllText(Path.Combine(Ui.Dir, "xbsreg.ini"), regfile);
        Start();

        Assert.Equal(new[] { "docs", "music" }, Ui.Items(Lishead));
        Assert.Equal(0, Lishead.SelectedIndex);
        Assert.Equal(new[] { "letters", "notes" }, Ui.Buttons(Pan));
        // Reads the static DataView dv1 through reflection; it should list the level-1 rows in
        // order.
        DataView dv1 = (DataView)typeof(filemag.filemag).Assembly.GetType("filemag.dorvirex_ini").GetField("dv1").GetValue(null);
        Assert.Equal(new[] { "docs", "music" }, dv1.Cast<DataRowView>().Select(r => r["id_name"]));
        Assert.True(Ui.Get<RadioButton>(window, "rad_no").Checked);
        Assert.Equal("未注册版本!", Ui.Get<ToolStripStatusLabel>(window, "stat_regstat").Text);
        string code = new welvatro.xbsstadencrypt().GetHostMac();
        Assert.Equal(24, code.Length);
        // The 24-character code must appear in brackets in the status text.
        Assert.Contains("[" + code + "]", Ui.Get<ToolStripStatusLabel>(window, "stat_regstr").Text);
    }

    [Fact]
    public void Start_without_config_xml_lists_nothing_and_keeps_the_first_category()
    {
        // A null row set deletes config.xml, so the window starts with no data at all.
        window = Ui.MainWindow(null);
        Assert.Empty(Lishead.Items);
        Ui.Drop(Lishead, Ui.Folder("photos"));

        Assert.Equal(new[] { "photos" }, Ui.Items(Lishead));
        Assert.Equal("photos", Ui.Config().Rows.Cast<DataRow>().Single()["id_name"]);
    }

    [Fact]
    public void Dropped_folder_becomes_selected_category_and_dropped_file_is_skipped()
    {
        Start();
        string photos = Ui.Folder("photos");
        // The file is skipped and only the folder is added, as the sixth row; it is selected and,
        // being new, shows no shortcuts.
        Ui.Drop(Lishead, Ui.File(docs, "a.txt"), photos);

        Assert.Equal(new[] { "docs", "music", "photos" }, Ui.Items(Lishead));
        Assert.Equal(2, Lishead.SelectedIndex);
        Assert.Empty(Pan.Controls);
        DataRow row = Ui.Config().Select("level=1 and id_name='photos'").Single();
        Assert.Equal(photos, row["content"]);
        Assert.Equal(6, Ui.Config().Rows.Count);
    }

    [Fact]
    public void Dropped_file_and_folder_become_shortcuts_of_selected_category()
    {
        Start();
        Lishead.SelectedIndex = 1;
        Ui.Drop(Pan, Ui.File(music, "list.m3u"), Ui.Folder("live"));

        Assert.Equal(new[] { "songs", "list", "live" }, Ui.Buttons(Pan));
        // The file shortcut and the folder shortcut are told apart by colour, and their rows store
        // ftype "0" and "1".
        Assert.NotEqual(Shortcut("list").BackColor, Shortcut("live").BackColor);
        DataRow[] rows = Ui.Config().Select("level=2 and uplevel_id=2", "auto_id");
        Assert.Equal(new[] { "songs", "list", "live" }, rows.Select(r => r["id_name"]));
        Assert.Equal(new[] { "1", "0", "1" }, rows.Select(r => r["ftype"]));

        Lishead.SelectedIndex = -1;
        Ui.Drop(Pan, Ui.File(music, "more.m3u"));
        // With no category selected the drop adds nothing: still 5 + 2 = 7 rows.
        Assert.Equal(7, Ui.Config().Rows.Count);
    }

    [Fact]
    public void Selecting_another_category_shows_only_its_shortcuts()
    {
        Start();
        Lishead.SelectedIndex = 1;
        Assert.Equal(new[] { "songs" }, Ui.Buttons(Pan));
        Lishead.SelectedIndex = 0;
        Assert.Equal(new[] { "letters", "notes" }, Ui.Buttons(Pan));
    }

    /// <summary>
    /// rad_bycrdate appends "_" and the file's date before the extension, or at the end if there is
    /// none; rad_bynow uses today's date, filled in through {0}.
    /// </summary>
    [Theory]
    [InlineData("rad_no", "report.doc", "report.doc")]
    [InlineData("rad_bycrdate", "report.doc", "report_20100408.doc")]
    [InlineData("rad_bycrdate", "Makefile", "Makefile_20100408")]
    [InlineData("rad_bynow", "report.doc", "report_{0}.doc")]
    public void Dropped_file_is_moved_into_shortcuts_folder_renamed_by_chosen_mode(string mode, string name, string expected)
    {
        Start();
        Ui.Get<RadioButton>(window, mode).Checked = true;
        string file = Ui.File(Ui.Folder("in"), name);
        File.SetLastWriteTime(file, new DateTime(2010, 4, 8, 12, 0, 0));
        // Dropping on the letters shortcut moves the file into letters' folder.
        Ui.Drop(Shortcut("letters"), file);

        Assert.False(File.Exists(file));
        string letters = Ui.Config().Select("id_name='letters'")[0]["content"].ToString();
        Assert.Equal(new[] { string.Format(expected, DateTime.Today.ToString("yyyyMMdd")) },
            Directory.GetFiles(letters).Select(Path.GetFileName));
    }

    [Fact]
    public void Dropped_folder_is_copied_whole_then_deleted()
    {
        Start();
        string old = Ui.Folder("2010");
        Ui.File(old, "a.txt");
        Ui.File(Directory.CreateDirectory(Path.Combine(old, "sub")).FullName, "b.txt");
        // The path is offered as plain text first, then as a file drop; afterwards the folder
        // exists only under letters' folder, with its subfolder intact.
        Ui.Drop(Shortcut("letters"), new DataObject(DataFormats.Text, old));
        Ui.Drop(Shortcut("letters"), old);

        Assert.False(Directory.Exists(old));
        string moved = Path.Combine(Ui.Config().Select("id_name='letters'")[0]["content"].ToString(), "2010");
        Assert.Equal("a.txt", File.ReadAllText(Path.Combine(moved, "a.txt")));
        Assert.Equal("b.txt", File.ReadAllText(Path.Combine(moved, "sub", "b.txt")));
    }

    [Fact]
    public void Unregistered_copy_reminds_on_every_third_dropped_item()
    {
        Start();
        string inbox = Ui.Folder("in");
        // MainWindow resets the run counter to 0, so items one and two show no box and item three,
        // even on another shortcut, shows the reminder.
        Assert.Empty(Ui.Boxes(() => Ui.Drop(Shortcut("letters"), Ui.File(inbox, "1.txt"), Ui.File(inbox, "2.txt"))));
        Assert.Equal(new[] { "未注册版本！如果你喜欢本软件功能请注册" },
            Ui.Boxes(() => Ui.Drop(Shortcut("notes"), Ui.File(inbox, "3.txt"))));
    }

    [Fact]
    public void Clicking_a_shortcut_starts_explorer_with_its_folder()
    {
        Start();
        string bin = Ui.Folder("bin"), said = Path.Combine(bin, "said");
        File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\necho \"$@\" > " + said + "\n");
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            Assert.Empty(Ui.Boxes(() => Shortcut("notes").PerformClick()));
            // The process runs on its own, so the test waits up to 100 × 50 ms = 5 s for its
            // output.
            for (int i = 0; i < 100 && !File.Exists(said); i++) System.Threading.Thread.Sleep(50);
        }
        finally { Environment.SetEnvironmentVariable("PATH", path); }
        // echo adds a newline after the one argument, notes' folder.
        Assert.Equal(Ui.Config().Select("id_name='notes'")[0]["content"] + "\n", File.ReadAllText(said));
    }

    [Fact]
    public void Deleting_a_category_removes_it_and_its_shortcuts()
    {
        Start();
        // Deletes the selected category, docs at index 0, together with letters and notes: 5 rows
        // become 2.
        Ui.Get<ToolStripMenuItem>(window, "删除该选项dl").PerformClick();

        Assert.Equal(new[] { "music" }, Ui.Items(Lishead));
        Assert.Equal(new[] { "songs" }, Ui.Buttons(Pan));
        Assert.Equal(new[] { "music", "songs" }, Ui.Config().Rows.Cast<DataRow>().Select(r => r["id_name"]));

        Ui.Get<ToolStripMenuItem>(window, "删除该选项dl").PerformClick();
        // The second click removes music; the third, with nothing left, must not fail.
        Ui.Get<ToolStripMenuItem>(window, "删除该选项dl").PerformClick();
        Assert.Empty(Lishead.Items);
        Assert.Empty(Ui.Config().Rows);
    }

    [Fact]
    public void Deleting_a_shortcut_removes_its_row_and_button()
    {
        Start();
        Shortcut("letters").Select();
        // The WM_CONTEXTMENU of a right-click on notes, while letters keeps the focus.
        System.Drawing.Point at = Shortcut("notes").PointToScreen(new System.Drawing.Point(5, 5));
        // The high 16 bits carry the screen y and the low 16 bits the x of the click.
        Ui.Call(Shortcut("notes"), "WndProc", Message.Create(Shortcut("notes").Handle, 0x7B, Shortcut("notes").Handle, (IntPtr)((at.Y << 16) | at.X)));
        Ui.Get<ToolStripMenuItem>(window, "toostrip_delmx").PerformClick();

        Assert.Equal(new[] { "letters" }, Ui.Buttons(Pan));
        Assert.Empty(Ui.Config().Select("id_name='notes'"));
        // Only the right-clicked notes row goes, not the focused letters: 5 rows become 4.
        Assert.Equal(4, Ui.Config().Rows.Count);
    }
}

/// <summary>
/// Checks the help file shipped beside the program and the failure message from the help menu.
/// </summary>
public class HelpTests
{
    [Fact]
    public void Readme_pdf_is_shipped_beside_the_program()
    {
        string exe = new Uri(typeof(filemag.filemag).Assembly.CodeBase).LocalPath;
        string readme = Path.Combine(Path.GetDirectoryName(exe), "readme.pdf");
        Assert.StartsWith("%PDF-", File.ReadAllText(readme));
    }

    [Fact]
    public void Help_that_cannot_open_says_so()
    {
        // An empty row set writes a config.xml with no rows, unlike null, which deletes it.
        using (filemag.filemag window = Ui.MainWindow())
            Assert.Equal(new[] { "打开帮助文件失败！" },
                Ui.Boxes(() => Ui.Get<ToolStripMenuItem>(window, "toostrip_about").PerformClick()));
    }
}
