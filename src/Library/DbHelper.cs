using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using MySqlConnector;

namespace Library
{
    /// <summary>
    /// 数据访问: runs SQL on the database named by the ConnectionString in web.config. Every public
    /// property of the values object becomes the parameter @PropertyName.
    /// </summary>
    public static class DbHelper
    {
        private static MySqlCommand Command(MySqlConnection conn, string sql, object values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            if (values != null)
            {
                foreach (PropertyInfo p in values.GetType().GetProperties())
                {
                    cmd.Parameters.AddWithValue("@" + p.Name, p.GetValue(values, null) ?? DBNull.Value);
                }
            }
            return cmd;
        }

        private static MySqlConnection Connection()
        {
            return new MySqlConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString);
        }

        public static DataSet Query(string sql, object values = null)
        {
            using (MySqlConnection conn = Connection())
            {
                DataSet ds = new DataSet();
                new MySqlDataAdapter(Command(conn, sql, values)).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// The rows of table that match strWhere, appended as given; an empty strWhere gives all rows.
        /// </summary>
        public static DataSet GetList(string table, string strWhere)
        {
            return Query("select * from " + table + (strWhere.Trim().Length > 0 ? " where " + strWhere : ""));
        }

        public static int Execute(string sql, object values)
        {
            using (MySqlConnection conn = Connection())
            {
                conn.Open();
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, object values = null)
        {
            using (MySqlConnection conn = Connection())
            {
                conn.Open();
                return Command(conn, sql, values).ExecuteScalar();
            }
        }

        /// <summary>
        /// A model whose properties take the values of the columns of the same names.
        /// </summary>
        public static T ToModel<T>(DataRow dr) where T : new()
        {
            T model = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (dr[p.Name] != DBNull.Value)
                {
                    p.SetValue(model, dr[p.Name], null);
                }
            }
            return model;
        }
    }
}
