/*
 * A flat button placed on a four-column grid by its index. Clicking it shows its text in a message
 * box, and dropping files on it shows the first dropped path.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Management;

namespace filemag
{
    class crbutaa : Button
    {
      

     public  crbutaa(int n)
        {
           FlatStyle = FlatStyle.Flat; 
            Location = new System.Drawing.Point(102, 49);
            Size = new System.Drawing.Size(72, 61);
                                    TabIndex = 0;
            Text = "but" + n.ToString() ;
            UseVisualStyleBackColor = true;
            // The grid cell comes from n, four buttons per row with 80 pixels between them: n=5
            // gives column 1 and row 1, so the button sits at (182, 129).
            Left += (n % 4) * 80;
            Top += (n / 4) * 80;
            Click += new EventHandler(but_Click);
            AllowDrop = true;
            DragDrop+=new DragEventHandler(but_DragDrop);
           
            DragEnter+=new DragEventHandler(but_DragEnter);
          
        }
        void but_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Text);
        }
        void but_DragEnter(object sender, DragEventArgs e)
        {
            // An effect other than None is needed here, or the drop event is not raised.
            e.Effect = DragDropEffects.Move;
        }
        void but_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is shown. The rest, and non-file drags, are ignored.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files == null) return;
            
            MessageBox.Show("abc" + files[0]);
        }

    }
}
