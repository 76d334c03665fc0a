/*
 * Reads the connection line from Options.ini, connects, and stops with a message if the status is
 * not 0. It then ensures a Goods table exists, adds two rows, prints the row count and each row,
 * and writes that count back to Options.ini before reading it again.
 */
using System;
using System.Data;
using DataBase;
using WorkWithOptions;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            // The database and the rewritten Options.ini stay in the output folder.
            Environment.CurrentDirectory = AppContext.BaseDirectory;
            DB db = new DB();
            int status = db.DBConnect(OptionsINI.GetOptions("ConnectionLine"));
            Console.WriteLine("Connect: " + status);
            if (status != 0)
            {
                Console.WriteLine("No connection to the database.");
                return;
            }
            // The table is only created when absent, but both inserts run on every start, so the
            // count grows by two each run: 2, then 4.
            db.DBExecuteNonQuery("CREATE TABLE IF NOT EXISTS Goods (Id INTEGER PRIMARY KEY, Name TEXT)");
            db.DBExecuteNonQuery("INSERT INTO Goods (Name) VALUES ('Tea')");
            db.DBExecuteNonQuery("INSERT INTO Goods (Name) VALUES ('Coffee')");
            string rowCount = db.DBExecuteScalar("SELECT COUNT(*) FROM Goods");
            Console.WriteLine("Rows: " + rowCount);
            DataSet goods = db.DBDataSet("SELECT Id, Name FROM Goods");
            foreach (string line in db.ShowDataRow(goods.Tables[0]))
                Console.WriteLine(line);
            // The count is stored as the text that DBExecuteScalar returned.
            OptionsINI.SetOptions("RowCount", rowCount);
            Console.WriteLine("RowCount in Options.ini: " + OptionsINI.GetOptions("RowCount"));
        }
    }
}
