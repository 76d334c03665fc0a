using System;
using System.Data.OleDb;
using System.Collections;
using System.Data;

namespace DataBase
{
    public class DB
    {
        private OleDbConnection connect;
        private int status;

        private int Status
        {
            get { return status; }
            set { status = value; }
        }

        // Establishes connection
        public int DBConnect(string ConnectionLine)
        {
            // Each call closes the previous connection before replacing it.
            if (connect != null)
                connect.Close();
            connect = new OleDbConnection(ConnectionLine);
            try
            {
                connect.Open();
                status = 0;
            }
            catch
            {
                // Open failed, so Close only resets the connection object; status 1 reports the
                // failure to the caller.
                connect.Close();
                status = 1;
            }
            return status;
        }

        //Creates command template for connection
        private OleDbCommand DBCommand(OleDbConnection connection)
        {
            return connection.CreateCommand();
        }

        // Sends an SQL command to the database if a response is not expected
        public int DBExecuteNonQuery(string Sql)
        {
            try
            {
                OleDbCommand cmd = DBCommand(connect);
                cmd.CommandText = Sql;
                cmd.ExecuteNonQuery();
                status = 0;
            }
            catch
            {
                // Any exception is swallowed; callers see only 0 for success or 1 for failure.
                status = 1;
            }
            return status;
        }

        // Executes the SQL command and returns the first value 
        // of the query results in string format
        public string DBExecuteScalar(string Sql)
        {
            OleDbCommand cmd = DBCommand(connect);
            cmd.CommandText = Sql;
            // A null or DBNull first value, or an empty result, comes back as an empty string.
            return Convert.ToString(cmd.ExecuteScalar());
        }

        // Sends SQL command to the database if a response tableis expected
        public DataSet DBDataSet(string Sql)
        {
            OleDbDataAdapter Adpt = new OleDbDataAdapter(Sql, connect);
            DataSet DbDataSet = new DataSet();
            // Fill opens and closes the connection itself if it is not already open.
            Adpt.Fill(DbDataSet);
            return DbDataSet;
        }

        // Fills an arralist with data in the specified table
        public ArrayList ShowDataRow(DataTable tbl)
        {
            ArrayList Lst = new ArrayList();
            string STemp = "";
            foreach (DataRow Row in tbl.Rows)
            {
                for (int i = 0; i < Row.ItemArray.Length; i++)
                    STemp += Row[i].ToString() + "|";
                Lst.Add(STemp);
                // Cleared after each row so lines never carry fields from the previous row.
                STemp = "";
            }
            return Lst;
        }
    }
}
