/*
 * Wraps one ODBC connection held in con and runs text SQL over it, returning a table, a data set,
 * a row count, a byte array or a success flag. mysqlConnect must run first because it alone
 * creates con. The query methods other than gettb call RConnect to reopen con when it is not open.
 * Most methods catch failures and report them through the return value as null, false or -1, so
 * callers have to check results rather than expect exceptions.
 */
using System.Data;
using System.Data.Odbc;
namespace WFApp_SqlCon
{
    class SqlCon
    {
        /// <summary>
        /// Shared by every method and null until mysqlConnect runs; before that, members that read
        /// it outside a try block, such as CloseConnect, ExcSql and ExcChangeSql, throw a
        /// NullReferenceException.
        /// </summary>
        private OdbcConnection con;

        /// <summary>
        /// 连接数据库
        /// </summary>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public bool mysqlConnect(string conStr)
        {
            try
            {
                // Builds a new connection from conStr and opens it. The loop repeats Open until
                // the state reads Open, and any exception from the constructor or from Open ends
                // the method with false.
                con = new OdbcConnection(conStr);
                if (con.State == ConnectionState.Open) con.Close();
                while (con.State != ConnectionState.Open)             
                    con.Open();   
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Requires con to have been created by mysqlConnect.
        /// </summary>
        public void CloseConnect()
        {
            con.Close();
        }

        /// <summary>
        /// 数据连接超时自动重连
        /// </summary>
        /// <returns></returns>
        public bool RConnect()
        {
            try
            {
                // An open connection is closed first because Open on an already open
                // OdbcConnection throws InvalidOperationException. Callers ignore the returned
                // flag, so a failed reopen shows up as a failure of the command that follows.
                if (con.State == ConnectionState.Open) 
                    con.Close();
                con.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        public DataTable gettb( string sql, int start, int count,string tablename)
        {
            try
            {
                DataSet ds = new DataSet();
                // gettb neither checks nor reopens the connection. The same command object first
                // sends SET NAMES GBK, with any failure ignored, and is then pointed at the query
                // text, so both statements run on con in that order.
                OdbcCommand cmd = new OdbcCommand("SET NAMES GBK", this.con);
                try { cmd.ExecuteNonQuery(); } catch { }
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                OdbcDataAdapter da = new OdbcDataAdapter();
                da.SelectCommand = cmd;


                // Fill skips start rows of the result and adds at most count rows to the table
                // named tablename; with start 20 and count 10 the table holds rows 21 to 30, or
                // fewer if the result ends sooner.
                da.Fill(ds, start, count, tablename);
                return ds.Tables[tablename];
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 执行语句返回下面的行数
        /// </summary>
        /// <param name="commText"></param>
        /// <returns></returns>
        public int ReturnResRows(string commText)
        {
            try
            {
                if (con.State != ConnectionState.Open)
                {
                    RConnect();
                }
                OdbcCommand cmd = new OdbcCommand(commText, this.con);

                cmd.CommandType = CommandType.Text;

                OdbcDataAdapter dap = new OdbcDataAdapter();
                DataSet ds = new DataSet();

                dap.SelectCommand = cmd;

                ds.Tables.Clear();

                // Counts rows by loading the whole result into memory under the table name cs, so
                // the cost grows with the result size. Any failure returns -1, which callers must
                // tell apart from a result of 0 rows.
                dap.Fill(ds, "cs");  //数据填充到Dataset
                if (ds == null) return 0;
                int res = ds.Tables[0].Rows.Count; //取值.Conunts是总记录数
                cmd.Dispose();
                return res;
            }
            catch
            {
                return -1;
            }

        }

        /// <summary>
        /// 使用sql语句读取数据
        /// </summary>
        /// <param name="commText"></param>
        /// <returns></returns>
        public DataSet selectData(string commText)
        {
            try
            {
                // On success the caller gets the result in a table named cs; on any failure,
                // including one while reopening, it gets null.
                if (con.State != ConnectionState.Open)
                {
                    RConnect();
                }
                OdbcCommand cmd = new OdbcCommand(commText, this.con);

                cmd.CommandType = CommandType.Text;

                OdbcDataAdapter dap = new OdbcDataAdapter();
                DataSet ds = new DataSet();

                dap.SelectCommand = cmd;

                ds.Tables.Clear();

                dap.Fill(ds, "cs");  //数据填充到Dataset

                cmd.Dispose();

                return ds;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 二进制获取数据
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public byte[] getbinary(string query)
        {
            try
            {
                // When the query yields no rows, the caller receives this zeroed 255-byte array
                // rather than null.
                byte[] ima = new byte[255];
                System.Array.Clear(ima, 0, 255);
                if (con.State != ConnectionState.Open)
                {
                    RConnect();
                }
                OdbcCommand mycom = new OdbcCommand();
                mycom.CommandType = CommandType.Text;
                mycom.CommandText = query;
                mycom.Connection = con;
                OdbcDataReader read = mycom.ExecuteReader();
                try
                {
                    while (read.Read())
                    {
                        // Each row overwrites ima, so with several rows the first column of the
                        // last row is returned. A value that is not a byte array, such as DBNull,
                        // makes the cast throw and the method return null.
                        ima = (byte[])read.GetValue(0);
                    }
                }
                finally
                {
                    read.Close();
                    mycom.Dispose();
                }
                return ima;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 二进制储存数据
        /// </summary>
        /// <param name="query"></param>
        /// <param name="res"></param>
        /// <param name="par"></param>
        /// <param name="titstr"></param>
        /// <param name="tit"></param>
        /// <returns></returns>
        public bool savebinary(string query, byte[] res, string par, string titstr, string tit)
        {
            try
            {
                if (con.State != ConnectionState.Open)
                {
                    RConnect();
                }
                OdbcCommand mycom = new OdbcCommand();
                mycom.CommandType = CommandType.Text;
                mycom.CommandText = query;
                mycom.Connection = con;
                // ODBC binds parameters by position to the ? markers in query, not by the names
                // tit and par, so the text value fills the first marker and the bytes fill the
                // second; changing the Add order swaps them.
                OdbcParameter na = mycom.Parameters.Add(tit, OdbcType.Text, titstr.Length);
                na.Direction = ParameterDirection.Input;
                na.Value = titstr;
                OdbcParameter ex = mycom.Parameters.Add(par, OdbcType.Binary, res.Length);
                ex.Direction = ParameterDirection.Input;
                ex.Value = res;
                // An execution error is swallowed and leaves res1 at 0, so a failed statement and
                // one that changed no rows both return false.
                int res1 = 0;
                try
                {
                    res1 = mycom.ExecuteNonQuery();
                }
                catch
                {

                }
                finally
                {
                    mycom.Dispose();
                }
                if (res1 > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 修改数据库的写操纵
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public bool ExcSql(string query)//修改数据库的写操纵
        {
            // The reopen and the command construction sit outside the try block, so a null con
            // throws to the caller; only errors from executing the statement become false.
            if (con.State != ConnectionState.Open)
            {
                RConnect();
            }
            OdbcCommand cmd = new OdbcCommand( query, con);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch
            {
                cmd.Dispose();
                return false;
            }
            cmd.Dispose();
            return true;

        }
        /// <summary>
        /// Returns the affected row count, which is 0 when the statement matched nothing, and -1
        /// when execution throws. As in ExcSql, failures before execution are not caught.
        /// </summary>
        public int ExcChangeSql(string query)//修改数据库的写操纵，返回影响数据的条数
        {
            if (con.State != ConnectionState.Open)
            {
                RConnect();
            }
            OdbcCommand cmd = new OdbcCommand(query, con);
            int res = 0;
            try
            {
                res = cmd.ExecuteNonQuery();
            }
            catch
            {
                cmd.Dispose();
                return -1;
            }
            cmd.Dispose();
            return res;
        }
    }
}
