/*
 * Holds static registration state: a registered flag and a count of unregistered uses.
 */
using System.Windows.Forms;
using System.Management;

namespace welvatro   //简帮手
{
     

    public class bzclass      //注册信息判断
    {
        public static bool regflag = false;
        public static int  runcnt = 0;

        public bzclass()
        {
        }


    }

    
   
}
