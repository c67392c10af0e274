/*
 * Shared helpers for configuration, error propagation, DataTable-to-JSON conversion, SQL
 * parameters, password hashing and XML parsing. ErrOut always throws, so each helper that catches
 * and calls it ends by throwing a wrapped exception. XmlToDataTable instead swallows errors and
 * returns null. XmlColumnToJson chains XmlToDataTable and GetDataTableJson to replace XML cells
 * with JSON text.
 */
using System;
using System.IO;
using System.Web.Configuration;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml;

namespace MooviWeb
{
    public static class   Utility
    {
        public  static string GetWebConfigProperty(string name)
        {
            try
            {
                // A missing key yields string.Empty, and SqlConnector relies on this to skip setup
                // when "cs" is absent.
                return WebConfigurationManager.AppSettings[name] ?? string.Empty;
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "GetWebConfigProperty", new string[] { "Property to get: " + name });
                return string.Empty;
            }
        }
        //metodo per incapsulare l'inner exception in modo da non perdere il context dell'eccezione
        public static void ErrOut(Exception ex, string fnName, params string[] par)
        {
            // Throws unconditionally, with the same message and ex as InnerException, so a
            // caller's catch block that reaches this line ends by throwing.
            throw new Exception(ex.Message, ex);
        }

        public static DataTable GetDataTableFromReader(SqlDataReader dr)
        {
            DataTable dt = null;
            try
            {
                // A null reader yields a null table instead of an empty one.
                if (dr != null)
                {
                    dt = new DataTable();
                    dt.Load(dr);
                }
                return dt;
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "GetDataTableFromReader");
                return null;
            }
        }

        public static string GetDataTableJson(DataTable dt)
        {
            List<Dictionary<string, object>> tableRows = null;
            Dictionary<string, object> row = null;
            // A null or row-less table returns the JSON serialization of an empty string, not an
            // empty array.
            string retVal = GetJson(string.Empty);
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    tableRows = new List<Dictionary<string, object>>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        row = new Dictionary<string, object>();
                        foreach (DataColumn col in dt.Columns)
                        {
                            // Column names are trimmed before use as keys, so columns "Id" and "Id
                            // " collide. Dictionary.Add then throws, and ErrOut rethrows.
                            row.Add(col.ColumnName.Trim(), dr[col]);
                        }
                        tableRows.Add(row);
                    }
                    retVal = GetJson(tableRows);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "GetDataTableJson");
            }
            return retVal;
        }
        private static string GetDataTableJson(SqlDataReader dr)
        {
            return GetDataTableJson(GetDataTableFromReader(dr));
        }

        public static string GetJson(object obj)
        {
            try
            {
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                return (serializer.Serialize(obj));
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "GetJson");
                return null;
            }
        }
        public static SqlParameter ToSqlParameter(this object value, string name)
        {
            return new SqlParameter
            {
                ParameterName = name,
                Value = value ?? DBNull.Value
            };
        }
        public static SqlParameter ToSqlParameter(this object value, string name, SqlDbType tipo)
        {
            return new SqlParameter
            {
                ParameterName = name,
                Value = value ?? DBNull.Value,
                SqlDbType = tipo
            };
        }

        public static string passwordEncode(string password)
        {
            System.Security.Cryptography.SHA256CryptoServiceProvider SHA256 = new System.Security.Cryptography.SHA256CryptoServiceProvider();
            // SHA-256 over the UTF-8 bytes of the password. The 32-byte hash is written as
            // uppercase hex, 64 characters.
            byte[] result = SHA256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (byte b in result)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
        public static DataTable XmlToDataTable(string XmlString, int TableIndex = 0)
        {
            try
            {
                DataSet dataSet = new DataSet();
                // XmlResolver is null, so external resources referenced by the XML are not
                // resolved.
                dataSet.ReadXml(new XmlTextReader(new StringReader(XmlString)) { XmlResolver = null });
                return dataSet.Tables[TableIndex];
            }
            catch (Exception) { return null; }
        }
        public static DataTable XmlColumnToJson(this DataTable Table, string ColumnName)
        {
            if (!Table.Columns.Contains(ColumnName))
            {
                // A missing column leaves the table unchanged.
                return Table;
            }
            // Cleared so the loop below can overwrite cell values.
            Table.Columns[ColumnName].ReadOnly = false;

            foreach (DataRow dr in Table.Rows)
            {
                var xml = dr[ColumnName].ToString();
                // DBNull cells convert to an empty string and are skipped. Unparsable XML gives a
                // null table, so the cell receives the empty-string JSON.
                if (xml != null && xml.Trim() != string.Empty)
                {
                    dr[ColumnName] = Utility.GetDataTableJson(Utility.XmlToDataTable(xml));
                }
            }
            return Table;
        }


    }

}
