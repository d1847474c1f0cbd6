/*
 * Shows and edits a two-level catalogue held in the config_tab table of the shared DataSet
 * dorvirex_ini.myds. Level-1 rows are categories listed in lishead, and level-2 rows are entries
 * shown as buttons in pan; an entry belongs to a category when its uplevel_id equals the
 * category's id_no. On Load the table is reloaded and the first category is selected, and that
 * selection change refills the panel through loadto_pan. Dropping folders on the list adds
 * categories, dropping paths on the panel adds entries, and the context menus delete them; each
 * such change writes the whole DataSet to config.xml in the startup folder. The same load also
 * sets welvatro.bzclass.regflag from xbsreg.ini, and the radio buttons set mydata.fileflg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Management;
using welvatro;
using filemag.Properties;

namespace filemag
{
    public class filemag : Form
    {
        private System.Windows.Forms.Button but_reload;
        private System.Windows.Forms.ListBox lis_ini;
        private System.Windows.Forms.ListBox lishead;
        private System.Windows.Forms.Panel pan;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button but_mag;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip menu_dl;
        private System.Windows.Forms.ToolStripMenuItem 删除该选项dl;
        private System.Windows.Forms.ContextMenuStrip menu_mx;
        private System.Windows.Forms.ToolStripMenuItem toostrip_delmx;
        private System.Windows.Forms.RadioButton rad_no;
        private System.Windows.Forms.RadioButton rad_bynow;
        private System.Windows.Forms.RadioButton rad_bycrdate;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel stat_regstat;
        private System.Windows.Forms.ToolStripMenuItem toostrip_about;
        private System.Windows.Forms.ToolStripStatusLabel stat_regstr;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides placing the controls, this hides but_reload and but_mag off-screen and wires the
        /// form's Load event to button1_Click, so the data and registration load runs before the
        /// window first shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(filemag));
            this.but_reload = new System.Windows.Forms.Button();
            this.lis_ini = new System.Windows.Forms.ListBox();
            this.lishead = new System.Windows.Forms.ListBox();
            this.menu_dl = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除该选项dl = new System.Windows.Forms.ToolStripMenuItem();
            this.pan = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.but_mag = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.menu_mx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toostrip_delmx = new System.Windows.Forms.ToolStripMenuItem();
            this.rad_no = new System.Windows.Forms.RadioButton();
            this.rad_bynow = new System.Windows.Forms.RadioButton();
            this.rad_bycrdate = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.stat_regstat = new System.Windows.Forms.ToolStripStatusLabel();
            this.toostrip_about = new System.Windows.Forms.ToolStripMenuItem();
            this.stat_regstr = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menu_dl.SuspendLayout();
            this.menu_mx.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // but_reload
            // 
            this.but_reload.AllowDrop = true;
            this.but_reload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.but_reload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.but_reload.ForeColor = System.Drawing.SystemColors.ControlText;
            this.but_reload.Location = new System.Drawing.Point(-15, -92);
            this.but_reload.Name = "but_reload";
            this.but_reload.Size = new System.Drawing.Size(83, 25);
            this.but_reload.TabIndex = 1;
            this.but_reload.Text = "重装配制";
            this.but_reload.UseVisualStyleBackColor = false;
            this.but_reload.Visible = false;
            this.but_reload.Click += new System.EventHandler(this.button1_Click);
            this.but_reload.DragDrop += new System.Windows.Forms.DragEventHandler(this.button1_DragDrop);
            this.but_reload.DragEnter += new System.Windows.Forms.DragEventHandler(this.button1_DragEnter);
            // 
            // lis_ini
            // 
            this.lis_ini.FormattingEnabled = true;
            this.lis_ini.ItemHeight = 12;
            this.lis_ini.Location = new System.Drawing.Point(531, 449);
            this.lis_ini.Name = "lis_ini";
            this.lis_ini.Size = new System.Drawing.Size(214, 16);
            this.lis_ini.TabIndex = 2;
            this.lis_ini.Visible = false;
            // 
            // lishead
            // 
            this.lishead.AllowDrop = true;
            this.lishead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lishead.ContextMenuStrip = this.menu_dl;
            this.lishead.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lishead.FormattingEnabled = true;
            this.lishead.ItemHeight = 16;
            this.lishead.Location = new System.Drawing.Point(12, 67);
            this.lishead.Name = "lishead";
            this.lishead.Size = new System.Drawing.Size(143, 276);
            this.lishead.TabIndex = 3;
            this.lishead.SelectedIndexChanged += new System.EventHandler(this.lishead_SelectedIndexChanged);
            this.lishead.DragDrop += new System.Windows.Forms.DragEventHandler(this.lishead_DragDrop);
            this.lishead.DragEnter += new System.Windows.Forms.DragEventHandler(this.lishead_DragEnter);
            // 
            // menu_dl
            // 
            this.menu_dl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除该选项dl});
            this.menu_dl.Name = "menu_dl";
            this.menu_dl.Size = new System.Drawing.Size(135, 26);
            this.menu_dl.Opening += new System.ComponentModel.CancelEventHandler(this.menu_con_Opening);
            // 
            // 删除该选项dl
            // 
            this.删除该选项dl.Name = "删除该选项dl";
            this.删除该选项dl.Size = new System.Drawing.Size(134, 22);
            this.删除该选项dl.Text = "删除该选项";
            this.删除该选项dl.Click += new System.EventHandler(this.删除该选项ToolStripMenuItem_Click);
            // 
            // pan
            // 
            this.pan.AllowDrop = true;
            this.pan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pan.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.pan.Location = new System.Drawing.Point(176, 78);
            this.pan.Name = "pan";
            this.pan.Size = new System.Drawing.Size(477, 259);
            this.pan.TabIndex = 4;
            this.pan.Paint += new System.Windows.Forms.PaintEventHandler(this.pan_Paint_1);
            this.pan.DragDrop += new System.Windows.Forms.DragEventHandler(this.pan_DragDrop);
            this.pan.DragEnter += new System.Windows.Forms.DragEventHandler(this.pan_DragEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(244, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "文件归档管理器v2.0";
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
            // 
            // but_mag
            // 
            this.but_mag.AllowDrop = true;
            this.but_mag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom| System.Windows.Forms.AnchorStyles.Left)));
            this.but_mag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.but_mag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.but_mag.Location = new System.Drawing.Point(190, -92);
            this.but_mag.Name = "but_mag";
            this.but_mag.Size = new System.Drawing.Size(69, 25);
            this.but_mag.TabIndex = 6;
            this.but_mag.Text = "目录配制";
            this.but_mag.UseVisualStyleBackColor = false;
            this.but_mag.Visible = false;
            this.but_mag.Click += new System.EventHandler(this.but_mag_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(199, 351);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(263, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "copyright@ by 张伟 20100408 _modi20110206";
            // 
            // menu_mx
            // 
            this.menu_mx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toostrip_delmx,this.toostrip_about});
            this.menu_mx.Name = "menu_dl";
            this.menu_mx.Size = new System.Drawing.Size(135, 48);
            this.menu_mx.Opening += new System.ComponentModel.CancelEventHandler(this.menu_mx_Opening);
            // 
            // toostrip_delmx
            // 
            this.toostrip_delmx.Name = "toostrip_delmx";
            this.toostrip_delmx.Size = new System.Drawing.Size(134, 22);
            this.toostrip_delmx.Text = "删除该选项";
            this.toostrip_delmx.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // rad_no
            // 
            this.rad_no.AutoSize = true;
            this.rad_no.Location = new System.Drawing.Point(216, 56);
            this.rad_no.Name = "rad_no";
            this.rad_no.Size = new System.Drawing.Size(71, 16);
            this.rad_no.TabIndex = 8;
            this.rad_no.TabStop = true;
            this.rad_no.Text = "不重命名";
            this.rad_no.UseVisualStyleBackColor = true;



            this.rad_no.CheckedChanged += new System.EventHandler(this.radcheck_changed);
            // 
            // rad_bynow
            // 
            this.rad_bynow.AutoSize = true;
            this.rad_bynow.Location = new System.Drawing.Point(426, 56);
            this.rad_bynow.Name = "rad_bynow";
            this.rad_bynow.Size = new System.Drawing.Size(83, 16);
            this.rad_bynow.TabIndex = 9;
            this.rad_bynow.TabStop = true;
            this.rad_bynow.Text = "按当前日期";
            this.rad_bynow.UseVisualStyleBackColor = true;
            this.rad_bynow.CheckedChanged += new System.EventHandler(this.radcheck_changed);
            // 
            // rad_bycrdate
            // 
            this.rad_bycrdate.AutoSize = true;
            this.rad_bycrdate.Location = new System.Drawing.Point(317, 56);
            this.rad_bycrdate.Name = "rad_bycrdate";
            this.rad_bycrdate.Size = new System.Drawing.Size(83, 16);
            this.rad_bycrdate.TabIndex = 10;
            this.rad_bycrdate.TabStop = true;
            this.rad_bycrdate.Text = "按修改日期";
            this.rad_bycrdate.UseVisualStyleBackColor = true;
            this.rad_bycrdate.CheckedChanged += new System.EventHandler(this.radcheck_changed);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stat_regstat,this.toolStripStatusLabel1, 
            this.stat_regstr,this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 363);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(679, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            // 
            // stat_regstat
            // 
            this.stat_regstat.Name = "stat_regstat";
            this.stat_regstat.Size = new System.Drawing.Size(109, 17);
            this.stat_regstat.Text = "toolStripStatusLabel1";
            // 
            // toostrip_about
            // 
            this.toostrip_about.Name = "toostrip_about";
            this.toostrip_about.Size = new System.Drawing.Size(134, 22);
            this.toostrip_about.Text = "帮助";
            this.toostrip_about.Click += new System.EventHandler(this.toostrip_about_Click);
            // 
            // stat_regstr
            // 
            this.stat_regstr.Name = "stat_regstr";
            this.stat_regstr.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(28, 17);
            this.toolStripStatusLabel1.Text = "       ";
            //
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // filemag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 385);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.rad_no);
            this.Controls.Add(this.pan);
            this.Controls.Add(this.but_mag);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rad_bycrdate);
            this.Controls.Add(this.rad_bynow);
            this.Controls.Add(this.lishead);
            this.Controls.Add(this.lis_ini);
            this.Controls.Add(this.but_reload);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "filemag";
            this.Text = "文件归档管理器";

          
       
            this.Load += new System.EventHandler(this.button1_Click);
            this.menu_dl.ResumeLayout(false);
            this.menu_mx.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Container that owns the two context menus, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public int fileflag=0;
        public filemag()
        {
            this.InitializeComponent();
        }

       
        private void but_1_Click(object sender, EventArgs e)
        {
           
        }

        //把ini文件里的表名、id、归属从属关系load到左侧的listbox和右侧的pan中。
        public void loadto_pan(int uplevle_id)
        {
            pan.Controls.Clear();
            // A category's entries are the level-2 rows whose uplevel_id holds that category's
            // id_no; for example, uplevle_id=3 gives the filter "level=2 and uplevel_id=3".
            string tmpstr = "level=2 and uplevel_id=" + uplevle_id;
            DataRow[] currow = dorvirex_ini.Findrow("config_tab",tmpstr);
            int i=0;
            foreach (DataRow r in currow)
            {
                // i sets the button's grid slot in row order. toolStripMenuItem1_Click later finds
                // this row again by matching auto_id to the button's TabIndex.
                System.Windows.Forms.Button newbut = new crbut(i,int.Parse(r["auto_id"].ToString()),r["id_name"].ToString(),r["ftype"].ToString());
                // Attaching menu_mx lets its delete item identify this button as the menu's
                // SourceControl.
                newbut.ContextMenuStrip = menu_mx;
                pan.Controls.Add(newbut);
                i++;
            }
        }

        /// <summary>
        /// Runs on Load and from but_reload: rebuilds the category list after a fresh myinit, then
        /// checks the registration file.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            xbsstadencrypt tdin = new xbsstadencrypt();

            String regstr = "";
            string mymadic = tdin.GetHostMac();
            
            // Both lists are cleared first so a repeated call does not duplicate categories.
            lishead.Items.Clear();
            lis_ini.Items.Clear();
            //ini类初始化
            dorvirex_ini.myinit();
            DataRow[] currow = dorvirex_ini.Findrow("config_tab", " level=1");
            foreach (DataRow r in currow)
            {
                lishead.Items.Add(r["id_name"]);
            }
            // Selecting index 0 raises SelectedIndexChanged, which fills the panel; with no
            // categories the panel is left as it is.
            if (lishead.Items.Count > 0)
                lishead.SelectedIndex = 0;
            // Resets the radio choice to rad_no, which radcheck_changed maps to fileflg 0.
            rad_no.Checked = true;
            //注册信息获取
            string regfile = Application.StartupPath + "\\xbsreg.ini";
            if (!File.Exists(regfile))
            {
                welvatro.bzclass.regflag = false;
            }
            else
            {
                StreamReader sr = new StreamReader(regfile);
                try
                {
                    regstr = sr.ReadToEnd();
                    // The version counts as registered only when the whole file text exactly
                    // equals getDesStr of the GetHostMac string, so any extra characters, such as
                    // a trailing line break, fail the match.
                    if (regstr == tdin.getDesStr(mymadic))
                        welvatro.bzclass.regflag = true;
                    else
                        welvatro.bzclass.regflag = false;
                }
                catch {  MessageBox.Show("检测注册信息时出错！"); }
                finally
                {
                    // Closed in finally so the file is released even when reading or the
                    // comparison throws.
                    sr.Close();
                }
            }
        
            //注册状态显示
            if (welvatro.bzclass.regflag)
                stat_regstat.Text = "版本已注册!";
            else
            {
                stat_regstat.Text = "未注册版本!";
                // Shows mymadic, the value from which the expected registration string is derived.
                stat_regstr.Text += "注册时机器码为:[" + mymadic;
                 stat_regstr.Text += "]如果你需要注册详细信息请参阅帮助";
            }
                
       }

        private void button1_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);


        }

        private void button1_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void lishead_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lishead.SelectedIndex >= 0)
            {
              // Quotes are doubled to keep the filter literal valid, so O'Neil becomes 'O''Neil'.
              string  tmpstr="level=1 and id_name='"+lishead.Items[lishead.SelectedIndex].ToString().Replace("'", "''")+"'";
               DataRow[] currow=dorvirex_ini.Findrow("config_tab", tmpstr);

                // Uses the first matching row's id_no, so when two categories share a name, only
                // the first one's entries are shown.
                int tmpid = int.Parse(currow[0]["id_no"].ToString());

                loadto_pan(tmpid);
            }


        }

        private void pan_DragEnter(object sender, DragEventArgs e)
        {
            // Move must be set here or pan_DragDrop is never raised.
            e.Effect = DragDropEffects.Move;
        }

        private void pan_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            // New entries go under the category selected in lishead; non-file drags, or a drop with
            // no category selected, add nothing.
            if (files == null || lishead.SelectedItem == null) return;
            string  tmpstr = "level=1 and id_name='"+lishead.SelectedItem.ToString().Replace("'", "''")+"'";
            DataRow[] currow=dorvirex_ini.Findrow("config_tab", tmpstr); 

                // Each dropped path becomes one entry under the category. Its ftype is "0" when it
                // is an existing file and "1" otherwise, as for a folder. Its label is the name
                // without extension, so C:\docs\plan.doc shows as plan.
                for (int i = 0; i <= files.Length - 1; i++)
                {
                    if (File.Exists(files[i]))
                    {
                        dorvirex_ini.conftab_addrow(2, int.Parse(currow[0]["id_no"].ToString()), Path.GetFileNameWithoutExtension(files[i]), files[i], "0");
                        // The panel is rebuilt and the DataSet saved after every path, not once
                        // per drop.
                        loadto_pan(int.Parse(currow[0]["id_no"].ToString()));
                    }
                    else
                    {
                        dorvirex_ini.conftab_addrow(2, int.Parse(currow[0]["id_no"].ToString()), Path.GetFileNameWithoutExtension(files[i]), files[i], "1");
                        loadto_pan(int.Parse  (currow[0]["id_no"].ToString()));
                    }
                    dorvirex_ini.myds.WriteXml( Application.StartupPath + "\\config.xml",XmlWriteMode.WriteSchema);//我们指定存储的文件路径 
                }
        }

        private void pan_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pan_Paint_1(object sender, PaintEventArgs e)
        {
        }

     
        /// <summary>
        /// Only paths that are not existing files, such as folders, become top-level categories
        /// with uplevel_id 0; dropped files are skipped.
        /// </summary>
        private void lishead_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files == null) return;
            for (int i = 0; i <= files.Length - 1; i++)
            {
                if (File.Exists(files[i]))
                {
                }
                else
                {
                    dorvirex_ini.conftab_addrow(1, 0, Path.GetFileNameWithoutExtension(files[i]), files[i], "1");
                    lishead.Items.Add(Path.GetFileNameWithoutExtension(files[i]));
                    // Selecting the new item fires SelectedIndexChanged, which loads that
                    // category's entries into the panel.
                    lishead.SelectedIndex = lishead.Items.Count-1;
                    dorvirex_ini.myds.WriteXml( Application.StartupPath + "\\config.xml", XmlWriteMode.WriteSchema);//我们指定存储的文件路径 
                }
            }
        }

        private void lishead_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Adds a table named Customers with one row to the shared DataSet. It then writes the
        /// whole DataSet, config_tab included, to dorvirex.xml in the current working directory
        /// rather than the startup folder.
        /// </summary>
        private void but_mag_Click(object sender, EventArgs e)
        {
            DataTable tabel = new DataTable("Customers");

            DataColumn column1 = new DataColumn("dorvirex", Type.GetType("System.Int32"));
            DataColumn column2 = new DataColumn("tt", Type.GetType("System.String"));

            //将字段添加到表结构中
            tabel.Columns.Add(column1);
            tabel.Columns.Add(column2);
            
            //将表添加到DataSet中去
            dorvirex_ini.myds.Tables.Add(tabel);
            
            //在表中新建行
            DataRow row = tabel.Rows.Add(new object[] { });
            row["dorvirex"] = 20;
            row["tt"] = "adfjadkjllf";
            
            

            dorvirex_ini.myds.WriteXml("dorvirex.xml", XmlWriteMode.WriteSchema);//我们指定存储的文件路径  

        }

        private void 删除该选项ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no category selected there is nothing to delete.
            if (lishead.SelectedItem == null) return;
            // Deletes the selected category: first its level-2 rows, found through uplevel_id,
            // then the category row itself.
            DataRow[] currow = dorvirex_ini.Findrow("config_tab", "level=1 and id_name='" + lishead.SelectedItem.ToString().Replace("'", "''")+"'");
           DataRow[] subrow= dorvirex_ini.Findrow("config_tab","level=2 and uplevel_id="+currow[0]["id_no"]);
           foreach (DataRow r in subrow)
           {
               dorvirex_ini.myds.Tables["config_tab"].Rows.Remove(r);
           }
            //删除一级目录
                    dorvirex_ini.myds.Tables["config_tab"].Rows.Remove(currow[0]);
                    dorvirex_ini.myds.AcceptChanges();

            // The list item is removed after its rows. Selecting the last remaining category
            // refills the cleared panel; with none left, the panel stays empty.
            lishead.Items.Remove(lishead.SelectedItem);
            pan.Controls.Clear();
            if (lishead.Items.Count > 0)
                lishead.SelectedIndex = lishead.Items.Count-1;
            dorvirex_ini.myds.WriteXml(Application.StartupPath + "\\config.xml", XmlWriteMode.WriteSchema);//我们指定存储的文件路径 

        }

        private void menu_con_Opening(object sender, CancelEventArgs e)
        {

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The button the menu was opened from is the menu's SourceControl.
            foreach (System.Windows.Forms.Control tmpcrl in pan.Controls)
            {
                // Only the clicked button's rows are removed, matched by an auto_id equal to its
                // TabIndex.
                if (tmpcrl == menu_mx.SourceControl)
                {
                    DataRow[] currow = dorvirex_ini.Findrow("config_tab", "auto_id=" + tmpcrl.TabIndex);
                    foreach (DataRow tmpr in currow)
                    {
                        dorvirex_ini.myds.Tables["config_tab"].Rows.Remove(tmpr);
                        dorvirex_ini.myds.AcceptChanges();
                    }
                    pan.Controls.Remove(tmpcrl);
                    dorvirex_ini.myds.WriteXml(Application.StartupPath + "\\config.xml", XmlWriteMode.WriteSchema);
                }
            }

        }

        private void menu_mx_Opening(object sender, CancelEventArgs e)
        {

        }

        private void radcheck_changed(object sender, EventArgs e)
        {
            // The mode is chosen by control Name: rad_no gives 0, rad_bynow 1 and rad_bycrdate 2.
            // Renaming a radio button in the designer breaks this mapping.
            if (((System.Windows.Forms.RadioButton)sender).Name == "rad_no")
                mydata.fileflg = 0;
            if (((System.Windows.Forms.RadioButton)sender).Name == "rad_bynow")
                mydata.fileflg = 1;
            if (((System.Windows.Forms.RadioButton)sender).Name == "rad_bycrdate")
                mydata.fileflg = 2;
        }

        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Opens readme.pdf from the startup folder with the shell's Open verb, so whatever program
        /// is registered for PDF files shows it. A missing file or missing viewer ends in the error
        /// message.
        /// </summary>
        private void toostrip_about_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = Application.StartupPath + "\\readme.pdf";
            p.StartInfo.Verb = "Open";
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            try
            {
                p.Start();
            }
            catch
            {
                MessageBox.Show("打开帮助文件失败！");    
            }
            
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
    }
}
