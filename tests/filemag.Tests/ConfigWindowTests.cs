/*
 * Exercises the config window (Form1) by writing a config.txt beside the program, opening the
 * window and reading its three lists: lis_1 holds category names, lis_2 the paths of the selected
 * category, and lis_tmp every data row as written. Rows are pipe-separated; a level-1 row has
 * upper number 0 and its own number in the third field, and a level-2 row names its category by
 * that number in the second field. Edits are made through drops and clicks, and the tests check
 * lis_tmp because it is what the save button writes back. Each test starts from the same file, and
 * Dispose closes the window and removes the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ConfigWindowTests : IDisposable
{
    /// <summary>
    /// Ui.Dir is Application.StartupPath, the folder the program reads config.txt from.
    /// </summary>
    static readonly string ConfigTxt = Path.Combine(Ui.Dir, "config.txt");
    filemag.Form1 window;

    /// <summary>Two categories, 文档 with two entries and music with one.</summary>
    filemag.Form1 Start()
    {
        // Of these eight lines, the header, the blank line and the "#" comment are skipped, which
        // leaves the five data rows that lis_tmp should hold.
        File.WriteAllLines(ConfigTxt, new[] {
            "#层次|上层编号|本层编号|目录名称|实际地目录", "", "# 注释",
            "1|0|1|文档|文档", "1|0|2|music|music",
            "2|1|0|a|/x/a.txt", "2|1|1|b|/x/b.doc", "2|2|0|song|/y/song.mp3" });
        return Open();
    }

    filemag.Form1 Open()
    {
        window = new filemag.Form1();
        window.Show();
        // Lets queued window messages run before the test reads the lists.
        Application.DoEvents();
        return window;
    }

    ListBox List(string name) { return Ui.Get<ListBox>(window, name); }

    public void Dispose()
    {
        window.Dispose();
        // File.Delete raises no error when the file is already gone, as it is after the first-run
        // case.
        File.Delete(ConfigTxt);
    }

    [Fact]
    public void Program_started_with_config_opens_config_window()
    {
        // Only config.txt is needed here; the window that Start opened is closed so that the one
        // the program opens is the only Form1 that is checked.
        Start().Dispose();
        string[] shown = null;
        // Runs the program's entry point with the argument "config", records lis_1 of the Form1 it
        // opens, then closes that window so the entry point can return.
        Action program = () => Ui.Closing(f => f is filemag.Form1, opened => shown = Ui.Items(Ui.Get<ListBox>(opened, "lis_1")),
            () => typeof(filemag.Form1).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "config" } }));
        program();
        Assert.Equal(new[] { "文档", "music" }, shown);

        // First run, with no config.txt beside the program.
        File.Delete(ConfigTxt);
        shown = null;
        program();
        // shown is empty and not null, so the window still opened without a config.txt.
        Assert.Empty(shown);
    }

    [Fact]
    public void Load_lists_categories_and_selected_ones_paths_skipping_comments_and_blanks()
    {
        Start();
        Assert.Equal(new[] { "文档", "music" }, Ui.Items(List("lis_1")));
        Assert.Equal(new[] { "/x/a.txt", "/x/b.doc" }, Ui.Items(List("lis_2")));
        Assert.Equal(5, List("lis_tmp").Items.Count);
        List("lis_1").SelectedIndex = 1;
        Assert.Equal(new[] { "/y/song.mp3" }, Ui.Items(List("lis_2")));
    }

    [Fact]
    public void Typed_name_becomes_selected_category()
    {
        Start();
        Ui.Get<TextBox>(window, "txt_dl").Text = "图片";
        Ui.Get<Button>(window, "but_adddl").PerformClick();

        Assert.Equal(new[] { "文档", "music", "图片" }, Ui.Items(List("lis_1")));
        Assert.Equal(2, List("lis_1").SelectedIndex);
        Assert.Empty(List("lis_2").Items);
        // The new category takes number 3, one past the existing 1 and 2, and is appended as the
        // sixth row.
        Assert.Equal("1|0|3|图片|图片", List("lis_tmp").Items[5]);

        List("lis_1").SelectedIndex = 1;
        // A text drop of "lis_1|" plus the matching record, on the delete button, removes music.
        Ui.Drop(Ui.Get<Button>(window, "but_del"), new DataObject(DataFormats.Text, "lis_1|" + window.findjl_bystring("1", "music")));
        Ui.Get<TextBox>(window, "txt_dl").Text = "视频";
        Ui.Get<Button>(window, "but_adddl").PerformClick();
        // 视频 gets number 4 rather than the freed 2; only the level-1 rows are compared.
        Assert.Equal(new[] { "1|0|1|文档|文档", "1|0|3|图片|图片", "1|0|4|视频|视频" }, Ui.Items(List("lis_tmp")).Where(r => r.StartsWith("1|")));
    }

    [Fact]
    public void Paths_dropped_on_categories_become_categories()
    {
        Start();
        Ui.Drop(List("lis_1"), "/p/photos", "/p/video.avi");
        Assert.Equal(new[] { "文档", "music", "photos", "video" }, Ui.Items(List("lis_1")));
    }

    [Fact]
    public void Files_dropped_on_entries_join_selected_category_renumbered()
    {
        Start();
        Ui.Drop(List("lis_2"), "/x/c.pdf");

        Assert.Equal(new[] { "/x/a.txt", "/x/b.doc", "/x/c.pdf" }, Ui.Items(List("lis_2")));
        // The selected category's entries are taken out and appended after the others, numbered 0,
        // 1, 2, and the new entry is named after the file without its extension.
        Assert.Equal(new[] { "1|0|1|文档|文档", "1|0|2|music|music", "2|2|0|song|/y/song.mp3",
            "2|1|0|a|/x/a.txt", "2|1|1|b|/x/b.doc", "2|1|2|c|/x/c.pdf" }, Ui.Items(List("lis_tmp")));
    }

    [Fact]
    public void Dragging_to_delete_removes_category_with_its_entries_or_one_entry()
    {
        Start();
        Button del = Ui.Get<Button>(window, "but_del");
        // A file-drop of a path on the delete button leaves all five rows.
        Ui.Drop(del, "/x/a.txt");
        Assert.Equal(5, List("lis_tmp").Items.Count);
        Ui.Drop(del, new DataObject(DataFormats.Text, "lis_1|" + window.findjl_bystring("1", "文档")));

        Assert.Equal(new[] { "music" }, Ui.Items(List("lis_1")));
        Assert.Equal(new[] { "/y/song.mp3" }, Ui.Items(List("lis_2")));
        Assert.Equal(new[] { "1|0|2|music|music", "2|2|0|song|/y/song.mp3" }, Ui.Items(List("lis_tmp")));

        List("lis_2").SelectedIndex = 0;
        Ui.Drop(del, new DataObject(DataFormats.Text, "lis_2|" + window.findjl_bystring("2", "song")));
        Assert.Empty(List("lis_2").Items);
        Assert.Equal(new[] { "1|0|2|music|music" }, Ui.Items(List("lis_tmp")));
    }

    [Fact]
    public void Entry_dragged_with_the_mouse_to_delete_is_the_one_removed()
    {
        Start();
        List("lis_1").SelectedIndex = 1;
        Ui.Drop(List("lis_2"), "/y/a.txt");
        Button del = Ui.Get<Button>(window, "but_del");
        ListBox lis_2 = List("lis_2");
        // Starts 5 pixels inside item 1 of lis_2, the new /y/a.txt, and releases over the middle
        // of the delete button.
        Ui.MouseDrag(lis_2.PointToScreen(lis_2.GetItemRectangle(1).Location + new System.Drawing.Size(5, 5)),
            del.PointToScreen(new System.Drawing.Point(del.Width / 2, del.Height / 2)));

        // /x/a.txt is also named a but survives, so the removed row is the dragged one.
        Assert.Equal(new[] { "1|0|1|文档|文档", "1|0|2|music|music", "2|1|0|a|/x/a.txt", "2|1|1|b|/x/b.doc",
            "2|2|0|song|/y/song.mp3" }, Ui.Items(List("lis_tmp")));
    }

    [Fact]
    public void Save_writes_header_and_rows_that_read_back_the_same()
    {
        Start();
        Ui.Drop(List("lis_2"), "/x/c.pdf");
        string[] rows = Ui.Items(List("lis_tmp"));
        // Save shows exactly one message box, closed by Ui.Boxes.
        Assert.Equal(new[] { "配制文件保存成功" }, Ui.Boxes(() => Ui.Get<Button>(window, "button2").PerformClick()));

        Assert.Equal("#层次|上层编号|本层编号|目录名称|实际地目录", File.ReadAllLines(ConfigTxt)[0]);
        window.Dispose();
        Open();
        // Reopening reads config.txt back into the same rows, including the renumbered ones.
        Assert.Equal(rows, Ui.Items(List("lis_tmp")));
        Assert.Equal(new[] { "/x/a.txt", "/x/b.doc", "/x/c.pdf" }, Ui.Items(List("lis_2")));
    }
}
