/*
 * Serves a script-callable page method that reads barcode definition rows for a code and returns
 * them as JSON keyed by upper-cased barcode code. The query result goes to BCFromDt, which walks
 * the rows in order, builds one Barcode per run of rows sharing a Cd_xMOBC, and adds each row's
 * field structure to the current Barcode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MooviWeb
{
    public partial class testbc : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reached by a JSON POST from client script, since UseHttpGet is false.
        /// </summary>
        [WebMethod]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOBarcode(string Codice)
        {
            string Result = null;
            Result = BCFromDt(
                BLS.DB.GetDataTable(Queries.xmofn_xMOBarcode,
                Utility.ToSqlParameter(Codice, "@Cd_xMOBC")));
            return Result;
        }


        /// <summary>
        /// Grouping only notices a change from the previous row, so rows should arrive sorted by
        /// Cd_xMOBC: with codes A,A,B,A the last A run builds a Barcode that ContainsKey then
        /// rejects.
        /// </summary>
        private static string BCFromDt(DataTable dt)
        {
            Dictionary<string, Barcode> _DO_Barcodes = null;
            string Result = null;
            try
            {
                if (dt != null)
                {
                    if (_DO_Barcodes == null)
                    {
                        _DO_Barcodes = new Dictionary<string, Barcode>();
                    }

                    string _CodiceGruppoDef = "";
                    Barcode LastBc = null;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow rw = dt.Rows[i];
                        // Codes compare trimmed and upper-cased, so "ab " and "AB" fall in one
                        // group; a blank code equals the initial "" and starts no group.
                        if (_CodiceGruppoDef != rw.Field<string>("Cd_xMOBC").Trim().ToUpper())
                        {
                            if (LastBc != null && !_DO_Barcodes.ContainsKey(_CodiceGruppoDef))
                            {
                                _DO_Barcodes.Add(_CodiceGruppoDef, LastBc);
                                LastBc = null;
                            }

                            _CodiceGruppoDef = rw.Field<string>("Cd_xMOBC").Trim().ToUpper();

                            LastBc = new Barcode(_CodiceGruppoDef, rw.Field<string>("Descrizione"),
                                         rw.Field<int>("Tipo"), rw.Field<string>("Cd_Tipo"), rw.Field<bool>("Detail"), 0);
                        }

                        // LastBc is null only while leading rows have blank codes, and the
                        // null-conditional skips those rows.
                        LastBc?.Add(rw.Field<string>("Codice").TrimEnd(), new BarcodeStruttura(rw.Field<int>("Ordine"),
                            rw.Field<string>("CampoDb"), rw.Field<string>("AI"), rw.Field<int>("LunghezzaMin"), rw.Field<int>("LunghezzaMax")));
                    }

                    // Stores the final group, which the loop never reaches a code change for.
                    if (LastBc != null && !_DO_Barcodes.ContainsKey(_CodiceGruppoDef))
                    {
                        _DO_Barcodes.Add(_CodiceGruppoDef, LastBc);
                        LastBc = null;
                    }

                    Result = Utility.GetJson(_DO_Barcodes);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrOut(ex, "Logistica.aspx.cs.GetDO_Barcodes");
                Result = null;
            }
            // A null table or any exception gives an empty string rather than null.
            return Result ?? string.Empty;
        }
    }
}
