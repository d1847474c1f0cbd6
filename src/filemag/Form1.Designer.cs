namespace filemag
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lis_1 = new System.Windows.Forms.ListBox();
            this.lis_2 = new System.Windows.Forms.ListBox();
            this.lis_tmp = new System.Windows.Forms.ListBox();
            this.but_adddl = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.txt_dl = new System.Windows.Forms.TextBox();
            this.but_save = new System.Windows.Forms.Button();
            this.but_del = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(298, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "系统配置";
            // 
            // lis_1
            // 
            this.lis_1.AllowDrop = true;
            this.lis_1.FormattingEnabled = true;
            this.lis_1.ItemHeight = 12;
            this.lis_1.Location = new System.Drawing.Point(35, 71);
            this.lis_1.Name = "lis_1";
            this.lis_1.Size = new System.Drawing.Size(129, 220);
            this.lis_1.TabIndex = 1;
            this.lis_1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lis_1_MouseClick);
            this.lis_1.SelectedIndexChanged += new System.EventHandler(this.lis_1_SelectedIndexChanged);
            this.lis_1.DragDrop += new System.Windows.Forms.DragEventHandler(this.lis_1_DragDrop);
            this.lis_1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lis_1_MouseMove);
            this.lis_1.DragEnter += new System.Windows.Forms.DragEventHandler(this.lis_1_DragEnter);
            // 
            // lis_2
            // 
            this.lis_2.AllowDrop = true;
            this.lis_2.FormattingEnabled = true;
            this.lis_2.ItemHeight = 12;
            this.lis_2.Location = new System.Drawing.Point(221, 71);
            this.lis_2.Name = "lis_2";
            this.lis_2.Size = new System.Drawing.Size(398, 256);
            this.lis_2.TabIndex = 2;
            this.lis_2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lis_2_MouseClick);
            this.lis_2.SelectedIndexChanged += new System.EventHandler(this.lis_2_SelectedIndexChanged);
            this.lis_2.DragDrop += new System.Windows.Forms.DragEventHandler(this.lis_2_DragDrop);
            this.lis_2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lis_2_MouseMove);
            this.lis_2.DragEnter += new System.Windows.Forms.DragEventHandler(this.lis_2_DragEnter);
            // 
            // lis_tmp
            // 
            this.lis_tmp.FormattingEnabled = true;
            this.lis_tmp.ItemHeight = 12;
            this.lis_tmp.Location = new System.Drawing.Point(51, 22);
            this.lis_tmp.Name = "lis_tmp";
            this.lis_tmp.Size = new System.Drawing.Size(164, 40);
            this.lis_tmp.TabIndex = 3;
            this.lis_tmp.Visible = false;
            // 
            // but_adddl
            // 
            this.but_adddl.Location = new System.Drawing.Point(35, 333);
            this.but_adddl.Name = "but_adddl";
            this.but_adddl.Size = new System.Drawing.Size(129, 22);
            this.but_adddl.TabIndex = 4;
            this.but_adddl.Text = "新增大类";
            this.but_adddl.UseVisualStyleBackColor = true;
            this.but_adddl.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(275, 333);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(129, 22);
            this.button2.TabIndex = 5;
            this.button2.Text = "保存文件";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txt_dl
            // 
            this.txt_dl.Location = new System.Drawing.Point(35, 306);
            this.txt_dl.Name = "txt_dl";
            this.txt_dl.Size = new System.Drawing.Size(129, 21);
            this.txt_dl.TabIndex = 6;
            // 
            // but_save
            // 
            this.but_save.Location = new System.Drawing.Point(431, 333);
            this.but_save.Name = "but_save";
            this.but_save.Size = new System.Drawing.Size(129, 22);
            this.but_save.TabIndex = 7;
            this.but_save.Text = "save to file";
            this.but_save.UseVisualStyleBackColor = true;
            this.but_save.Visible = false;
            this.but_save.Click += new System.EventHandler(this.but_save_Click);
            // 
            // but_del
            // 
            this.but_del.AllowDrop = true;
            this.but_del.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.but_del.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_del.Location = new System.Drawing.Point(170, 123);
            this.but_del.Name = "but_del";
            this.but_del.Size = new System.Drawing.Size(44, 69);
            this.but_del.TabIndex = 8;
            this.but_del.Text = "拖到此处删除";
            this.but_del.UseVisualStyleBackColor = false;
            this.but_del.DragDrop += new System.Windows.Forms.DragEventHandler(this.but_del_DragDrop);
            this.but_del.DragEnter += new System.Windows.Forms.DragEventHandler(this.but_del_DragEnter);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 393);
            this.Controls.Add(this.but_del);
            this.Controls.Add(this.but_save);
            this.Controls.Add(this.txt_dl);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.but_adddl);
            this.Controls.Add(this.lis_tmp);
            this.Controls.Add(this.lis_2);
            this.Controls.Add(this.lis_1);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "系统配置";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lis_1;
        private System.Windows.Forms.ListBox lis_2;
        private System.Windows.Forms.ListBox lis_tmp;
        private System.Windows.Forms.Button but_adddl;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txt_dl;
        private System.Windows.Forms.Button but_save;
        private System.Windows.Forms.Button but_del;
    }
}
