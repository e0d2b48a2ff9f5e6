/*
 * Supports form tests by rebuilding a SQLite database from two SQL scripts and by driving a form's
 * private controls and handlers through reflection. A test usually calls ResetDb, sets conditions
 * with Tick and Dates, then calls Find to run the find handler and read one grid column; Message
 * reads the status label. Fields and handlers are looked up by exact private instance name.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.GBMMS.Model;
using Mono.Data.Sqlite;

namespace CalmeVik.GBMMS.Windows.Find.Tests
{
    /// <summary>
    /// 测试数据库，以及窗体的私有控件和事件处理
    /// </summary>
    public static class TestHelper
    {
        public static readonly MdcRoomPermission AllRights = new MdcRoomPermission { ViewInPrice = true, ViewOutPrice = true };

        /// <summary>
        /// 由 Schema.sql 和 TestData.sql 重建测试数据库
        /// </summary>
        public static void ResetDb()
        {
            // The old file is removed so the scripts run against an empty database; the schema
            // script comes before the data so its tables exist before the inserts.
            File.Delete(ConfigurationManager.AppSettings["DbFile"]);
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"))
                + File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData.sql")));
        }

        public static void Execute(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + ConfigurationManager.AppSettings["DbFile"]))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public static T Get<T>(this Form form, string field)
        {
            // Only non-public instance fields are found; a wrong name gives a null FieldInfo and
            // the call throws.
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Handle(this Form form, string handler)
        {
            // The handler gets a null sender and empty arguments, so it must not rely on either.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// 勾选条件，再给它的输入框填文字或给编码框放编码
        /// </summary>
        public static void Tick(this Form form, string checkBox, string input = null, string text = null, string code = null)
        {
            form.Get<CheckBox>(checkBox).Checked = true;
            if (text != null)
            {
                form.Get<Control>(input).Text = text;
            }
            if (code != null)
            {
                // The code goes into the same input control's Tag, not its Text.
                form.Get<Control>(input).Tag = code;
            }
        }

        public static void Dates(this Form form, DateTime start, DateTime end)
        {
            form.Get<DateTimePicker>("dtpStart").Value = start;
            form.Get<DateTimePicker>("dtpEnd").Value = end;
        }

        /// <summary>
        /// 按查找按钮，返回表格某列的值
        /// </summary>
        public static string[] Find(this Form form, string grid, string column)
        {
            form.Handle("btnFind_Click");
            // Convert.ToString turns a null cell into an empty string.
            return form.Get<DataGridView>(grid).Rows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells[column].Value)).ToArray();
        }

        public static string Message(this Form form)
        {
            return form.Get<Label>("lblMessage").Text;
        }
    }
}
