/*
 * Keeps the program's configuration in one DataSet table, config_tab, through static members.
 * myinit has to run first: it loads config.xml from the startup folder or builds the empty schema,
 * and then creates views over the table filtered by level. Findrow queries the table with a filter
 * expression, conftab_addrow appends rows with the next ids, and delrow_conf removes one row.
 */
using System.Collections.Generic;

using System.Windows.Forms;
using System.Data;


namespace filemag
{
    /// <summary>
    /// 配置数据
    /// </summary>

    static class dorvirex_ini
    {
        //全局变量

         static public DataSet myds = new DataSet();

        //全局可视参数
        static public DataView dv1 = new DataView();
        static public DataView dv2 = new DataView();
        /// <summary>
        /// myinit points dv1_1 and dv2_1 at the same DefaultView object, so a filter or sort set
        /// through one applies to the other.
        /// </summary>
        static public DataView dv1_1 = new DataView();
        static public DataView dv2_1= new DataView();
        //统一参数
        static public int  savetype = 0;
        static public bool copytype = false;
        static public  bool cryear = false;

        static public void myinit()
        {
             if (System.IO.File.Exists(Application.StartupPath + @"\config.xml"))
                 myds.ReadXml(Application.StartupPath + @"\config.xml");
             else
             {
                 // First run without config.xml: the same empty table, written on the first change.
                 DataTable dt = myds.Tables.Add("config_tab");
                 dt.Columns.Add("auto_id", typeof(int));
                 dt.Columns.Add("id_no", typeof(int));
                 dt.Columns.Add("level", typeof(int));
                 dt.Columns.Add("id_name");
                 dt.Columns.Add("content");
                 dt.Columns.Add("uplevel_id", typeof(int));
                 dt.Columns.Add("ftype");
             }

             // Every call resets these shared options to their defaults.
             savetype = 0;
             copytype = false;
             cryear = false;

             // dv1 and dv2 are views of their own, so each keeps its own RowFilter; dv1_1 and dv2_1
             // are the table's unfiltered DefaultView.
             dv1 = new DataView(myds.Tables["config_tab"]);
             dv1.RowFilter = "level = 1";
             dv2 = new DataView(myds.Tables["config_tab"]);
             dv2.RowFilter = "level = 2";

             dv1_1 = myds.Tables["config_tab"].DefaultView;
             dv2_1 = myds.Tables["config_tab"].DefaultView;

             



          
        }


        static public DataRow[] Findrow(string tablename,string tj)
        {
            // tj is a DataTable filter expression such as "auto_id=3". The result is an empty
            // array when no row matches.
            return myds.Tables[tablename].Select(tj);

        }

        static public void conftab_addrow(int level,int  uplevel,string id_name, string content, string ftype)
        {

            // The empty row is added first, so a row count of 1 below means it is the table's only
            // row.
            DataRow dr = myds.Tables["config_tab"].Rows.Add(new object[] { });
              

                DataTable dt = myds.Tables["config_tab"];
                if (myds.Tables["config_tab"].Rows.Count == 1)
                {
                    dr["auto_id"] = 1;
                    dr["id_no"] = 1;
                }
                else
                {
                    // Ids continue from the largest existing value: with auto_ids 1, 2 and 5 the
                    // new row gets 6, so ids below the maximum are not reused.
                    dr["auto_id"] = int.Parse(dt.Compute("max(auto_id)", "true").ToString()) + 1;
                    dr["id_no"] = int.Parse(dt.Compute("max(id_no)", "true").ToString()) + 1;
                }

                dr["level"] = level;

                dr["id_name"] = id_name;

                dr["content"] = content;

                dr["uplevel_id"] = uplevel;

                dr["ftype"] = ftype;


              
        }
        static public void delrow_conf(DataRow dr)
        {
            myds.Tables["config_tab"].Rows.Remove(dr);

            // AcceptChanges here also commits every other pending change in the table, including
            // rows added by conftab_addrow.
            myds.Tables["config_tab"].AcceptChanges();
        }

      

    }//ns ini

}
