/*
 * Creates the launcher buttons and performs the file actions behind them. Each crbut sits on a
 * five-column grid and is tied by its TabIndex to an auto_id row of dorvirex_ini's config_tab,
 * whose content column holds a target folder. A click opens that folder in Explorer. Dropped files
 * are moved there, and dropped folders are copied there and then deleted. Destination names come
 * from gmbynow according to the shared mydata.fileflg, and while the program is unregistered each
 * dropped item increases welvatro.bzclass.runcnt.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;//管理类的命名空间，里面主要包含，ManagementObjectSearcher类
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32; 
using System.Data;

namespace filemag
{
    /// <summary>
    /// 应用的公共变量和方法
    /// </summary>

    internal static class mydata
    {
        /// <summary>
        /// Naming mode read by gmbynow: 0 keeps the source file name, 1 appends today's date, and
        /// any other value appends the file's last-write date, each as _yyyyMMdd before the
        /// extension.
        /// </summary>
        public static int fileflg = 0;

    }//结束

    internal class crbut:Button
    {
        string[] fileini = new string[100];
       

        /// <summary>
        /// n places the button in the grid, myindex becomes TabIndex and so the auto_id of its row,
        /// bt_name sets Name and Text, and ftype picks the colour.
        /// </summary>
        public crbut(int n,int myindex,string  bt_name, string ftype)
        {

            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Location = new System.Drawing.Point(22, 20);
            this.Size = new System.Drawing.Size(70, 50);
            this.TabIndex = 0;
            this.Text = "but" + n.ToString();
            this.UseVisualStyleBackColor = true;

            // Buttons go five to a row, 90 px apart across and 60 px apart down: for n = 7, Left =
            // 22 + 2*90 = 202 and Top = 20 + 1*60 = 80.
            this.Left += (n % 5) * 90;
            this.Top += (n / 5) * 60;

            

      

               this.AllowDrop = true;
               this.Name = bt_name;
               this.Text = bt_name;

    
              // ftype "0" gets the pink-red colour and every other value gets the orange one.
              if (ftype == "0")
              {
                  this.BackColor = Color.FromArgb(255, 100, 128);
              }
              else
              {
                  this.BackColor = Color.FromArgb(255, 192, 128);
              }

              // TabIndex also serves as the lookup key, because both the click handler and the
              // drop handler select the row whose auto_id equals it.
              this.TabIndex = myindex;

           
               this.DragDrop += new System.Windows.Forms.DragEventHandler(but_DragDrop);
               this.DragEnter += new System.Windows.Forms.DragEventHandler(but_DragEnter);
               this.MouseMove += new System.Windows.Forms.MouseEventHandler(but_MouseMove);
               this.Click += new System.EventHandler(but_Click);


        }//构造结束

        

        private void but_Click(object sender, EventArgs e)
        {

            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = @"explorer.exe";
            info.Arguments = @"c:\\";

            // The content column of the matching row replaces the default argument, so Explorer
            // opens the configured path.
            DataRow[] dr = dorvirex_ini.Findrow("config_tab", "auto_id=" + ((Button)sender).TabIndex);
            info.Arguments =dr[0]["content"].ToString();
         

            try
            {
                System.Diagnostics.Process.Start(info);
            }
            catch
            {
                MessageBox.Show("系统找不到指定的程序文件。");
            }

        }

        /// <summary>
        /// Selecting on hover moves focus to whichever button is under the mouse.
        /// </summary>
        private void but_MouseMove(object sender, MouseEventArgs e)
        {
           ((Button)sender).Select();
        }

        private void but_DragEnter(object sender, DragEventArgs e)
        {
            // Accepting every drag as a move is what lets DragDrop fire on this button.
            e.Effect = DragDropEffects.Move;
        }

        private void but_DragDrop(object sender, DragEventArgs e)
        {
            // FileDrop data is an array of full paths; non-file drags yield null here and move nothing.
            String[] fn = (String[])e.Data.GetData(DataFormats.FileDrop);
            if (fn == null) return;


            // The destination folder comes from this button's row, which is looked up once for all
            // dropped items.
            DataRow[] dr = dorvirex_ini.Findrow("config_tab","auto_id=" +((Button)sender).TabIndex );

            for (int i = 0; i <= fn.Length - 1; i++)
            {
                string pathMine = dr[0]["content"].ToString();

                // While unregistered, the shared counter rises by one for each dropped item on any
                // button, and every third item shows the registration prompt.
                if (welvatro.bzclass.regflag == false)
                {
                    welvatro.bzclass.runcnt++;
                    if (welvatro.bzclass.runcnt % 3 == 0)
                        MessageBox.Show("未注册版本！如果你喜欢本软件功能请注册");

                }

                // Paths that are existing files are moved. Anything else, such as a dropped
                // folder, goes through copy-then-delete into the destination.
                if (testfile(fn[i]) == true)
                {
                    mycp(false, fn[i], pathMine);

                }
                else
                { 
                     CopyAndDelDirectory(fn[i],pathMine);
                }  

                                
            }

           
        }

        /// <summary>
        /// cpflg picks copy (true) or move (false), and the target name comes from gmbynow. After
        /// an exception the messages appear only if the target file is absent, so a failure that
        /// still left the file in place shows nothing.
        /// </summary>
        public void mycp(bool cpflg, string sourefile, string tagfile)
        {
            // The trailing backslash makes gmbynow's GetDirectoryName return tagfile itself:
            // D:\docs\ gives D:\docs.
            string aa = gmbynow(tagfile + @"\", sourefile);
            try
            {
                if (cpflg == true)
                {
                    File.Copy(sourefile, aa);
                }
                else
                {
                    File.Move(sourefile, aa);
                }
            }
            catch (Exception)
            {
                if (!System.IO.File.Exists(aa))
                {
                    MessageBox.Show("文件操作失败，请检查设置是否正确");
                    MessageBox.Show(sourefile + "--" + aa);
                }
            }  
        }

        /// <summary>
        /// Joins nfpath's directory with a name derived from fname. With fileflg 1, nfpath D:\docs\
        /// and fname C:\a\report.txt give D:\docs\report_yyyyMMdd.txt using today's date. A name
        /// without an extension gets only the suffix.
        /// </summary>
        public string gmbynow(string nfpath,   string fname)
        {

            string onlyfilename = Path.GetFileNameWithoutExtension(Path.GetFileName(fname));

            string datestr;
            FileInfo fi = new FileInfo(fname);
            // Mode 1 stamps the name with the current day. Other modes take the date part of the
            // file's last write time.
            if (mydata.fileflg == 1)
            {
                datestr = DateTime.Today.ToString("yyyyMMdd");
            }
            else
            {
                datestr = fi.LastWriteTime.Date.ToString("yyyyMMdd");
            }

            if (mydata.fileflg == 0)
            {
                return Path.GetDirectoryName(nfpath) + @"\" + Path.GetFileName(fname);
            }
            else if (Path.GetExtension(fname).Length > 0)
            {
                return Path.GetDirectoryName(nfpath) + @"\" + onlyfilename + "_" + datestr + Path.GetExtension(fname);
            }
            else
            {
                return Path.GetDirectoryName(nfpath) + @"\" + onlyfilename + "_" + datestr;
            }
        }  //产生文件名




        #region 处理文件夹

        /// <summary>
        /// 将OldDirectory目录下所有的文件及子文件夹copy到NewDirectory中
        /// </summary>
        /// <param name="OldDirectory">旧目录</param>
        /// <param name="NewDirectory">新目录</param>
        private static void CopyDirectory(DirectoryInfo OldDirectory, DirectoryInfo NewDirectory)
        {
            // The copy lands in a folder named after the source inside NewDirectory, so copying
            // C:\a\photos into D:\b produces D:\b\photos.
            string Path = NewDirectory.FullName + @"\" + OldDirectory.Name;

            //如果新的目录不存在则创建
            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);

            FileInfo[] files = OldDirectory.GetFiles();
          

            //拷贝目录下的所有文件到新的目录下
            foreach (FileInfo file in files)
            {
                
                file.CopyTo(Path + @"\" + file.Name, true);
            }           

            DirectoryInfo[] dires = OldDirectory.GetDirectories();

            //如果存在子目录则采用递归将该目录下所有的文件及子文件夹copy到新的目录下
            foreach (DirectoryInfo child in dires)
            {
                // Each recursive call uses the folder just created as the new parent, so the tree
                // shape is kept.
                DirectoryInfo target = new DirectoryInfo(Path);
                CopyDirectory(child, target);
            }
        }//备份
         /// <summary>
        /// 转移文件目录
        /// </summary>
        /// <param name="OldDirectory">OldDirectory目录</param>
        /// <param name="NewDirectory">NewDirectory目录</param>
        private static void MovDirectory(DirectoryInfo OldDirectory, DirectoryInfo NewDirectory)
        {
            // Same layout as CopyDirectory, except that files are moved and the emptied source
            // folders stay where they are.
            string Path = NewDirectory.FullName + @"\" + OldDirectory.Name;

            //如果新的目录不存在则创建
            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);

            FileInfo[] files = OldDirectory.GetFiles();


            //转移目录下的所有文件到新的目录下
            foreach (FileInfo file in files)
            {

                // MoveTo is called without overwrite, so a file of the same name already in the
                // target makes it throw.
                file.MoveTo(Path + @"\" + file.Name);
            }

            DirectoryInfo[] dires = OldDirectory.GetDirectories();

            //如果存在子目录则采用递归将该目录下所有的文件及子文件夹转移到新的目录下
            foreach (DirectoryInfo child in dires)
            {
                DirectoryInfo target = new DirectoryInfo(Path);
                MovDirectory(child, target);
            }
        }//转移 

        /// <summary>
        /// 根据路径将OldDirectoryStr目录下所有的文件及子文件夹copy到NewDirectoryStr目录下
        /// </summary>
        /// <param name="OldDirectoryStr">源目录地址</param>
        /// <param name="NewDirectoryStr">目的目录地址</param>
        public static void CopyDirectory(string OldDirectoryStr, string NewDirectoryStr)
        {
            DirectoryInfo OldDirectory = new DirectoryInfo(OldDirectoryStr);
            DirectoryInfo NewDirectory = new DirectoryInfo(NewDirectoryStr);
            CopyDirectory(OldDirectory, NewDirectory);
        }//备份
        /// <summary>
        /// 根据路径将OldDirectoryStr目录下所有的文件及子文件夹转移到NewDirectoryStr目录下
        /// </summary>
        /// <param name="OldDirectoryStr">源目录地址</param>
        /// <param name="NewDirectoryStr">目的目录地址</param>
        public static void MovDirectory(string OldDirectoryStr, string NewDirectoryStr)
        {
            DirectoryInfo OldDirectory = new DirectoryInfo(OldDirectoryStr);
            DirectoryInfo NewDirectory = new DirectoryInfo(NewDirectoryStr);
            MovDirectory(OldDirectory, NewDirectory);
        }//转移

 
        /// <summary>
        /// 根据路径将OldDirectoryStr目录下所有的文件及子文件夹Del
        /// </summary>
        /// <param name="OldDirectoryStr">源目录地址</param>
        public static void DelDirectory(string OldDirectoryStr)
        {
            DirectoryInfo OldDirectory = new DirectoryInfo(OldDirectoryStr);
            OldDirectory.Delete(true);
        }//删除

        public static void CopyAndDelDirectory(string OldDirectory, string NewDirectory)
        {
           

            // Deleting only after the copy returns means an exception during the copy leaves the
            // source untouched.
            CopyDirectory(OldDirectory, NewDirectory);

            DelDirectory(OldDirectory);

        }


        #endregion  //处理文件夹



        public static bool testfile(string filename)
        {


            // Returns true only for an existing file. A directory path returns false, which is how
            // the drop handler tells folders apart from files.
            if (File.Exists(filename))
            {

                return true;

            }
            else

                return false;

            
          

        }//测试文件

    }//class cr btn

    

}//NS
