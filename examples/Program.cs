// 示例主程序：代替打开这些查询窗体的主程序（不在本项目中）。
using System;
using System.Windows.Forms;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.Windows.Find;

namespace Example
{
    /// <summary>
    /// Throws IndexOutOfRangeException when fewer than four arguments are given, since args is
    /// indexed without checks.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 参数：窗体（instorage 入库历史，sell 零售，storage 当前库存） 页（mdc 西药，chs 中药）
        /// 可看进价（true/false） 可看售价（true/false）
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Only the exact text mdc selects the western page; any other second argument, chs
            // included, selects the Chinese page.
            bool isMdc = args[1] == "mdc";
            // bool.Parse accepts true or false in any letter case and throws FormatException on
            // any other text.
            MdcRoomPermission permission = new MdcRoomPermission
            {
                ViewInPrice = bool.Parse(args[2]),
                ViewOutPrice = bool.Parse(args[3])
            };
            Form form;
            if (args[0] == "instorage")
            {
                FindInStorageFrm inStorage = new FindInStorageFrm(isMdc, permission);
                inStorage.Completed += PrintProgress;
                form = inStorage;
            }
            else if (args[0] == "sell")
            {
                FindSellFrm sell = new FindSellFrm(isMdc, permission);
                sell.Completed += PrintProgress;
                form = sell;
            }
            else
            {
                // Any first argument other than instorage or sell opens the current-storage form.
                FindStorageMange storage = new FindStorageMange(isMdc, permission);
                storage.Completed += PrintProgress;
                form = storage;
            }
            Application.Run(form);
        }

        /// <summary>
        /// Handler for each form's Completed event; writes each reported export percentage to the
        /// console.
        /// </summary>
        static void PrintProgress(int present)
        {
            Console.WriteLine("导出 {0}%", present);
        }
    }
}
