/*
 * Provides the application's SQL Server access and a background TCP notifier, both kept as shared
 * static instances in BLS. SqlConnector keeps one SqlConnection in the ASP.NET session under "cn".
 * Each query method gets it through OpenCon, runs one command, and closes it afterwards only if
 * OpenCon found it not already open. moSocket queues Richiesta entries and, on a one-second timer,
 * connects to each entry's ip and port and sends a start command. Failures in SqlConnector go to
 * Utility.ErrOut, which throws them again wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Configuration;

namespace MooviWeb
{
    /// <summary>
    /// These fields are static, so one SqlConnector and one moSocket serve every request in the
    /// application domain, while the connection itself is looked up per call in the current
    /// session.
    /// </summary>
    public static class BLS
    {
        /// <summary>
        /// Initialised on first use of BLS, so the SqlConnector constructor runs against
        /// HttpContext.Current of whichever request touches BLS first.
        /// </summary>
        public static SqlConnector DB = new SqlConnector();
        public static moSocket      SK = new moSocket();
    }
    public class   SqlConnector
    {
        /// <summary>
        /// Taken from the "cs" app setting; it is an empty string when the setting is missing, and
        /// then the constructor does no session setup.
        /// </summary>
        private string _cnString;
        /// <summary>
        /// Filled with the database name taken from the connection string, even though the
        /// connection is not opened here; it stays "" when no connection string is configured.
        /// </summary>
        public string Ditta = "";
        public   SqlConnector()
        {
            _cnString = Utility.GetWebConfigProperty("cs");
            if (_cnString != string.Empty)
            {
                SqlConnection cn = null;
                // The value read here is overwritten below. The try only guards the session read,
                // and seeds an empty "cn" entry if that read fails.
                try
                {
                    cn = (SqlConnection)HttpContext.Current.Session["cn"];
                }
                catch
                {
                    HttpContext.Current.Session.Add("cn", null);
                }
                // Any connection already in the session is replaced by a new, unopened one built
                // from _cnString.
                cn = new SqlConnection(_cnString);
                this.Ditta = cn.Database;
                HttpContext.Current.Session["cn"] = cn;
            }
        }
        //Apre la connessione. Se trova Session aperta la riusa altrimenti usa Connection Pooling
        public SqlConnection OpenCon(ref bool IsOpen)
        {
            // IsOpen comes back true only when the session connection was already open, and
            // callers then skip closing it. Example: ExecuteNonQuery run while outer code holds
            // the connection open gets true and leaves it open.
            try
            {
                SqlConnection cn = null;
                IsOpen = false;

                cn = (SqlConnection)HttpContext.Current.Session["cn"];
                // A missing or Broken connection is disposed and replaced with a freshly opened
                // one. A merely Closed one is reopened in place.
                if ((cn == null) || (cn != null && cn.State == ConnectionState.Broken))
                {
                    if (cn != null) cn.Dispose();
                    cn = null;
                    cn = new SqlConnection(_cnString);
                    cn.Open();
                }
                else
                {
                    if (cn.State == ConnectionState.Open)
                    {
                        IsOpen = true;
                    }
                    else
                    {
                        cn.Open();
                    }
                }
                // Writing back keeps the session pointing at the connection actually in use,
                // including a replacement made above.
                HttpContext.Current.Session["cn"] = cn;

                return cn;
            }
            catch (Exception ex)
            {
                // ErrOut throws, so an open failure reaches the caller as an exception whose
                // InnerException is the original.
                Utility.ErrOut(ex, "OpenCon", new string[] { "Stringa di connessione: " + _cnString });
                return null;
            }

        }
        public bool CloseCon()
        {
            try
            {
                SqlConnection cn = null;
                cn = (SqlConnection)HttpContext.Current.Session["cn"];
                // Only closes. The object stays in the session so the next OpenCon can reopen it.
                if (cn != null && cn.State != ConnectionState.Closed)
                {
                    cn.Close();
                }
                HttpContext.Current.Session["cn"] = cn;

                return true;
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "CloseCon");
                return false;
            }
        }
        private SqlDataReader ExecuteReader(SqlConnection cn, string sSql, params SqlParameter[] par)
        {
            SqlDataReader dr = null;
            try
            {
                using (SqlCommand cmd = new SqlCommand(sSql, cn))
                {
                    if (par.Length > 0) cmd.Parameters.AddRange(par);
                    // The returned reader still depends on cn, so the caller must read it
                    // completely before the connection is closed.
                    dr = cmd.ExecuteReader();
                }
                return dr;
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "ExecuteReader");
                return null;
            }
        }
        public object ExecuteScalar(string sSql, params SqlParameter[] par)
        {
            return ExecuteScalar<object>(sSql, par);
        }
        public T ExecuteScalar<T>(string sSql, params SqlParameter[] par)
        {
            T result = default(T);
            bool bOpen = false;
            SqlConnection cn = null;

            try
            {
                cn = this.OpenCon(ref bOpen);
                using (SqlCommand cmd = new SqlCommand(sSql, cn))
                {
                    if (par.Length > 0) cmd.Parameters.AddRange(par);
                    object resObj = cmd.ExecuteScalar();
                    // A NULL value and an empty result set both map to default(T), for example 0
                    // when T is int.
                    if (resObj == null || resObj.Equals(DBNull.Value))
                    {
                        return default(T);
                    }
                    // This is an unboxing cast, so T must match the column's CLR type exactly. A
                    // bigint result read as ExecuteScalar<int> throws InvalidCastException, which
                    // then goes to ErrOut.
                    result = (T)resObj;
                    return result;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "ExecuteScalar");
                return default(T);
            }
            finally
            {
                // Closes only when this call opened the connection. If it was already open, the
                // outer code that opened it stays responsible for closing it.
                if (!bOpen) this.CloseCon();
            }
        }
        public int ExecuteNonQuery(string sSql, params SqlParameter[] par)
        {
            int recCount = 0;
            bool bOpen = false;

            SqlConnection cn = null;

            try
            {
                cn = this.OpenCon(ref bOpen);
                using (SqlCommand cmd = new SqlCommand(sSql, cn))
                {
                    if (par.Length > 0) cmd.Parameters.AddRange(par);
                    // Rows affected by the statement; -1 for statements for which SQL Server
                    // reports no count.
                    recCount = cmd.ExecuteNonQuery();
                }
                return recCount;
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "ExecuteNonQuery");
                return 0;
            }
            finally
            {
                if (!bOpen) this.CloseCon();
            }
        }
        public string GetDataTableJson(string sSql, params SqlParameter[] par)
        {
            try
            {
                DataTable dt = this.GetDataTable(sSql, par);
                string s = string.Empty;
                // Json.NET writes a DataTable as an array of row objects. This differs from
                // Utility.GetDataTableJson, which builds dictionaries and uses
                // JavaScriptSerializer.
                s = Newtonsoft.Json.JsonConvert.SerializeObject(dt);
                return s;
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "ExecuteDataTable");
                return "";
            }
        }
        public DataTable GetDataTable(string sSql, params SqlParameter[] par)
        {
            bool bOpen = false;
            SqlConnection cn = null;

            try
            {
                cn = this.OpenCon(ref bOpen);
                // The reader is loaded fully into the DataTable inside the try, so all rows are
                // read before finally runs CloseCon.
                return Utility.GetDataTableFromReader(this.ExecuteReader(cn, sSql, par));
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "GetDataTable");
                return null;
            }
            finally
            {
                if (!bOpen) this.CloseCon();
            }

        }
    }

    /// <summary>
    /// Holds pending notifications in a list guarded by lock(richieste), and drains it with a
    /// single timer.
    /// </summary>
    public class moSocket
    {
        System.Timers.Timer t_SendCmd = null;
        /// <summary>
        /// Stays true while a timer pass is scheduled or running. StartTimer checks it, so repeated
        /// AddRequest calls do not restart the one-second wait.
        /// </summary>
        bool doWork = false;
        List<Richiesta> richieste = null;
        /// <summary>
        /// Counts automatic re-arms after a pass leaves entries queued; it is capped at
        /// maxAutoRestart.
        /// </summary>
        int restartCount = 0;
        int maxAutoRestart = 2; //Nr max di riavvio sequenziale da parte del timer
        public moSocket()
        {
            t_SendCmd = new System.Timers.Timer();
            t_SendCmd.Elapsed += T_SendCmd_Elapsed;
            richieste = new List<Richiesta>();
        }

        public void AddRequest(Richiesta request)
        {
            lock (richieste)
            {
                // Only entries with a positive queue id that are not yet processed are queued, but
                // the timer is started in either case.
                if (request.Id_xMOListenerCoda > 0 && !request.Evasa)
                {
                    richieste.Add(request);
                }

                StartTimer();
            }
        }
        private void StartTimer()
        {
            if (!this.doWork)
            {
                this.doWork = true;
                t_SendCmd.Interval = 1000;
                t_SendCmd.Start();
            }
        }
        private void T_SendCmd_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            int count = 0;
            int i = 0;
            // Stopping first prevents a second Elapsed during this pass. Elapsed runs on a
            // thread-pool thread, hence the lock shared with AddRequest.
            t_SendCmd.Stop();
            // The lock is held across every network send, so AddRequest blocks until the whole
            // pass finishes.
            lock (richieste)
            {
                for (; (count < richieste.Count && i < richieste.Count); i++)
                {
                    if (!richieste[i].Evasa)
                    {
                        Exception err = null;
                        var esito = this.Send(string.Empty, richieste[i].ip, richieste[i].port, out err);
                        // Each entry is marked Evasa after one Send attempt, whatever that
                        // attempt's outcome.
                        richieste[i].Evasa = true;
                        count++;
                    }
                }

                // count is the number of entries sent in this pass. Example: three queued entries,
                // none yet Evasa, give count 3, which equals Count, so the list is emptied and
                // doWork reset.
                if (count == richieste.Count)
                {
                    richieste.Clear();
                    this.doWork = false;
                }
                else if (count < richieste.Count)
                {
                    // Otherwise every entry now marked Evasa is removed. The timer is re-armed
                    // only if entries remain and fewer than maxAutoRestart re-arms have been used.
                    var tmp = richieste.Where(s => s.Evasa == true).ToList();
                    foreach (var item in tmp)
                    {
                        richieste.Remove(item);
                    }
                    this.doWork = false;
                    if (richieste.Count > 0)
                    {
                        if (restartCount < maxAutoRestart)
                        {
                            restartCount++;
                            StartTimer();
                        }
                    }
                }
            }
        }
        private  bool Send(string cmd, string ip ,int port, out Exception err)
        {
            err = null;
            // An empty command becomes "{START}", which is sent as ASCII bytes.
            cmd = cmd == string.Empty ? "{START}" : cmd;
            System.Net.Sockets.TcpClient client = null;
            try
            {
                client = new System.Net.Sockets.TcpClient();
                client.Connect(ip, port);
                Byte[] data = System.Text.Encoding.ASCII.GetBytes(cmd);
                System.Net.Sockets.NetworkStream stream = client.GetStream();
                stream.Write(data, 0, data.Length);
                data = new Byte[256];

                // Read the first batch of the TcpServer response bytes.
                string responseData = String.Empty;
                // A single Read of up to 256 bytes waits for the server's first reply or for it to
                // close. true therefore means connect, write and this read did not throw, and the
                // decoded reply is not returned.
                Int32 bytes = stream.Read(data, 0, data.Length);
                responseData = System.Text.Encoding.ASCII.GetString(data, 0, bytes);
                stream.Close();
                client.Close();
                return true;
            }
            catch (Exception exe)
            {
                err = exe;
                return false;
            }
            finally
            {
                // Also closes the client on the exception path.
                client?.Close();
            }
        }

    }
}
