/*
 * Edits a two-level directory configuration kept in config.txt beside the executable, where each
 * row is level|parent id|own id|name|path. The hidden list lis_tmp holds every row as the working
 * table. lis_1 shows the names of level-1 categories, and lis_2 shows the paths of the level-2
 * entries whose parent id is the selected category's own id. Rows are found by splitting on '|'
 * and matching fields, and lis_2 is rebuilt from lis_tmp whenever the category selection is
 * refreshed. Entries are added by dragging files onto the lists and deleted by dragging list rows
 * onto the delete button; nothing reaches disk until a save button rewrites the file from lis_tmp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace filemag
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the config file into lis_tmp and lis_1; selecting the first category at the end
        /// raises SelectedIndexChanged, which fills lis_2.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            string tmp = Application.StartupPath + "/" + "config.txt";
            // Without config.txt (first run) the lists start empty; saving creates the file.
            if (!File.Exists(tmp)) return;
            // Reads with Encoding.Default, the same encoding both save handlers write with, so a
            // saved file loads back unchanged.
            StreamReader fs = new StreamReader(tmp, System.Text.Encoding.Default);
            //把contert1|new|主层编号|目录名称中的大层加到lis_1中；
            lis_tmp.Items.Clear();
            while (fs.EndOfStream != true)
            {
                string tmps = fs.ReadLine();
                // Blank lines and lines starting with '#', such as the header written on save, are
                // not kept in lis_tmp, so only the fixed header is written back on the next save.
                if (tmps.Length == 0 || tmps.Substring(0,1) =="#" ) { continue; }
                lis_tmp.Items.Add(tmps);
                // Only level-1 rows are indexed here, up to field 3; other methods read field 4,
                // so every kept row needs five '|'-separated fields or a later lookup throws.
                if (tmps.Split('|')[0] == "1")
                {
                    lis_1.Items.Add(tmps.Split('|')[3]);
                }
            }
            fs.Close();
            if(lis_1.Items.Count>0)
            lis_1.SelectedItem = lis_1.Items[0];
            
        }
        /// <summary>
        /// 按大类别号调用lis_2的值
        /// </summary>
        /// <param name="bj">标记1、主2子</param>
        /// <param name="sj">主编号</param>
        public void findjl_byjs(string bj ,string sj )
        {
            // Rebuilds lis_2 from scratch: each row whose level is bj and whose parent id is sj
            // adds its path field, in table order. With rows "1|0|3|Docs|Docs" and
            // "2|3|0|a|C:\a.txt", findjl_byjs("2","3") lists C:\a.txt.
            lis_2.Items.Clear();
            for (int i=0;i<lis_tmp.Items.Count;i++)
            {
                string[] tmpl = lis_tmp.Items[i].ToString().Split('|');
                if (tmpl[0] == bj)
                {
                    if (tmpl[1] ==sj)
                    {
                        lis_2.Items.Add(tmpl[4]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the lis_tmp index of the first row with level bj and name field sdat, or -1;
        /// with duplicate names only the first such row is ever found.
        /// </summary>
        public int findjl_bystring(string bj, string sdat)
        {
            for (int i = 0; i < lis_tmp.Items.Count; i++)
            {
                string[] tmpl = lis_tmp.Items[i].ToString().Split('|');
                if (tmpl[0] == bj)
                {
                    if (tmpl[3] == sdat)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        private void lis_1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iid=-1 ;
            // The category row is found by its displayed name, and its own id (field 2) picks the
            // level-2 rows whose parent field equals it.
            if (lis_1.SelectedIndex >= 0)  iid = findjl_bystring("1", lis_1.Items[lis_1.SelectedIndex].ToString());
            if (iid >= 0)
            {
                findjl_byjs("2", lis_tmp.Items[iid].ToString().Split('|')[2]);
            }
        }
        /// <summary>
        /// 拖到右边，增加项内目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lis_2_DragDrop(object sender, DragEventArgs e)
        {
            // GetData returns null when the drag holds no file list, such as a row dragged from a
            // list, so such drops add nothing.
            string[] fileList = (System.String[])e.Data.GetData(DataFormats.FileDrop);
            if (fileList == null) return;
            for (int i = 0; i < fileList.Length; i++)
            {
                lis_2.Items.Add(fileList[i]);
            }

            //在lis_tmp中增加要增加的项，先把要增加的项去掉，再增加
            int iid = -1;
            // The selected category's level-2 rows are replaced as a whole by the current contents
            // of lis_2. If no category is selected, the dropped paths stay in lis_2 but lis_tmp is
            // left unchanged.
            if (lis_1.SelectedIndex >= 0) iid = findjl_bystring("1", lis_1.Items[lis_1.SelectedIndex].ToString());
            if (iid < 0)
            {
                MessageBox.Show("增加项目出错，可能是主项未选择");
            }
            else
            {
                //先清除以前已有数据，这个数据可以不删
                if (iid >= 0)
                {
                    string[] tteml = lis_tmp.Items[iid].ToString().Split('|');
                    // The index advances only when no row was removed, because RemoveAt shifts the
                    // following rows down by one.
                    for (int i = 0; i < lis_tmp.Items.Count; )
                    {
                        string[] tteml1 = lis_tmp.Items[i].ToString().Split('|');
                        if (tteml1[0] == "2" && tteml1[1] == tteml[2])
                        {
                            lis_tmp.Items.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
                string[] itmpl;
                int iid3 = findjl_bystring("1", lis_1.SelectedItem.ToString());
                if (iid3 >= 0)
                {
                    itmpl = lis_tmp.Items[iid3].ToString().Split('|');
                }
                else return;


                // Own ids are renumbered from lis_2 positions: with two existing entries and one
                // dropped file, the rows get ids 0, 1 and 2. Each name is the file name without
                // extension, and the full path goes in field 4.
                for (int i = 0; i < lis_2.Items.Count; i++)
                {
                    lis_tmp.Items.Add("2|" + itmpl[2] + "|" + i.ToString() + "|" + System.IO.Path.GetFileNameWithoutExtension(lis_2.Items[i].ToString()) + "|" + lis_2.Items[i].ToString());
                }
            }
        }

        /// <summary>
        /// Accepts any drag as a move; what the data holds is checked only in the drop handlers.
        /// </summary>
        private void lis_2_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Adds a category named from txt_dl to lis_1 and lis_tmp. lis_1_DragDrop also calls it
        /// once per dropped file.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            lis_1.Items.Add(txt_dl.Text);
            // Row layout: 1|0|own id|name|name. The own id is the count after adding, so a fourth
            // category gets id 4, or one past the highest id in use, so no two categories share one.
            int newid = lis_1.Items.Count, oldid;
            for (int i = 0; i < lis_tmp.Items.Count; i++)
            {
                string[] tmpl = getsplitvar(lis_tmp.Items[i].ToString());
                if (tmpl[0] == "1" && int.TryParse(tmpl[2], out oldid) && oldid >= newid)
                    newid = oldid + 1;
            }
            lis_tmp.Items.Add("1|0|" + newid.ToString() + "|" + txt_dl.Text + "|" + txt_dl.Text);
            // The row is already in lis_tmp, so the SelectedIndexChanged raised here finds it and
            // empties lis_2, since the new category has no entries. lis_2.SelectedIndex then
            // becomes -1, clearing any selection.
            lis_1.SelectedIndex = lis_1.Items.Count - 1;
            lis_2.SelectedIndex = lis_2.Items.Count - 1;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Overwrites config.txt with a '#' header line, which the loader skips, followed by
            // every lis_tmp row in its current order.
            string tmp = Application.StartupPath + "\\config.txt";
            StreamWriter fs = new StreamWriter(tmp, false, System.Text.Encoding.Default);
            fs.WriteLine("#层次|上层编号|本层编号|目录名称|实际地目录");
            for (int i = 0; i < lis_tmp.Items.Count; i++)
                fs.WriteLine(lis_tmp.Items[i].ToString());
            fs.Close();
            MessageBox.Show("配制文件保存成功");
        }

        private void lis_1_DragDrop(object sender, DragEventArgs e)
        {
            // Each dropped path becomes a new category named after its file name without
            // extension, by putting that name in txt_dl and reusing button1_Click. txt_dl keeps
            // the last name afterwards, and the last category added ends up selected.
            string[] fileList = (System.String[])e.Data.GetData(DataFormats.FileDrop);
            if (fileList == null) return;
            for (int i = 0; i < fileList.Length; i++)
            {
                txt_dl.Text = System.IO.Path.GetFileNameWithoutExtension(fileList[i]);
                button1_Click(sender, e);
            }


        }

        private void lis_1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void lis_2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the same content as button2_Click; its button is created hidden.
        /// </summary>
        private void but_save_Click(object sender, EventArgs e)
        {

            string tmp = Application.StartupPath + "\\config.txt";
            StreamWriter fs = new StreamWriter(tmp, false, System.Text.Encoding.Default);
            fs.WriteLine("#层次|上层编号|本层编号|目录名称|实际地目录");
            for (int i = 0; i < lis_tmp.Items.Count; i++)
                fs.WriteLine(lis_tmp.Items[i].ToString());
            fs.Close();
            MessageBox.Show("保存config.txt文件成功！");

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// 实现删除文件的功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void but_del_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// 删除项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void but_del_DragDrop(object sender, DragEventArgs e)
        {
            // The payload is "list name|row index in lis_tmp", as built by the MouseMove handlers;
            // a drag without text, such as files from the file manager, deletes nothing.
            if (!e.Data.GetDataPresent("Text")) return;
            string ab = e.Data.GetData("Text").ToString();

            // For "lis_1|4", the category at lis_tmp row 4 is removed along with every level-2 row
            // whose parent id equals its own id. For "lis_2|k", only that one entry row is
            // removed.
            string[] atmp = ab.Split('|');
            string[] btmp = getsplitvar(lis_tmp.Items[int.Parse(atmp[1])].ToString());
            if (atmp[0] == "lis_1")
            {
                dele_by_idx("2",btmp[2]);
                lis_tmp.Items.Remove(lis_tmp.Items[int.Parse(atmp[1])]);
                // The dragged category is the selected item, because lis_1_MouseMove starts drags
                // only from the selection. Selecting index 0 afterwards refreshes lis_2 with the
                // first remaining category's entries.
                lis_1.Items.Remove(lis_1.SelectedItem);
                lis_2.Items.Clear();
                if(lis_1.Items.Count>0)
                lis_1.SelectedIndex = 0;
            }
            else
            {
                lis_tmp.Items.Remove(lis_tmp.Items[int.Parse(atmp[1])]);
                // The remaining entries keep their own ids, so a category's ids can have gaps
                // until the next file drop renumbers them.
                lis_2.Items.Remove(lis_2.SelectedItem);
                if (lis_2.Items.Count > 0)
                    lis_2.SelectedIndex = 0;
            }
            
            
        }
        /// <summary>
        /// 按上级目录
        /// </summary>
        /// <param name="bj"></param>
        /// <param name="sj"></param>
        private void dele_by_idx(string bj, string sj)
        {
            // Removes every row with level bj and parent id sj, advancing only past rows that are
            // kept.
            for (int i = 0; i < lis_tmp.Items.Count; )
            {
                
                string[] tteml = getsplitvar(lis_tmp.Items[i].ToString());
                if (tteml[0] == bj && tteml[1] == sj)
                {
                    lis_tmp.Items.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }
        /// <summary>
        /// 集中处理转到数组
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        private string[] getsplitvar(string tmp)
        {
            // Callers index the result up to field 4 without checking its length.
            return tmp.Split('|');
        }

        /// <summary>
        /// While the left button is held over a selected category, this starts a drag carrying
        /// "lis_1|row index", the format but_del_DragDrop parses. DoDragDrop returns only when the
        /// drag ends.
        /// </summary>
        private void lis_1_MouseMove(object sender, MouseEventArgs e)
        {
            if (lis_1.SelectedIndex >= 0)
            {
                if (e.Button == MouseButtons.Left)
                {
                    string tmps = lis_1.SelectedItem.ToString();
                    int k = findjl_bystring("1",tmps );
                    if (k >= 0) 
                    lis_1.DoDragDrop(((ListBox)(sender)).Name + "|" + k.ToString(), DragDropEffects.Move);
                }
            }
        }

        private void lis_1_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the already selected category raises no SelectedIndexChanged, so the
            // handler is called directly to rebuild lis_2 on every click.
            lis_1_SelectedIndexChanged(sender, e);
        }

        private void lis_2_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (lis_2.SelectedIndex >= 0)
                {
                    // The row is the selected category's level-2 row with this full path, so an
                    // entry of the same name elsewhere is not taken for it.
                    int iid = -1, k = -1;
                    if (lis_1.SelectedIndex >= 0) iid = findjl_bystring("1", lis_1.Items[lis_1.SelectedIndex].ToString());
                    // Without a selected category, ownid stays null and the loop below runs no
                    // iterations, so no drag starts.
                    string ownid = iid >= 0 ? getsplitvar(lis_tmp.Items[iid].ToString())[2] : null;
                    for (int i = 0; i < lis_tmp.Items.Count && iid >= 0 && k < 0; i++)
                    {
                        string[] tmpl = getsplitvar(lis_tmp.Items[i].ToString());
                        if (tmpl[0] == "2" && tmpl[1] == ownid && tmpl[4] == lis_2.SelectedItem.ToString()) k = i;
                    }
                    if (k >= 0) 
                    lis_2.DoDragDrop(((ListBox)(sender)).Name + "|" + k.ToString(), DragDropEffects.Move);
                }
            }
        }

        private void lis_2_MouseClick(object sender, MouseEventArgs e)
        {
            lis_2_SelectedIndexChanged(sender, e);
        }
    }
}
