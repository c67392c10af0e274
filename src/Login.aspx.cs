/*
 * Exposes static page methods that client script calls by POST, each returning a JSON string,
 * mostly by running a query or function from Queries through BLS.DB with the terminal and operator
 * codes as SQL parameters. LoginValidate first reads the version through ArcaVersion and encodes
 * the password only above a threshold, so the login procedure gets the form that matches that
 * version. DO edits its rows in memory before serializing them. xMOProgramma builds its table from
 * the private pg enum with no database access, mapping each program key to the page numbers it
 * uses. No state is kept between calls.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Script.Services;
using Newtonsoft.Json;

namespace MooviWeb
{
    public partial class Login : System.Web.UI.Page
    {
        /// <summary>
        /// Page numbers sent to the client through xMOProgramma. Each member has a distinct value
        /// from 1 to 35, and changing a value changes the numbers in every program row that lists
        /// it.
        /// </summary>
        private enum pg
        {
            pgHome = 1,
            pgRL = 2,
            pgTR = 3,
            pgDocAperti = 4,
            pgTRRig_P = 5,
            pgTRRig_A = 6,
            pgDOPrelievi = 7,
            pgRLRig = 8,
            pgSscc = 9,
            pgRLPiede = 10,
            pgStampaDocumento = 11,
            pgAvviaConsumo = 12,
            pgSottoMenu = 13,
            pgxListaCarico = 14,
            pgLog = 15,
            pgDocRistampa = 16,
            pgPrelievi = 17,
            pgTRPiede = 18,
            pgIN = 19,
            pgINRig = 20,
            pgINPiede = 21,
            pgINAperti = 22,
            pgSP = 23,
            pgRLPK = 24,
            pgAA = 25,
            pgMGDisp = 26,
            pgSM = 27,
            pgSMRig = 28,
            pgSMRig_T = 29,
            pgSMPiede = 30,
            pgSMLoad = 31,
            pgPRTRAttivita = 32,
            pgPRTRMateriale = 33,
            pgPRMPMateriale = 34,
            pgRLPrelievo = 35
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [WebMethod, ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string GetDitta()
        {
            // Serializes the BLS.DB.Ditta value with Utility.GetJson instead of running a query.
            return Utility.GetJson(BLS.DB.Ditta);
        }

        [WebMethod, ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string ArcaVersion()
        {
            // LoginValidate parses this scalar as a number, so the function must return numeric
            // text.
            return (BLS.DB.ExecuteScalar<string>(Queries.xmofn_ArcaVersion));
        }

        [WebMethod, ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string LoginValidate(string Terminale, string Cd_Operatore, string Password)
        {
            // Invariant culture makes the dot the decimal separator whatever the server locale.
            // For example, "1218.9" gives 1218.9 > 1218.8 and the password is encoded, while
            // "1218.8" leaves it plain. A non-numeric result throws here.
            if (Convert.ToDouble(ArcaVersion().Trim(), System.Globalization.CultureInfo.InvariantCulture) > 1218.8)
            {
                // An empty password is passed on unencoded.
                if (Password != "")
                {
                    Password = Utility.passwordEncode(Password);
                }
            }
            return BLS.DB.GetDataTableJson(Queries.xmosp_Login, Utility.ToSqlParameter(Terminale, "@Terminale"), Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"), Utility.ToSqlParameter(Password, "@Password"));
        }

        [WebMethod, ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string xMOImpostazioniWeb_Load()
        {
            // The query returns at most one row.
            return BLS.DB.GetDataTableJson("Select top 1 * from xMOImpostazioniWeb");
        }

        [WebMethod, ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string DO(string Terminale, string Cd_Operatore, bool PackingList)
        {
            // Starts as an empty table, so if the query throws, the method still returns the JSON
            // of an empty table after logging.
            DataTable dt = new DataTable();
            try
            {
                dt = BLS.DB.GetDataTable(Queries.xmofn_DO, Utility.ToSqlParameter(Terminale, "@Terminale"), Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"));
                foreach (DataRow dr in dt.Rows)
                {
                    // The & on two bools is a logical AND: a row keeps PkLstEnabled only when both
                    // its own value and the caller's PackingList are true, so true & false gives
                    // false.
                    dr.SetField<bool>("PkLstEnabled", dr.Field<bool>("PkLstEnabled") & PackingList);
                }
                // Commits the edits so the rows are marked unchanged before they are serialized.
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so execution falls through to the return
                // below.
                Utility.ErrOut(ex, "DO");
            }
            // The xMOExtFld column goes through Utility.XmlColumnToJson before the whole table is
            // serialized.
            return Utility.GetDataTableJson(Utility.XmlColumnToJson(dt, "xMOExtFld"));
        }

        [WebMethod, ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string xMOLinea(string Terminale, string Cd_Operatore)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOLinea, Utility.ToSqlParameter(Terminale, "@Terminale"), Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"));
        }

        [WebMethod, ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string xMOListener(string Terminale, string Cd_Operatore)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOListener, Utility.ToSqlParameter(Terminale, "@Terminale"), Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"));
        }

        [WebMethod, ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string xMOProgramma()
        {
            // The columns have no explicit type, so they hold strings.
            DataTable dt = new DataTable("xMOProgramma");
            dt.Columns.Add(new DataColumn("key"));
            dt.Columns.Add(new DataColumn("pages"));
            // Pages are listed in call order, not numeric order, and joined by a comma and a
            // space, so DO gives "2, 7, 8, 24, 35, 10, 11".
            dt.Rows.Add(new Object[] { "DO", String.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}", (int)pg.pgRL, (int)pg.pgDOPrelievi, (int)pg.pgRLRig, (int)pg.pgRLPK, (int)pg.pgRLPrelievo, (int)pg.pgRLPiede, (int)pg.pgStampaDocumento) });
            dt.Rows.Add(new Object[] { "DA", String.Format("{0}", (int)pg.pgDocAperti) });
            dt.Rows.Add(new Object[] { "RS", String.Format("{0}, {1}", (int)pg.pgDocRistampa, (int)pg.pgStampaDocumento) });
            dt.Rows.Add(new Object[] { "PR", String.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}", (int)pg.pgPrelievi, (int)pg.pgRL, (int)pg.pgRLRig, (int)pg.pgRLPK, (int)pg.pgRLPrelievo, (int)pg.pgRLPiede, (int)pg.pgStampaDocumento) });
            dt.Rows.Add(new Object[] { "AC", String.Format("{0}", (int)pg.pgAvviaConsumo) });
            // The same rule gives TI the string "3, 5, 6, 18", because pgTRPiede is 18.
            dt.Rows.Add(new Object[] { "TI", String.Format("{0}, {1}, {2}, {3}", (int)pg.pgTR, (int)pg.pgTRRig_P, (int)pg.pgTRRig_A, (int)pg.pgTRPiede) });
            dt.Rows.Add(new Object[] { "INM", String.Format("{0}, {1}, {2}, {3}", (int)pg.pgINAperti, (int)pg.pgIN, (int)pg.pgINRig, (int)pg.pgINPiede) });
            // INP reuses the pgIN and pgINRig numbers that INM also lists.
            dt.Rows.Add(new Object[] { "INP", String.Format("{0}, {1}", (int)pg.pgIN, (int)pg.pgINRig) });
            dt.Rows.Add(new Object[] { "SP", String.Format("{0}, {1}, {2}, {3}, {4}, {5}", (int)pg.pgSP, (int)pg.pgRLRig, (int)pg.pgRLPK, (int)pg.pgRLPrelievo, (int)pg.pgRLPiede, (int)pg.pgStampaDocumento) });
            dt.Rows.Add(new Object[] { "SPA", String.Format("{0}, {1}, {2}, {3}, {4}", (int)pg.pgRLRig, (int)pg.pgRLPK, (int)pg.pgRLPrelievo, (int)pg.pgRLPiede, (int)pg.pgStampaDocumento) });
            dt.Rows.Add(new Object[] { "LC", String.Format("{0}, {1}, {2}, {3}, {4}", (int)pg.pgxListaCarico, (int)pg.pgRLRig, (int)pg.pgRLPK, (int)pg.pgRLPiede, (int)pg.pgStampaDocumento) });
            dt.Rows.Add(new Object[] { "AA", String.Format("{0}", (int)pg.pgAA) });
            dt.Rows.Add(new Object[] { "IM", String.Format("{0}", (int)pg.pgMGDisp) });
            dt.Rows.Add(new Object[] { "SM", String.Format("{0}, {1}, {2}, {3}, {4}", (int)pg.pgSM, (int)pg.pgSMLoad, (int)pg.pgSMRig, (int)pg.pgSMRig_T, (int)pg.pgSMPiede) });
            dt.Rows.Add(new Object[] { "PRTR", String.Format("{0}, {1}", (int)pg.pgPRTRAttivita, (int)pg.pgPRTRMateriale) });
            dt.Rows.Add(new Object[] { "PRMP", String.Format("{0}", (int)pg.pgPRMPMateriale) });
            dt.Rows.Add(new Object[] { "LOG", String.Format("{0}", (int)pg.pgLog) });
            // Returns the sixteen program rows as JSON in the order they were added.
            return Utility.GetDataTableJson(dt);
        }

        [WebMethod, ScriptMethod(ResponseFormat = ResponseFormat.Json, UseHttpGet = false)]
        public static string xMOMenu(string Terminale, string Cd_Operatore)
        {
            // Returns the listed columns of every xMOMenu row as JSON.
            return BLS.DB.GetDataTableJson("Select Descrizione, xCd_xMOProgramma, Cd_DO, Icona, Colore From xMOMenu", Utility.ToSqlParameter(Terminale, "@Terminale"), Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"));
        }
    }
}
