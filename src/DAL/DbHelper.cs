// 数据访问层。原系统的数据库是 Access，这里由一个 SQLite 文件代替（Mono.Data.Sqlite）：
// 文件名取自宿主程序配置 appSettings 的 DbFile，结构见 Schema.sql；
// Access 的 Cdate 由同名的 SQLite 函数代替，所以窗体拼出的条件原样可用。
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using Mono.Data.Sqlite;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// 数据库访问
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// Runs once before the first Query, so Cdate is registered with SQLite before any
        /// condition calls it.
        /// </summary>
        static DbHelper()
        {
            SqliteFunction.RegisterFunction(typeof(Cdate));
        }

        /// <summary>
        /// 执行查询，返回结果表
        /// </summary>
        public static DataTable Query(string sql, params SqliteParameter[] parameters)
        {
            // Each query uses a new connection to the file named by appSettings DbFile, and
            // disposes it on return, so no connection is shared between calls.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + ConfigurationManager.AppSettings["DbFile"]))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
            {
                // Parameters are bound by name, such as @NodeType; with none, the SQL runs as
                // given.
                command.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                // Fill opens the closed connection itself and loads all rows; a query with no rows
                // still gives a table with its columns.
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// Cdate('日期')：按当前区域设置把窗体格式化的日期文字读回日期
        /// </summary>
        [SqliteFunction(Name = "Cdate", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Cdate : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // Convert.ToString turns a null argument into an empty string. Empty or unreadable
                // text makes DateTime.Parse throw FormatException, which fails the whole query.
                return DateTime.Parse(Convert.ToString(args[0]), CultureInfo.CurrentCulture);
            }
        }
    }
}
