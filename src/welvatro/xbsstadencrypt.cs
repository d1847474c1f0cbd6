/*
 * Reads machine identifiers through WMI and turns a string into a 24-character code. GetHostMac
 * builds a 24-character seed: it takes up to the first 24 characters of the CPU id from getCpu and
 * fills any remaining positions from a fixed string. getDesStr then maps each of the first 24
 * input characters through the code table that setIntCode fills, so it can take that seed
 * directly. The three public arrays hold the state shared between these steps, and index 0 of each
 * is never used.
 */
using System;
using System.Management;

namespace welvatro
{
    //这是一个加密算法的实现
    public class xbsstadencrypt
    {
        public int[] intCode = new int[127]; //存储码表的数组
        public int[] intNumber = new int[25]; //存储位数的数组
        public char[] Charcode = new char[25]; //储存字符的数组

        //直接返回种子字符串
        public string GetHostMac()
        {
            char[] Powers = new char[24];
            String Limen = "ABCD1239287837382938127271282817232483";
            string Ghost = "";

            // Fill all 24 positions from the fixed string first, so a CPU id shorter than 24
            // characters leaves those default characters in the tail.
            for (int ih = 0; ih < Powers.Length; ih++)
            {
                Powers[ih] = Convert.ToChar(Limen.Substring(ih, 1));
            }
            Limen = getCpu();
            for (int ih = 0; ih < Limen.Length && ih < 24; ih++)
            {
                Powers[ih] = Convert.ToChar(Limen.Substring(ih, 1));
            }

            for (int ih = 0; ih < Powers.Length; ih++)
            {
                Ghost += Powers[ih];
            }
            return Ghost;
        }

        //获得机器的硬盘卷标
        public string GetDiskVolumeSerialNumber()
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            // Asks WMI for drive C: and returns its volume serial number as text.
            ManagementObject disk =
              new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
            disk.Get();
            return disk.GetPropertyValue("VolumeSerialNumber").ToString();
        }

        //获取CPU序列号
        public string getCpu()
        {
            string id = null;

            ManagementClass mcProc = new ManagementClass("win32_Processor");
            ManagementObjectCollection result = mcProc.GetInstances();
            // Takes the Processorid of the first processor instance only; if there are no
            // instances the result stays null.
            foreach (ManagementObject obj in result)
            {
                id = obj.Properties["Processorid"].Value.ToString();
                break;
            }
            return id;
        }

        //设置码表
        public void setIntCode()
        {
            Random Rdm = new Random();
            // Entry 0 is never set and stays 0. For example, j=4 gives 9%4 + 4/3 = 1 + 1 = 2, and
            // j=65 gives 9 + 21 = 30.
            for (int j = 1; j < intCode.Length; j++)
            {
                intCode[j] = 9 % j + j / 3;
            }

        }
        //数据加密算法
        public string getDesStr(string ostr)
        {
            int i, j;
            string rValue;
            if (ostr.Length > 0)
            {
                setIntCode();
                // Copies input characters 0 to 23 into slots 1 to 24, so the input needs at least
                // 24 characters. Each character code must also be below 127 to index intCode.
                for (i = 1; i < Charcode.Length; i++)
                {
                    Charcode[i] = Convert.ToChar(ostr.Substring(i - 1, 1)); ; //先将字符串转换为char类型
                }
                for (i = 1; i < intNumber.Length; i++)
                {
                    intNumber[i] = intCode[Convert.ToInt32(Charcode[i])] + Convert.ToInt32(Charcode[i]); //得到结果
                }
                rValue = null;
                for (i = 1; i < intNumber.Length; i++)
                {
                    // Sums that land on a digit or a letter are kept as they are. Sums above 122
                    // drop by 10, and all others drop by 9. For example, 'A' gives 65+30=95, which
                    // becomes 86 'V', while '1' gives 49+25=74, which stays 'J'.
                    if (intNumber[i] >= 48 && intNumber[i] <= 57)
                    {
                        rValue += Convert.ToChar(intNumber[i]).ToString();
                    }
                    else if (intNumber[i] >= 65 && intNumber[i] <= 90)
                    {
                        rValue += Convert.ToChar(intNumber[i]).ToString();
                    }
                    else if (intNumber[i] >= 97 && intNumber[i] <= 122)
                    {
                        rValue += Convert.ToChar(intNumber[i]).ToString();
                    }
                    else if (intNumber[i] > 122)
                    {
                        rValue += Convert.ToChar(intNumber[i] - 10).ToString();
                    }
                    else
                    {
                        rValue += Convert.ToChar(intNumber[i] - 9).ToString();
                    }
                }
                return rValue;
            }
            else
            {
                return "";
            }
        }
    }
}
