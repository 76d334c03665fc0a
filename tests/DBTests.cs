/*
 * Checks DB against SQLite files in a temp folder that Dispose deletes afterwards. Each test
 * connects first, then expects 0 for success and 1 for failure from the calls that give a status.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using DataBase;
using Xunit;

namespace Tests
{
    public class DBTests : IDisposable
    {
        private string folder = Directory.CreateTempSubdirectory().FullName;
        private DB db = new DB();

        /// <summary>
        /// Keeps the OLE DB form with a Provider key and points Data Source at a file inside the
        /// temp folder.
        /// </summary>
        private string Line(string file)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(folder, file);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DBConnectGivesZeroOrOneWhenTheConnectionCannotBeOpened()
        {
            Assert.Equal(0, db.DBConnect(Line("shop.db")));
            // The subfolder "absent" is never created, so this connection is expected to fail with
            // 1.
            Assert.Equal(1, db.DBConnect(Line("absent/shop.db")));
        }

        [Fact]
        public void DBExecuteNonQueryRunsTheStatementOrGivesOne()
        {
            db.DBConnect(Line("shop.db"));
            Assert.Equal(0, db.DBExecuteNonQuery("CREATE TABLE Goods (Id INTEGER, Name TEXT)"));
            Assert.Equal(0, db.DBExecuteNonQuery("INSERT INTO Goods VALUES (1, 'Tea')"));
            Assert.Equal("Tea", db.DBExecuteScalar("SELECT Name FROM Goods"));
            // No table Absent exists, so the failed statement is expected to give 1 rather than
            // throw.
            Assert.Equal(1, db.DBExecuteNonQuery("INSERT INTO Absent VALUES (1)"));
        }

        [Fact]
        public void DBExecuteScalarGivesTheFirstValueAsTextAndEmptyForNull()
        {
            db.DBConnect(Line("shop.db"));
            // Only the first value counts, so the expected text is "42", not "7".
            Assert.Equal("42", db.DBExecuteScalar("SELECT 42, 7"));
            // A SQL NULL is expected to come back as an empty string.
            Assert.Equal("", db.DBExecuteScalar("SELECT NULL"));
        }

        [Fact]
        public void ShowDataRowListsEachRowOfDBDataSet()
        {
            db.DBConnect(Line("shop.db"));
            db.DBExecuteNonQuery("CREATE TABLE Goods (Id INTEGER, Name TEXT)");
            db.DBExecuteNonQuery("INSERT INTO Goods VALUES (1, 'Tea'), (2, 'Coffee')");
            DataSet goods = db.DBDataSet("SELECT Id, Name FROM Goods ORDER BY Id");
            // The adapter fills one table named "Table".
            ArrayList rows = db.ShowDataRow(goods.Tables["Table"]);
            // Each value is followed by "|", so row 1, Tea becomes "1|Tea|".
            Assert.Equal(new ArrayList { "1|Tea|", "2|Coffee|" }, rows);
        }
    }
}
