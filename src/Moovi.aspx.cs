/*
 * Exposes warehouse-terminal database operations to browser script as static ASP.NET page methods,
 * each called with a JSON POST. Nearly every method turns its arguments into named SQL parameters
 * with Utility.ToSqlParameter, pairs them with a statement from Queries, and returns what
 * BLS.DB.GetDataTableJson or BLS.DB.ExecuteScalar<string> gives back, with no other processing.
 * The two barcode lookups instead load a DataTable and pass it to BCFromDt, which folds
 * consecutive rows into Barcode objects keyed by their upper-cased code and serializes the
 * resulting dictionary. ListenerCoda_Add can mark a record as closed with inline UPDATE statements
 * before it queues a listener command, and ListenerCoda_WakeUp, the one method that returns
 * nothing, hands a request to BLS.SK. The page keeps no state between calls, so each method stands
 * alone and the client decides the order of calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Xml;
using System.Dynamic;

namespace MooviWeb
{
    /// <summary>
    /// The class derives from Page so that its static [WebMethod] members can be reached as page
    /// methods; being static, none of them uses a page instance, and each request builds its own
    /// SQL parameters from scratch.
    /// </summary>
    public class Moovi : Page
    {
        /// <summary>
        /// Nothing runs here on a normal page request, and the static page methods below do not
        /// depend on anything a page load would set up.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every page method here carries the same ScriptMethod settings, ResponseFormat.Json with
        /// UseHttpGet = false, so script must call it with an HTTP POST whose JSON body names each
        /// argument; arguments bind by name, not by position.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_AR(string Terminale, string Cd_Operatore, int Id_xMORL, string Filtro, bool Fittizio) {
		// Filtro is forwarded as given, null or empty included; how it narrows the article list is
		// decided by Queries.xmofn_AR, not here. Fittizio is a bool and Id_xMORL an int, so the
		// client must send JSON true/false and a number for them, whereas several other methods
		// accept Id_xMORL as a string.
		return BLS.DB.GetDataTableJson(Queries.xmofn_AR,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL"),
				Utility.ToSqlParameter(Filtro, "@Filtro"),
				Utility.ToSqlParameter(Fittizio, "@Fittizio")
            );
        }

		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_AR_Descrizione(string Cd_AR) {
		var Result = BLS.DB.ExecuteScalar<string>(Queries.xmofn_AR_Descrizione,
                //Parameters
                Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
			);

			return Result;
        }


		/// <summary>
		/// Takes no arguments, so Queries.xmovs_ARMisura runs with no parameters and no terminal or
		/// operator is passed; every caller receives whatever that query returns, as table JSON.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmovs_ARMisura() {
			return BLS.DB.GetDataTableJson(Queries.xmovs_ARMisura
            );
        }


		/// <summary>
		/// All five arguments are strings, including TipoARMisura and xMOUmDef, so any numeric or
		/// flag meaning they have is applied inside the query rather than checked here.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_ARARMisura(string Terminale, string Cd_Operatore, string Cd_AR, string TipoARMisura, string xMOUmDef) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_ARARMisura,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(TipoARMisura, "@TipoARMisura"),
				Utility.ToSqlParameter(xMOUmDef, "@xMOUmDef")
            );
        }


		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_ARARMisura2(string Terminale, string Cd_Operatore, string Cd_AR, string Cd_ARMisuraDef) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_ARARMisura2,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Cd_ARMisuraDef, "@Cd_ARMisuraDef")
            );
        }


		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_ARLotto(string Terminale, string Cd_Operatore, string Cd_AR, string Cd_MG, string Cd_MGUbicazione, int Id_xMORL, string Filtro, bool GiacPositiva) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_ARLotto,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Cd_MG, "@Cd_MG"),
				Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL"),
				Utility.ToSqlParameter(Filtro, "@Filtro"),
				Utility.ToSqlParameter(GiacPositiva, "@GiacPositiva")
            );
        }

		/// <summary>
		/// TipoPrelievo is a short, so the value the client sends must fit between -32768 and
		/// 32767; TipoCF, Cd_DO and Filtro are passed through as strings.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_CF(string Terminale, string Cd_Operatore, string TipoCF, string Cd_DO, short TipoPrelievo, string Filtro) {
			return BLS.DB.GetDataTableJson(Queries.xmofn_CF,//Parameters
					Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(TipoCF, "@TipoCF"),
				Utility.ToSqlParameter(Cd_DO, "@Cd_DO"),
				Utility.ToSqlParameter(TipoPrelievo, "@TipoPrelievo"),
				Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }


		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_CFDest(string Terminale, string Cd_Operatore, string TipoCF, string Cd_CF, string Cd_DO, short TipoPrelievo, string Filtro) {
			return BLS.DB.GetDataTableJson(Queries.xmofn_CFDest,//Parameters
					Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(TipoCF, "@TipoCF"),
				Utility.ToSqlParameter(Cd_CF, "@Cd_CF"),
				Utility.ToSqlParameter(Cd_DO, "@Cd_DO"),
				Utility.ToSqlParameter(TipoPrelievo, "@TipoPrelievo"),
				Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }

		/// <summary>
		/// Three string parameters; a null Filtro is handed to ToSqlParameter unchanged, so how
		/// null reaches SQL depends on that helper.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_MG(string Terminale, string Cd_Operatore, string Filtro) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_MG,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }

		/// <summary>
		/// Cd_AR is sent alongside Cd_MG so the query can relate locations to an article; a null or
		/// empty Cd_AR is passed on as it is and left to the query to interpret.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_MGUbicazione(string Terminale, string Cd_Operatore, string Cd_MG, string Cd_AR, string Filtro) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_MGUbicazione,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_MG, "@Cd_MG"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }

		/// <summary>
		/// Same Terminale, Cd_Operatore and Filtro triple as xmofn_MG and xmofn_DOAperti, aimed at
		/// Queries.xmofn_DOCaricatore; the leading-comma layout of the argument list has no effect
		/// on the call.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_DOCaricatore(string Terminale, string Cd_Operatore, string Filtro)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_DOCaricatore
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }

		/// <summary>
		/// All eight arguments are strings, including the year code Cd_MGEsercizio and the lot and
		/// sub-order codes. xmofn_xMOGiacenza_IN further down takes the identical list and differs
		/// only in the query it runs.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOGiacenza(string Terminale, string Cd_Operatore, string Cd_MGEsercizio, string Cd_MG, string Cd_AR, string Cd_MGUbicazione, string Cd_ARLotto, string Cd_DOSottoCommessa)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOGiacenza
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_MGEsercizio, "@Cd_MGEsercizio")
				, Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
				, Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione")
				, Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto")
				, Utility.ToSqlParameter(Cd_DOSottoCommessa, "@Cd_DOSottoCommessa")
            );
        }

		/// <summary>
		/// Sends the scanned Sscc with the int Id_xMORL and the barcode definition code Cd_xMOBC.
		/// EseguiControlli is a bool and id_lettura an int; because arguments bind by name, the
		/// client JSON must use the key id_lettura in that lower-case form.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_Sscc_Validate(string Terminale, string Cd_Operatore, int Id_xMORL, string Cd_xMOBC, string Sscc, bool EseguiControlli, int id_lettura) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_Sscc_Validate,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL"),
				Utility.ToSqlParameter(Cd_xMOBC, "@Cd_xMOBC"),
				Utility.ToSqlParameter(Sscc, "@Sscc"),
				Utility.ToSqlParameter(EseguiControlli, "@EseguiControlli"),
				Utility.ToSqlParameter(id_lettura, "@id_lettura")
            );
        }


        /// <summary>
        /// Both identifiers are ints, so the client must send numbers; the result is the JSON of
        /// whatever rows Queries.xmosp_IDDR_Validate returns for Id_xMORL and Id_DORig.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_IDDR_Validate(string Terminale, string Cd_Operatore, int Id_xMORL, int Id_DORig) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_IDDR_Validate,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL"),
				Utility.ToSqlParameter(Id_DORig, "@Id_DORig")
            );
        }


		/// <summary>
		/// Unlike the table-returning methods, this one loads a DataTable and reshapes it with
		/// BCFromDt, so the JSON is a dictionary of barcode definitions rather than a row array,
		/// and an empty string comes back when BCFromDt receives null or fails.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_DOBarcode(string Terminale, string Cd_Operatore, string Cd_DO) {
			string Result = null;
			// GetDataTable runs first and its table goes straight into BCFromDt; an exception
			// thrown by GetDataTable itself happens outside BCFromDt's try block and is not turned
			// into an empty string.
			Result = BCFromDt(BLS.DB.GetDataTable(Queries.xmofn_DOBarcode,
				//Parameters
				Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_DO, "@Cd_DO")
			));

            return Result;
        }

		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOBarcode(string Codice) {
			string Result = null;
			// Shares BCFromDt with xmofn_DOBarcode, so both return the same dictionary shape, even
			// when a single code matches.
			Result = BCFromDt(BLS.DB.GetDataTable(Queries.xmofn_xMOBarcode,
				//Parameters
				Utility.ToSqlParameter(Codice, "@Cd_xMOBC")
			));

            return Result;
        }

		/// <summary>
		/// Groups rows into Barcode objects: each run of consecutive rows with the same trimmed,
		/// upper-cased Cd_xMOBC becomes one Barcode built from the run's first row, and every row
		/// in the run adds one BarcodeStruttura under its Codice. The result is the JSON of a
		/// dictionary from code to Barcode. Rows must arrive grouped by code, since a code that
		/// reappears after a different one has its later run built but never stored. A null table
		/// or any exception yields an empty string.
		/// </summary>
		private static string BCFromDt(DataTable dt) {
			// Declared outside the null check so that a null table leaves it unset and no
			// serialization takes place.
			Dictionary<string, Barcode> dicBC = null;
			// Stays null for a null table or after an error, and the final return turns that into
			// an empty string.
			string res = null;

			// Any exception in the loop or in serialization lands in the catch below, for example
			// a NullReferenceException from trimming a null Cd_xMOBC or Codice, or an
			// InvalidCastException from Field<int> or Field<bool> reading a DBNull column.
			try {
				// A null table produces no dictionary and no JSON; the method then returns
				// string.Empty rather than an empty JSON object.
				if (dt != null) {
					// dicBC is a local that is still null here on every call, so each table gets a
					// fresh dictionary and nothing is shared between calls or requests.
					if (dicBC == null) {
						dicBC = new Dictionary<string, Barcode>();
					}

					// Starts as the empty string so that the first row with a non-empty code
					// registers as a change of group. A row whose code trims to empty compares
					// equal to this start value, so leading rows with an empty code open no
					// Barcode and their structure entries are skipped by bc?.Add.
					string currBC = "";
					// Holds the Barcode being filled for the current run; it stays null until the
					// first change of code.
					Barcode bc = null;
					// Rows are read strictly in table order, and grouping depends entirely on that
					// order, so the query behind the table decides whether rows with the same code
					// are contiguous.
					for (int i = 0; i < dt.Rows.Count; i++) {
						DataRow dr = dt.Rows[i];
						// The comparison uses Trim().ToUpper() on Cd_xMOBC, so " ab" and "AB" fall
						// into the same group; ToUpper without arguments follows the current
						// culture.
						if (currBC != dr.Field<string>("Cd_xMOBC").Trim().ToUpper()) {
							// Before switching group, the finished Barcode is stored under its
							// code unless that code is already present. Trace for codes A, A, B,
							// A: rows 1-2 build A, row 3 stores A and starts B, row 4 stores B and
							// starts a new A, and the end check skips that second A, so the result
							// holds A with two entries and B with one.
							if (bc != null && !dicBC.ContainsKey(currBC)) {
								dicBC.Add(currBC, bc);
								bc = null;
							}

							// The normalized code serves as both the dictionary key and the
							// Barcode's own code, so keys and codes come out trimmed and
							// upper-case.
							currBC = dr.Field<string>("Cd_xMOBC").Trim().ToUpper();
							// Header fields come only from the first row of each run; Descrizione,
							// Tipo, Cd_Tipo, Detail and Posizione on later rows of the same code
							// are not read. Tipo and Posizione are read as int and Detail as bool,
							// so a DBNull in any of them throws and the whole call ends with an
							// empty result.
							bc = new Barcode(currBC
								  , dr.Field<string>("Descrizione")
								  , dr.Field<int>("Tipo")
								  , dr.Field<string>("Cd_Tipo")
								  , dr.Field<bool>("Detail")
								  , dr.Field<int>("Posizione")
							  );
						}
						// Each row adds one structure entry keyed by Codice with only trailing
						// spaces removed, so leading spaces and letter case in Codice are kept.
						// The null-conditional skips the row while no Barcode is open, which
						// happens only for leading rows with an empty code; how a repeated Codice
						// is handled is up to Barcode.Add.
						bc?.Add(dr.Field<string>("Codice").TrimEnd(),
							  new BarcodeStruttura(dr.Field<int>("Ordine")
								  , dr.Field<string>("CampoDb")
								  , dr.Field<string>("AI")
								  , dr.Field<int>("LunghezzaMin")
								  , dr.Field<int>("LunghezzaMax")
							  )
						  );
					}
					// The last run has no later change of code to trigger storage, so it is stored
					// here under the same already-present check used inside the loop. An empty
					// table never opens a Barcode, so the dictionary stays empty and is serialized
					// that way.
					if (bc != null && !dicBC.ContainsKey(currBC)) {
						dicBC.Add(currBC, bc);
						bc = null;
					}

					// Serialization happens only after every row has been processed; the JSON
					// shape is whatever Utility.GetJson produces for a Dictionary<string,
					// Barcode>.
					res = Utility.GetJson(dicBC);
				}
			} catch (Exception ex) {
				// The log label is a fixed string, so errors reached through xmofn_DOBarcode and
				// xmofn_xMOBarcode are logged under the same label and cannot be told apart by it.
				Utility.ErrOut(ex, "Logistica.aspx.cs.GetDO_Barcodes");
				// Discards any partial result, so a dictionary half-built before the failure is
				// never serialized.
				res = null;
			}
			// Callers never get null back: a null table, an exception or a null from GetJson all
			// become string.Empty.
			return res ?? string.Empty;
		}

		/// <summary>
		/// Same three-string shape as xmofn_DORistampa; the two differ only in the Queries entry
		/// they run.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_DOAperti(string Terminale, string Cd_Operatore, string Filtro) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_DOAperti,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }

		/// <summary>
		/// Takes the same Terminale, Cd_Operatore and Filtro as xmofn_DOAperti and runs
		/// Queries.xmofn_DORistampa with them.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_DORistampa(string Terminale, string Cd_Operatore, string Filtro) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_DORistampa,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }

		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmovs_xMORL(int Id_xMORL) {
		return BLS.DB.GetDataTableJson(Queries.xmovs_xMORL,
                //Parameters
                Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }


		/// <summary>
		/// Id_xMORL is declared int here, while xmofn_DOTes_Prel_4PR below declares it as string;
		/// Cd_CF and Cd_CFDest are strings passed through unchanged.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_DOTes_Prel(string Terminale, string Cd_Operatore, string Cd_DO, string Cd_CF, string Cd_CFDest, int Id_xMORL) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_DOTes_Prel,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_DO, "@Cd_DO"),
				Utility.ToSqlParameter(Cd_CF, "@Cd_CF"),
				Utility.ToSqlParameter(Cd_CFDest, "@Cd_CFDest"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

		/// <summary>
		/// Every argument is a string, including the date DataConsegna and the identifiers Id_DOTes
		/// and Id_xMORL, so dates and ids arrive as text and are handed to ToSqlParameter as
		/// strings.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_DOTes_Prel_4PR(string Terminale, string Cd_Operatore, string Cd_DO, string Cd_CF, string Cd_CFDest, string Cd_DOSottoCommessa, string DataConsegna, string Id_DOTes, string Id_xMORL) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_DOTes_Prel_4PR,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_DO, "@Cd_DO"),
				Utility.ToSqlParameter(Cd_CF, "@Cd_CF"),
				Utility.ToSqlParameter(Cd_CFDest, "@Cd_CFDest"),
				Utility.ToSqlParameter(Cd_DOSottoCommessa, "@Cd_DOSottoCommessa"),
				Utility.ToSqlParameter(DataConsegna, "@DataConsegna"),
				Utility.ToSqlParameter(Id_DOTes, "@Id_DOTes"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOCodSpe(string Cd_Operatore, string Terminale, int Ordinamento) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOCodSpe,
                //Parameters
                Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Ordinamento, "@Ordinamento")
            );
        }

		/// <summary>
		/// Takes only operator and terminal; no filter or id is passed to
		/// Queries.xmofn_xListaCarico.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xListaCarico(string Cd_Operatore, string Terminale) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xListaCarico,
                //Parameters
                Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Terminale, "@Terminale")
            );
        }

		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOCodSpe_Search(string Cd_Operatore, string Terminale, string Filtro) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOCodSpe_Search,
                //Parameters
                Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }

		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xListaCarico_Search(string Cd_Operatore, string Terminale, string Filtro) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xListaCarico_Search,
                //Parameters
                Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }

		/// <summary>
		/// Id_xMORL and Posizione are strings here, so the client may send them as text and the
		/// query receives whatever parameter ToSqlParameter builds from a string.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMORLRig_GetUbicazione(string Terminale, string Cd_Operatore, string Id_xMORL, string Cd_MG, string Cd_AR, string Posizione) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLRig_GetUbicazione,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL"),
				Utility.ToSqlParameter(Cd_MG, "@Cd_MG"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Posizione, "@Posizione")
            );
        }

		/// <summary>
		/// Takes the same three string parameters as xmofn_xMORLRig_Info_Letture_AR,
		/// xmofn_xMORLRig_Totali and xmovs_xMORLRig; they differ only in the query they run.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMORLRig_AR(string Terminale, string Cd_Operatore, string Id_xMORL) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLRig_AR,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }


		/// <summary>
		/// Paired with xmofn_xMOTRRig_A_AR below: same three string parameters for one Id_xMOTR,
		/// different Queries entry.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOTRRig_P_AR(string Terminale, string Cd_Operatore, string Id_xMOTR) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOTRRig_P_AR,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }


		/// <summary>
		/// Counterpart of xmofn_xMOTRRig_P_AR; only the query differs.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOTRRig_A_AR(string Terminale, string Cd_Operatore, string Id_xMOTR) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOTRRig_A_AR,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }


		/// <summary>
		/// Filters by article within a warehouse; xmofn_MGUbicazioneAR_Giac below takes a location
		/// in place of the article.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_ARMGUbicazione_Giac(string Terminale, string Cd_Operatore, string Cd_AR, string Cd_MG) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_ARMGUbicazione_Giac,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
            );
        }


		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_MGUbicazioneAR_Giac(string Terminale, string Cd_Operatore, string Cd_MGUbicazione, string Cd_MG) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_MGUbicazioneAR_Giac,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione"),
				Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
            );
        }


		/// <summary>
		/// Cd_xMOListener is forwarded as given; a null value reaches ToSqlParameter unchanged.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOListenerDevice(string Terminale, string Cd_Operatore, string Cd_xMOListener) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOListenerDevice,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_xMOListener, "@Cd_xMOListener")
            );
        }


		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOListener_Moduli(string Terminale, string Cd_Operatore, string ComputerName, string Cd_DO) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOListener_Moduli,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(ComputerName, "@ComputerName"),
				Utility.ToSqlParameter(Cd_DO, "@Cd_DO")
            );
        }


        /// <summary>
        /// Same parameter shape as xmofn_xMORLRig_AR, aimed at
        /// Queries.xmofn_xMORLRig_Info_Letture_AR.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMORLRig_Info_Letture_AR(string Terminale, string Cd_Operatore, string Id_xMORL)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLRig_Info_Letture_AR
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        /// <summary>
        /// Takes only Id_xMOTR, as a string, with no terminal or operator; the result is table JSON
        /// even when the query yields a single row.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string select_xMOTRRig_P_NRows(string Id_xMOTR)
        {
            return BLS.DB.GetDataTableJson(Queries.select_xMOTRRig_P_NRows
                //Parameters
                , Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }

        /// <summary>
        /// Same as select_xMOTRRig_P_NRows but running the A-side query.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string select_xMOTRRig_A_NRows(string Id_xMOTR)
        {
            return BLS.DB.GetDataTableJson(Queries.select_xMOTRRig_A_NRows
                //Parameters
                , Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }

        /// <summary>
        /// Single-key read by Cd_CF, returned as table JSON; no terminal or operator is passed.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmovs_CF(string Cd_CF)
        {
            return BLS.DB.GetDataTableJson(Queries.xmovs_CF
                //Parameters
                , Utility.ToSqlParameter(Cd_CF, "@Cd_CF")
            );
        }

        /// <summary>
        /// Single-key read by Cd_CFDest, following the same pattern as xmovs_CF.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmovs_CFDest(string Cd_CFDest)
        {
            return BLS.DB.GetDataTableJson(Queries.xmovs_CFDest
                //Parameters
                , Utility.ToSqlParameter(Cd_CFDest, "@Cd_CFDest")
            );
        }

        /// <summary>
        /// Id_DOTes is a string here; xmovs_DORig takes the same key, so both calls can be made
        /// with one value.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmovs_DOTes(string Id_DOTes)
        {
            return BLS.DB.GetDataTableJson(Queries.xmovs_DOTes
                //Parameters
                , Utility.ToSqlParameter(Id_DOTes, "@Id_DOTes")
            );
        }

        /// <summary>
        /// Takes the parent Id_DOTes, not a row id, so it returns every row the query links to that
        /// key.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmovs_DORig(string Id_DOTes)
        {
            return BLS.DB.GetDataTableJson(Queries.xmovs_DORig
                //Parameters
                , Utility.ToSqlParameter(Id_DOTes, "@Id_DOTes")
            );
        }

        /// <summary>
        /// Same three string parameters as the other xMORLRig readers; only the query differs.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMORLRig_Totali(string Terminale, string Cd_Operatore, string Id_xMORL)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLRig_Totali
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        /// <summary>
        /// Read counterpart of the xMORLRig functions above, with identical parameters.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmovs_xMORLRig(string Terminale, string Cd_Operatore, string Id_xMORL)
        {
            return BLS.DB.GetDataTableJson(Queries.xmovs_xMORLRig
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMODOSottoCommessa(string Cd_CF, string Filtro)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMODOSottoCommessa
                //Parameters
                , Utility.ToSqlParameter(Cd_CF, "@Cd_CF")
				, Utility.ToSqlParameter(Filtro, "@Filtro")
            );
        }

        /// <summary>
        /// Reads by Id_xMOTR as a string, together with terminal and operator.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmovs_xMOTRRig_P(string Terminale, string Cd_Operatore, string Id_xMOTR)
        {
            return BLS.DB.GetDataTableJson(Queries.xmovs_xMOTRRig_P
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }

        /// <summary>
        /// Same parameter set as xmovs_xMOTRRig_P, different query.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOTR_To_Edit(string Terminale, string Cd_Operatore, string Id_xMOTR)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOTR_To_Edit
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }

        /// <summary>
        /// Same three string parameters as the other xMOTR readers.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOTRRig_Totali(string Terminale, string Cd_Operatore, string Id_xMOTR)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOTRRig_Totali
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }

        /// <summary>
        /// A-side twin of xmovs_xMOTRRig_P.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmovs_xMOTRRig_A(string Terminale, string Cd_Operatore, string Id_xMOTR)
        {
            return BLS.DB.GetDataTableJson(Queries.xmovs_xMOTRRig_A
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }

        /// <summary>
        /// Scalar read with two keys; returns whatever string ExecuteScalar&lt;string&gt; yields,
        /// as a plain value rather than table JSON.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_Get_AR_From_AAA(string Cd_AR, string Cd_CF)
        {
            var Result = BLS.DB.ExecuteScalar<string>(Queries.xmofn_Get_AR_From_AAA
                //Parameters
                , Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(Cd_CF, "@Cd_CF")
            );

            return Result;
        }

        /// <summary>
        /// Returns rows for Id_xMORL; xmofn_xMORLRigPackingList_GetNew below takes the same
        /// parameters but returns one scalar.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMORLRigPackingList(string Terminale, string Cd_Operatore, string Id_xMORL)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLRigPackingList
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        /// <summary>
        /// Uses ExecuteScalar&lt;string&gt;, so the client gets one value rather than a table, from
        /// the same inputs as the neighbouring packing-list methods.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMORLRigPackingList_GetNew(string Terminale, string Cd_Operatore, string Id_xMORL)
        {
            return BLS.DB.ExecuteScalar<string>(Queries.xmofn_xMORLRigPackingList_GetNew
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        /// <summary>
        /// Same three parameters as xmofn_xMORLRigPackingList_AR_GRP below; the two run different
        /// queries.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMORLRigPackingList_AR(string Terminale, string Cd_Operatore, string Id_xMORL)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLRigPackingList_AR
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        /// <summary>
        /// Grouped counterpart of xmofn_xMORLRigPackingList_AR, with identical parameters.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMORLRigPackingList_AR_GRP(string Terminale, string Cd_Operatore, string Id_xMORL)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLRigPackingList_AR_GRP
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        /// <summary>
        /// Id_xMOINRig is int?, so the client may send null and it is passed to ToSqlParameter as a
        /// null nullable int; Id_xMOIN is a plain int and must be a number.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOINRig_AR(string Terminale, string Cd_Operatore, int Id_xMOIN, string Cd_MG, string Cd_MGUbicazione, int? Id_xMOINRig)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOINRig_AR
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOIN, "@Id_xMOIN")
				, Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
				, Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione")
				, Utility.ToSqlParameter(Id_xMOINRig, "@Id_xMOINRig")
            );
        }

        /// <summary>
        /// All is a byte, so the value the client sends must lie between 0 and 255.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOMGEsercizio(string Terminale, string Cd_Operatore, byte All)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOMGEsercizio
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(All, "@All")
            );
        }

        /// <summary>
        /// Id_xMOIN is int?, so the client may send null for it.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOIN_Aperti(string Terminale, string Cd_Operatore, int? Id_xMOIN)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOIN_Aperti
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOIN, "@Id_xMOIN")
            );
        }

        /// <summary>
        /// Takes the same eight strings as xmofn_xMOGiacenza, in the same order; only the query
        /// differs.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOGiacenza_IN(string Terminale, string Cd_Operatore, string Cd_MGEsercizio, string Cd_MG, string Cd_AR, string Cd_MGUbicazione, string Cd_ARLotto, string Cd_DOSottoCommessa)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOGiacenza_IN
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_MGEsercizio, "@Cd_MGEsercizio")
				, Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
				, Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione")
				, Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto")
				, Utility.ToSqlParameter(Cd_DOSottoCommessa, "@Cd_DOSottoCommessa")
            );
        }

        /// <summary>
        /// Sends only terminal and operator.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOUniLog(string Terminale, string Cd_Operatore)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOUniLog
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
            );
        }

        /// <summary>
        /// PackListRef and Id_xMORL are both strings and are passed through unchanged.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMORLPackListRef(string Terminale, string Cd_Operatore, string Id_xMORL, string PackListRef)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLPackListRef
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
				, Utility.ToSqlParameter(PackListRef, "@PackListRef")
            );
        }

        /// <summary>
        /// The source warehouse and location arrive as Cd_MG_P and Cd_MGUbicazione_P and are sent
        /// under those same names.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOTRDoc4Stoccaggio(string Terminale, string Cd_Operatore, string Cd_MG_P, string Cd_MGUbicazione_P)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOTRDoc4Stoccaggio
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P")
				, Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P")
            );
        }

        /// <summary>
        /// Id_xMOTR is an int here, while most other xMOTRRig readers take it as a string.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOTRRig_TA(string Terminale, string Cd_Operatore, int Id_xMOTR) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOTRRig_TA,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }

        /// <summary>
        /// Sends only terminal and operator.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOPRBLAttivita(string Terminale, string Cd_Operatore)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOPRBLAttivita
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
            );
        }

        /// <summary>
        /// QtaUsrUM1 is declared int, so it carries whole numbers only, alongside the int activity
        /// id Id_PRBLAttivita.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOPRBLMateriali(string Terminale, string Cd_Operatore, int Id_PRBLAttivita, int QtaUsrUM1)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOPRBLMateriali
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_PRBLAttivita, "@Id_PRBLAttivita")
				, Utility.ToSqlParameter(QtaUsrUM1, "@QtaUsrUM1")
            );
        }


		/// <summary>
		/// Two int ids identify what is removed; the only thing returned is the JSON of whatever
		/// rows the query yields.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOPRTRRig_Delete(string Terminale, string Cd_Operatore, int Id_PrBLAttivita, int Id_PrBLMateriale) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOPRTRRig_Delete,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_PrBLAttivita, "@Id_PrBLAttivita"),
				Utility.ToSqlParameter(Id_PrBLMateriale, "@Id_PrBLMateriale")
            );
        }


		/// <summary>
		/// Twelve parameters in signature order; Quantita and FattoreToUM1 are decimal, Mancante is
		/// a bool, and Note and Cd_ARLotto are strings passed through unchanged.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOPRTRRig_Save(string Terminale, string Cd_Operatore, int Id_PrBLAttivita, int Id_PrBLMateriale, string Cd_ARLotto, decimal Quantita, string Cd_ARMisura, decimal FattoreToUM1, string Cd_MG_P, string Cd_MGUbicazione_P, bool Mancante, string Note) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOPRTRRig_Save,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_PrBLAttivita, "@Id_PrBLAttivita"),
				Utility.ToSqlParameter(Id_PrBLMateriale, "@Id_PrBLMateriale"),
				Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto"),
				Utility.ToSqlParameter(Quantita, "@Quantita"),
				Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura"),
				Utility.ToSqlParameter(FattoreToUM1, "@FattoreToUM1"),
				Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P"),
				Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P"),
				Utility.ToSqlParameter(Mancante, "@Mancante"),
				Utility.ToSqlParameter(Note, "@Note")
            );
        }


		/// <summary>
		/// Keyed by Cd_xMOCodSpe as a string, with terminal and operator.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOSpedizione_Close(string Terminale, string Cd_Operatore, string Cd_xMOCodSpe) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOSpedizione_Close,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_xMOCodSpe, "@Cd_xMOCodSpe")
            );
        }


		/// <summary>
		/// PercTrasferita is a string rather than a number, so its format is left to the query.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOPRTR_Close(string Terminale, string Cd_Operatore, int Id_PrBLAttivita, string PercTrasferita) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOPRTR_Close,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_PrBLAttivita, "@Id_PrBLAttivita"),
				Utility.ToSqlParameter(PercTrasferita, "@PercTrasferita")
            );
        }


		/// <summary>
		/// Fourteen parameters covering source (_P) and destination (_A) warehouse and location,
		/// two decimal quantities and a conversion factor; xMOCompleta is the only bool.
		/// xmosp_xMOPRTRMateriale_Drop below sends the first eleven of these and stops at Note.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOPRTRMateriale_Back(string Terminale, string Cd_Operatore, string Cd_MG_P, string Cd_MGUbicazione_P, string Cd_AR, string Cd_ARLotto, decimal Quantita_P, decimal Quantita_A, string Cd_ARMisura, decimal FattoreToUM1, string Note, string Cd_MG_A, string Cd_MGUbicazione_A, bool xMOCompleta) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOPRTRMateriale_Back,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P"),
				Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto"),
				Utility.ToSqlParameter(Quantita_P, "@Quantita_P"),
				Utility.ToSqlParameter(Quantita_A, "@Quantita_A"),
				Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura"),
				Utility.ToSqlParameter(FattoreToUM1, "@FattoreToUM1"),
				Utility.ToSqlParameter(Note, "@Note"),
				Utility.ToSqlParameter(Cd_MG_A, "@Cd_MG_A"),
				Utility.ToSqlParameter(Cd_MGUbicazione_A, "@Cd_MGUbicazione_A"),
				Utility.ToSqlParameter(xMOCompleta, "@xMOCompleta")
            );
        }


		/// <summary>
		/// Same first eleven parameters as xmosp_xMOPRTRMateriale_Back, without the destination
		/// warehouse, location and xMOCompleta.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOPRTRMateriale_Drop(string Terminale, string Cd_Operatore, string Cd_MG_P, string Cd_MGUbicazione_P, string Cd_AR, string Cd_ARLotto, decimal Quantita_P, decimal Quantita_A, string Cd_ARMisura, decimal FattoreToUM1, string Note) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOPRTRMateriale_Drop,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P"),
				Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto"),
				Utility.ToSqlParameter(Quantita_P, "@Quantita_P"),
				Utility.ToSqlParameter(Quantita_A, "@Quantita_A"),
				Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura"),
				Utility.ToSqlParameter(FattoreToUM1, "@FattoreToUM1"),
				Utility.ToSqlParameter(Note, "@Note")
            );
        }


		/// <summary>
		/// Sends a source side (_P fields and Quantita_P), a target activity and material by int
		/// ids (_A) with Quantita_A, plus Cd_PrRisorsa; thirteen parameters in signature order.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOPRTRMateriale_ToBL(string Terminale, string Cd_Operatore, string Cd_PrRisorsa, string Cd_MG_P, string Cd_MGUbicazione_P, decimal Quantita_P, string Cd_ARLotto, string Cd_ARMisura, decimal FattoreToUM1, int Id_PrBLAttivita_A, int Id_PrBLMateriale_A, decimal Quantita_A, string Note) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOPRTRMateriale_ToBL,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_PrRisorsa, "@Cd_PrRisorsa"),
				Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P"),
				Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P"),
				Utility.ToSqlParameter(Quantita_P, "@Quantita_P"),
				Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto"),
				Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura"),
				Utility.ToSqlParameter(FattoreToUM1, "@FattoreToUM1"),
				Utility.ToSqlParameter(Id_PrBLAttivita_A, "@Id_PrBLAttivita_A"),
				Utility.ToSqlParameter(Id_PrBLMateriale_A, "@Id_PrBLMateriale_A"),
				Utility.ToSqlParameter(Quantita_A, "@Quantita_A"),
				Utility.ToSqlParameter(Note, "@Note")
            );
        }


		/// <summary>
		/// Esclusioni is a single string; how several excluded entries are packed into it is left
		/// to the client and the query. Quantita is decimal.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOMGUbicazione_Ricerca(string Terminale, string Cd_Operatore, string Cd_AR, decimal Quantita, string Cd_MG, string Esclusioni) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOMGUbicazione_Ricerca,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Quantita, "@Quantita"),
				Utility.ToSqlParameter(Cd_MG, "@Cd_MG"),
				Utility.ToSqlParameter(Esclusioni, "@Esclusioni")
            );
        }

		/// <summary>
		/// Int Id_xMOTR together with Cd_xMOProgramma; no terminal or operator is passed.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmovs_xMOSM(int Id_xMOTR, string Cd_xMOProgramma) {
		return BLS.DB.GetDataTableJson(Queries.xmovs_xMOSM,
                //Parameters
                Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR"),
				Utility.ToSqlParameter(Cd_xMOProgramma, "@Cd_xMOProgramma")
            );
        }

		/// <summary>
		/// Warehouse and location codes as strings, with terminal and operator.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_StatoGiac(string Terminale, string Cd_Operatore, string Cd_MG, string Cd_MGUbicazione) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_StatoGiac,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_MG, "@Cd_MG"),
				Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione")
            );
        }

		/// <summary>
		/// Single int key, no terminal or operator.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMORLPrelievo_NotePiede(int Id_xMORL) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLPrelievo_NotePiede,
                //Parameters
                Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

		/// <summary>
		/// Looks up by article code and alias text; both strings go through unchanged.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_ARAlias_ARMisura(string Cd_AR, string Alias) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_ARAlias_ARMisura,
                //Parameters
                Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Alias, "@Alias")
            );
        }


		/// <summary>
		/// Cd_xMOLinea is sent with terminal and operator.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOPRMPLinea(string Terminale, string Cd_Operatore, string Cd_xMOLinea) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOPRMPLinea,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_xMOLinea, "@Cd_xMOLinea")
            );
        }


		/// <summary>
		/// Sends only terminal and operator.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOLinea(string Terminale, string Cd_Operatore) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOLinea,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
            );
        }


		/// <summary>
		/// Article code plus terminal and operator.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMOPRBLMateriali_4BL(string Terminale, string Cd_Operatore, string Cd_AR) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMOPRBLMateriali_4BL,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
            );
        }


		/// <summary>
		/// Id_DOTess is one string, so several document ids have to be packed into it by the
		/// client; this method neither splits nor checks it.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOSpedizione_SaveRL(string Terminale, string Cd_Operatore, string Id_DOTess, string Cd_DO) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOSpedizione_SaveRL,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_DOTess, "@Id_DOTess"),
				Utility.ToSqlParameter(Cd_DO, "@Cd_DO")
            );
        }


		/// <summary>
		/// Unlike xmosp_xMOSpedizione_SaveRL, this takes a single int Id_DOTes.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xListaCarico_SaveRL(string Terminale, string Cd_Operatore, int Id_DOTes, string Cd_DO) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xListaCarico_SaveRL,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_DOTes, "@Id_DOTes"),
				Utility.ToSqlParameter(Cd_DO, "@Cd_DO")
            );
        }


		/// <summary>
		/// DataOra is a string, so no date parsing happens here before it is passed on.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOConsumo_Save(string Terminale, string Cd_Operatore, string Cd_xMOLinea, string DataOra, string Cd_AR, string Cd_ARLotto) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOConsumo_Save,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Cd_xMOLinea, "@Cd_xMOLinea"),
				Utility.ToSqlParameter(DataOra, "@DataOra"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto")
            );
        }


		/// <summary>
		/// Id_xMORL is a string here, sent with terminal and operator.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOConsumoFromRL_Save(string Terminale, string Cd_Operatore, string Id_xMORL) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOConsumoFromRL_Save,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }


        /// <summary>
        /// The signature lists Cd_Operatore before Terminale, but binding is by name both from the
        /// client and into the SQL parameters. DataDoc and DataDocRif arrive as strings, and
        /// Id_xMORL is an int here.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORL_Save(string Cd_Operatore, string Terminale, string Cd_DO, string DataDoc, string Cd_CF, string Cd_CFDest, string Cd_xMOLinea, string NumeroDocRif, string DataDocRif, string Cd_MG_P, string Cd_MG_A, string Cd_DOSottoCommessa, int Id_xMORL)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORL_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_DO, "@Cd_DO")
				, Utility.ToSqlParameter(DataDoc, "@DataDoc")
				, Utility.ToSqlParameter(Cd_CF, "@Cd_CF")
				, Utility.ToSqlParameter(Cd_CFDest, "@Cd_CFDest")
				, Utility.ToSqlParameter(Cd_xMOLinea, "@Cd_xMOLinea")
				, Utility.ToSqlParameter(NumeroDocRif, "@NumeroDocRif")
				, Utility.ToSqlParameter(DataDocRif, "@DataDocRif")
				, Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P")
				, Utility.ToSqlParameter(Cd_MG_A, "@Cd_MG_A")
				, Utility.ToSqlParameter(Cd_DOSottoCommessa, "@Cd_DOSottoCommessa")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }


		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMORLPrelievo_Save(string Terminale, string Cd_Operatore, string Id_xMORL, string Id_DOTess) {
			string m = "";
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLPrelievo_Save,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL"),
				Utility.ToSqlParameter(Id_DOTess, "@Id_DOTess"),
			Utility.ToSqlParameter(m, "@m")
            );
        }


		/// <summary>
		/// Keyed by the int Id_xMORL; like the other calls it goes through a Queries entry and
		/// returns table JSON.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string delete_DocAperto(string Terminale, string Cd_Operatore, int Id_xMORL) {
		return BLS.DB.GetDataTableJson(Queries.delete_DocAperto,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }


		/// <summary>
		/// Transfer counterpart of delete_DocAperto, keyed by the int Id_xMOTR.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string delete_TRAperto(string Terminale, string Cd_Operatore, int Id_xMOTR) {
		return BLS.DB.GetDataTableJson(Queries.delete_TRAperto,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }


		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMORLRig_Save(string Terminale, string Cd_Operatore, string Id_xMORL, string Cd_AR, string Cd_MG_P, string Cd_MGUbicazione_P, string Cd_MG_A, string Cd_MGUbicazione_A, string Cd_ARLotto, string DataScadenza, string Matricola, string Cd_ARMisura, string UMFatt, decimal Quantita, string Barcode, string Cd_DOSottoCommessa, bool EseguiControlli, string PackListRef, int Id_DORig, string ExtFld) {
			// Set to the empty string on every call, as in xmosp_xMORLPrelievo_Save and
			// xmosp_xMOIN_Make_MGMov.
			string m = "";
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLRig_Save,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL"),
				Utility.ToSqlParameter(Cd_AR, "@Cd_AR"),
				Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P"),
				Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P"),
				Utility.ToSqlParameter(Cd_MG_A, "@Cd_MG_A"),
				Utility.ToSqlParameter(Cd_MGUbicazione_A, "@Cd_MGUbicazione_A"),
				Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto"),
				Utility.ToSqlParameter(DataScadenza, "@DataScadenza"),
				Utility.ToSqlParameter(Matricola, "@Matricola"),
				Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura"),
				Utility.ToSqlParameter(UMFatt, "@UMFatt"),
				Utility.ToSqlParameter(Quantita, "@Quantita"),
				Utility.ToSqlParameter(Barcode, "@Barcode"),
				Utility.ToSqlParameter(Cd_DOSottoCommessa, "@Cd_DOSottoCommessa"),
				Utility.ToSqlParameter(EseguiControlli, "@EseguiControlli"),
				Utility.ToSqlParameter(PackListRef, "@PackListRef"),
				Utility.ToSqlParameter(Id_DORig, "@Id_DORig"),
				Utility.ToSqlParameter(ExtFld, "@ExtFld", SqlDbType.Xml),
			Utility.ToSqlParameter(m, "@m")
            );
        }


		/// <summary>
		/// Id_xMORL is a string here, sent with terminal and operator.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmofn_xMORLPrelievo_Azzera(string Terminale, string Cd_Operatore, string Id_xMORL) {
		return BLS.DB.GetDataTableJson(Queries.xmofn_xMORLPrelievo_Azzera,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLLast_Del(string Terminale, string Cd_Operatore, int Id_xMORL_Del)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLLast_Del
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL_Del, "@Id_xMORL_Del")
            );
        }

        /// <summary>
        /// Row-level counterpart of xmosp_xMORLLast_Del, taking the int Id_xMORLRig_Del.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLRig_Del(string Terminale, string Cd_Operatore, int Id_xMORLRig_Del)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLRig_Del
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORLRig_Del, "@Id_xMORLRig_Del")
            );
        }

        /// <summary>
        /// Keyed by the int Id_xMORL.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLPiede_ChiudiSpedizione(string Terminale, string Cd_Operatore, int Id_xMORL)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLPiede_ChiudiSpedizione
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        /// <summary>
        /// PesoExtraMks and VolumeExtraMks arrive as strings, so no numeric parsing happens here;
        /// NotePiede and Targa are passed through unchanged.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLPiede_Save(string Terminale, string Cd_Operatore, int Id_xMORL, string Targa, string Cd_DOCaricatore, string PesoExtraMks, string VolumeExtraMks, string NotePiede)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLPiede_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
				, Utility.ToSqlParameter(Targa, "@Targa")
				, Utility.ToSqlParameter(Cd_DOCaricatore, "@Cd_DOCaricatore")
				, Utility.ToSqlParameter(PesoExtraMks, "@PesoExtraMks")
				, Utility.ToSqlParameter(VolumeExtraMks, "@VolumeExtraMks")
				, Utility.ToSqlParameter(NotePiede, "@NotePiede")
            );
        }

        /// <summary>
        /// Id_DOTess is again a single string carrying the document ids, sent with Cd_DO.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLPrelievo_Validate(string Terminale, string Cd_Operatore, string Cd_DO, string Id_DOTess)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLPrelievo_Validate
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_DO, "@Cd_DO")
				, Utility.ToSqlParameter(Id_DOTess, "@Id_DOTess")
            );
        }

        /// <summary>
        /// Same parameters as xmosp_xMORLPrelievo_Validate plus Id_xMORL as a string.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLPrelievo_SaveRL(string Terminale, string Cd_Operatore, string Cd_DO, string Id_DOTess, string Id_xMORL)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLPrelievo_SaveRL
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_DO, "@Cd_DO")
				, Utility.ToSqlParameter(Id_DOTess, "@Id_DOTess")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
            );
        }

        /// <summary>
        /// Eleven parameters; Id_xMOTR is a string here and DataMov arrives as text.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTR_Save(string Terminale, string Cd_Operatore, string Descrizione, string DataMov, string Cd_MG_P, string Cd_MGUbicazione_P, string Cd_MG_A, string Cd_MGUbicazione_A, string Cd_DOSottoCommessa, string Id_xMOTR, string Cd_xMOProgramma)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTR_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Descrizione, "@Descrizione")
				, Utility.ToSqlParameter(DataMov, "@DataMov")
				, Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P")
				, Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P")
				, Utility.ToSqlParameter(Cd_MG_A, "@Cd_MG_A")
				, Utility.ToSqlParameter(Cd_MGUbicazione_A, "@Cd_MGUbicazione_A")
				, Utility.ToSqlParameter(Cd_DOSottoCommessa, "@Cd_DOSottoCommessa")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
				, Utility.ToSqlParameter(Cd_xMOProgramma, "@Cd_xMOProgramma")
            );
        }

        /// <summary>
        /// Quantita is decimal; Id_xMOTR and Id_xMOTRRig_P are strings.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRRig_P_Save(string Terminale, string Cd_Operatore, string Id_xMOTR, string Cd_AR, string Cd_ARLotto, decimal Quantita, string Cd_ARMisura, string Cd_MG_P, string Cd_MGUbicazione_P, string Id_xMOTRRig_P)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_P_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
				, Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto")
				, Utility.ToSqlParameter(Quantita, "@Quantita")
				, Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura")
				, Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P")
				, Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P")
				, Utility.ToSqlParameter(Id_xMOTRRig_P, "@Id_xMOTRRig_P")
            );
        }

        /// <summary>
        /// Id_xMOTR_Del is a string here, unlike the int row id in xmosp_xMOTRRig_P_Del.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRRig_P_Last_Del(string Terminale, string Cd_Operatore, string Id_xMOTR_Del)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_P_Last_Del
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR_Del, "@Id_xMOTR_Del")
            );
        }

        /// <summary>
        /// Takes the int Id_xMOTRRig_P_Del.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRRig_P_Del(string Terminale, string Cd_Operatore, int Id_xMOTRRig_P_Del)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_P_Del
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTRRig_P_Del, "@Id_xMOTRRig_P_Del")
            );
        }

        /// <summary>
        /// Links the A-side row to an existing P-side row through Id_xMOTRRig_P, passed as a
        /// string; Quantita is decimal.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRRig_A_Save(string Terminale, string Cd_Operatore, string Id_xMOTR, string Id_xMOTRRig_P, decimal Quantita, string Cd_ARMisura, string Cd_MG_A, string Cd_MGUbicazione_A, string Id_xMOTRRig_A)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_A_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
				, Utility.ToSqlParameter(Id_xMOTRRig_P, "@Id_xMOTRRig_P")
				, Utility.ToSqlParameter(Quantita, "@Quantita")
				, Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura")
				, Utility.ToSqlParameter(Cd_MG_A, "@Cd_MG_A")
				, Utility.ToSqlParameter(Cd_MGUbicazione_A, "@Cd_MGUbicazione_A")
				, Utility.ToSqlParameter(Id_xMOTRRig_A, "@Id_xMOTRRig_A")
            );
        }

        /// <summary>
        /// A-side counterpart of xmosp_xMOTRRig_P_Last_Del, with a string id.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRRig_A_Last_Del(string Terminale, string Cd_Operatore, string Id_xMOTR_Del)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_A_Last_Del
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR_Del, "@Id_xMOTR_Del")
            );
        }

        /// <summary>
        /// A-side counterpart of xmosp_xMOTRRig_P_Del, with an int id.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRRig_A_Del(string Terminale, string Cd_Operatore, int Id_xMOTRRig_A_Del)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_A_Del
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTRRig_A_Del, "@Id_xMOTRRig_A_Del")
            );
        }

        /// <summary>
        /// Keyed by the int Id_xMOTR.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRPiede_Save(string Terminale, string Cd_Operatore, int Id_xMOTR)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRPiede_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }

        /// <summary>
        /// Qta_Del is Int32, the same type as int, so whole quantities only; the row id is a
        /// string.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLRigPackList_Del(string Terminale, string Cd_Operatore, string Id_xMORLRigPackList_Del, Int32 Qta_Del)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLRigPackList_Del
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORLRigPackList_Del, "@Id_xMORLRigPackList_Del")
				, Utility.ToSqlParameter(Qta_Del, "@Qta_Del")
            );
        }

        /// <summary>
        /// Qta_New is Int32 and PackListRef_New a string, both forwarded with the row id.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLRigPackList_Shift(string Terminale, string Cd_Operatore, string Id_xMORLRigPackList, string PackListRef_New, Int32 Qta_New)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLRigPackList_Shift
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORLRigPackList, "@Id_xMORLRigPackList")
				, Utility.ToSqlParameter(PackListRef_New, "@PackListRef_New")
				, Utility.ToSqlParameter(Qta_New, "@Qta_New")
            );
        }

        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOIN_Save(string Cd_Operatore, string Terminale, string Descrizione, string Cd_MGEsercizio, string DataOra, string Cd_MG, string Cd_MGUbicazione, int Top, int Id_xMOIN)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOIN_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Descrizione, "@Descrizione")
				, Utility.ToSqlParameter(Cd_MGEsercizio, "@Cd_MGEsercizio")
				, Utility.ToSqlParameter(DataOra, "@DataOra")
				, Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
				, Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione")
				, Utility.ToSqlParameter(Top, "@Top")
				, Utility.ToSqlParameter(Id_xMOIN, "@Id_xMOIN")
            );
        }

        /// <summary>
        /// Six parameters; Id_xMOIN is an int.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOINRig_AR(string Cd_Operatore, string Terminale, int Id_xMOIN, string Cd_MGEsercizio, string Cd_MG, string Cd_MGUbicazione)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOINRig_AR
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOIN, "@Id_xMOIN")
				, Utility.ToSqlParameter(Cd_MGEsercizio, "@Cd_MGEsercizio")
				, Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
				, Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione")
            );
        }

        /// <summary>
        /// Adds article, lot and sub-order codes to the parameter set of xmosp_xMOINRig_AR.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOINRig_AR_Add(string Cd_Operatore, string Terminale, int Id_xMOIN, string Cd_MGEsercizio, string Cd_MG, string Cd_AR, string Cd_MGUbicazione, string Cd_ARLotto, string Cd_DOSottoCommessa)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOINRig_AR_Add
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOIN, "@Id_xMOIN")
				, Utility.ToSqlParameter(Cd_MGEsercizio, "@Cd_MGEsercizio")
				, Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
				, Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione")
				, Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto")
				, Utility.ToSqlParameter(Cd_DOSottoCommessa, "@Cd_DOSottoCommessa")
            );
        }

        /// <summary>
        /// QtaRilevata is an int here, while xmosp_xMOIN_MakeOne_MGMov takes it as decimal.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOINRig_AR_Save(string Cd_Operatore, string Terminale, int Id_xMOINRig, int QtaRilevata)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOINRig_AR_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOINRig, "@Id_xMOINRig")
				, Utility.ToSqlParameter(QtaRilevata, "@QtaRilevata")
            );
        }

        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOIN_Make_MGMov(string Cd_Operatore, string Terminale, int Id_xMOIN, bool INRig_AllOut, bool IN_Chiudi)
        {
            string m = "";
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOIN_Make_MGMov
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOIN, "@Id_xMOIN")
				, Utility.ToSqlParameter(INRig_AllOut, "@INRig_AllOut")
				, Utility.ToSqlParameter(IN_Chiudi, "@IN_Chiudi")
				, Utility.ToSqlParameter(m, "@m")
            );
        }

        /// <summary>
        /// QtaRilevata is decimal here, unlike the int in xmosp_xMOINRig_AR_Save; eleven parameters
        /// in signature order.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOIN_MakeOne_MGMov(string Cd_Operatore, string Terminale, string Descrizione, string Cd_MGEsercizio, string DataOra, string Cd_MG, string Cd_MGUbicazione, string Cd_ARLotto, string Cd_DOSottoCommessa, string Cd_AR, decimal QtaRilevata)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOIN_MakeOne_MGMov
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Descrizione, "@Descrizione")
				, Utility.ToSqlParameter(Cd_MGEsercizio, "@Cd_MGEsercizio")
				, Utility.ToSqlParameter(DataOra, "@DataOra")
				, Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
				, Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione")
				, Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto")
				, Utility.ToSqlParameter(Cd_DOSottoCommessa, "@Cd_DOSottoCommessa")
				, Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(QtaRilevata, "@QtaRilevata")
            );
        }

        /// <summary>
        /// Id_xMOIN is a string here, while most other inventory methods take it as an int.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOIN_Delete(string Cd_Operatore, string Terminale, string Id_xMOIN)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOIN_Delete
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOIN, "@Id_xMOIN")
            );
        }

        /// <summary>
        /// Id_xMORL, PackListRef and Cd_xMOUniLog are all strings.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLPackListRef_Add(string Cd_Operatore, string Terminale, string Id_xMORL, string PackListRef, string Cd_xMOUniLog)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLPackListRef_Add
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORL, "@Id_xMORL")
				, Utility.ToSqlParameter(PackListRef, "@PackListRef")
				, Utility.ToSqlParameter(Cd_xMOUniLog, "@Cd_xMOUniLog")
            );
        }

        /// <summary>
        /// The six weight and size values arrive as strings, so numeric parsing is not done here.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMORLPackListRef_Save(string Cd_Operatore, string Terminale, string Id_xMORLPackListRef, string Cd_xMOUniLog, string PesoTaraMks, string PesoNettoMks, string PesoLordoMks, string AltezzaMks, string LunghezzaMks, string LarghezzaMks)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMORLPackListRef_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMORLPackListRef, "@Id_xMORLPackListRef")
				, Utility.ToSqlParameter(Cd_xMOUniLog, "@Cd_xMOUniLog")
				, Utility.ToSqlParameter(PesoTaraMks, "@PesoTaraMks")
				, Utility.ToSqlParameter(PesoNettoMks, "@PesoNettoMks")
				, Utility.ToSqlParameter(PesoLordoMks, "@PesoLordoMks")
				, Utility.ToSqlParameter(AltezzaMks, "@AltezzaMks")
				, Utility.ToSqlParameter(LunghezzaMks, "@LunghezzaMks")
				, Utility.ToSqlParameter(LarghezzaMks, "@LarghezzaMks")
            );
        }

        /// <summary>
        /// Article code, unit code and alias text are passed through unchanged.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_ARAlias_Save(string Cd_Operatore, string Terminale, string Cd_AR, string Cd_ARMisura, string Alias)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_ARAlias_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura")
				, Utility.ToSqlParameter(Alias, "@Alias")
            );
        }

        /// <summary>
        /// ARCodCF and Descrizione travel as strings together with the article and Cd_CF codes.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_ARCodCF_Save(string Cd_Operatore, string Terminale, string Cd_AR, string Cd_CF, string ARCodCF, string Descrizione)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_ARCodCF_Save
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(Cd_CF, "@Cd_CF")
				, Utility.ToSqlParameter(ARCodCF, "@ARCodCF")
				, Utility.ToSqlParameter(Descrizione, "@Descrizione")
            );
        }

        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmofn_xMOMGDisp(string Terminale, string Cd_Operatore, string Cd_MG, string Cd_MGUbicazione, string Cd_AR, string Cd_DOSottoCommessa, string Cd_ARLotto, string QtaPositiva)
        {
            return BLS.DB.GetDataTableJson(Queries.xmofn_xMOMGDisp
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(Cd_MG, "@Cd_MG")
				, Utility.ToSqlParameter(Cd_MGUbicazione, "@Cd_MGUbicazione")
				, Utility.ToSqlParameter(Cd_ARLotto, "@Cd_ARLotto")
				, Utility.ToSqlParameter(Cd_DOSottoCommessa, "@Cd_DOSottoCommessa")
				, Utility.ToSqlParameter(QtaPositiva, "@QtaPositiva")
            );
        }

        /// <summary>
        /// Id_DOTess is a single string of document ids; Id_xMOTR is an int.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRRig_P_FromDocs(string Cd_Operatore, string Terminale, string Cd_MG_P, string Cd_MGUbicazione_P, int Id_xMOTR, string Id_DOTess)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_P_FromDocs
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P")
				, Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
				, Utility.ToSqlParameter(Id_DOTess, "@Id_DOTess")
            );
        }

        /// <summary>
        /// Same as xmosp_xMOTRRig_P_FromDocs without Id_DOTess.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRRig_P_FromMGUBI(string Cd_Operatore, string Terminale, string Cd_MG_P, string Cd_MGUbicazione_P, int Id_xMOTR)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_P_FromMGUBI
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P")
				, Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }


        /// <summary>
        /// Mode is a short, so the value sent must fit its range.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOTRRig_T_Save(string Cd_Operatore, string Terminale, short Mode, int Id_xMOTR) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_T_Save,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Mode, "@Mode"),
				Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
            );
        }


		/// <summary>
		/// Nine parameters; both row ids are ints and Quantita is decimal.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOTRRig_TA_Save(string Cd_Operatore, string Terminale, int Id_xMOTR, decimal Quantita, string Cd_ARMisura, string Cd_MG_A, string Cd_MGUbicazione_A, int Id_xMOTRRig_P, int Id_xMOTRRig_T) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_TA_Save,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR"),
				Utility.ToSqlParameter(Quantita, "@Quantita"),
				Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura"),
				Utility.ToSqlParameter(Cd_MG_A, "@Cd_MG_A"),
				Utility.ToSqlParameter(Cd_MGUbicazione_A, "@Cd_MGUbicazione_A"),
				Utility.ToSqlParameter(Id_xMOTRRig_P, "@Id_xMOTRRig_P"),
				Utility.ToSqlParameter(Id_xMOTRRig_T, "@Id_xMOTRRig_T")
            );
        }

        /// <summary>
        /// Keyed by the int Id_xMOTRRig_A.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_SMRig_A_Del(string Cd_Operatore, string Terminale, int Id_xMOTRRig_A)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_SMRig_A_Del
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTRRig_A, "@Id_xMOTRRig_A")
            );
        }


		/// <summary>
		/// Cd_MGUbicazione_Escludi is a single string; Quantita is decimal and Id_xMOTRRig_P an
		/// int.
		/// </summary>
		[WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
		public static string xmosp_xMOTRRig_T_RicercaUbicazione_Escludi(string Cd_Operatore, string Terminale, int Id_xMOTRRig_P, decimal Quantita, string Cd_MG_A, string Cd_MGUbicazione_Escludi) {
		return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_T_RicercaUbicazione_Escludi,
                //Parameters
                Utility.ToSqlParameter(Terminale, "@Terminale"),
				Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore"),
				Utility.ToSqlParameter(Id_xMOTRRig_P, "@Id_xMOTRRig_P"),
				Utility.ToSqlParameter(Quantita, "@Quantita"),
				Utility.ToSqlParameter(Cd_MG_A, "@Cd_MG_A"),
				Utility.ToSqlParameter(Cd_MGUbicazione_Escludi, "@Cd_MGUbicazione_Escludi")
            );
        }

        /// <summary>
        /// Eight parameters; Quantita is decimal and Id_xMOTR an int.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string xmosp_xMOTRRig_P_AddAR(string Cd_Operatore, string Terminale, int Id_xMOTR, string Cd_AR, decimal Quantita, string Cd_ARMisura, string Cd_MG_P, string Cd_MGUbicazione_P)
        {
            return BLS.DB.GetDataTableJson(Queries.xmosp_xMOTRRig_P_AddAR
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Id_xMOTR, "@Id_xMOTR")
				, Utility.ToSqlParameter(Cd_AR, "@Cd_AR")
				, Utility.ToSqlParameter(Quantita, "@Quantita")
				, Utility.ToSqlParameter(Cd_ARMisura, "@Cd_ARMisura")
				, Utility.ToSqlParameter(Cd_MG_P, "@Cd_MG_P")
				, Utility.ToSqlParameter(Cd_MGUbicazione_P, "@Cd_MGUbicazione_P")
            );
        }

        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static string ListenerCoda_Add(string Terminale, string Cd_Operatore, string Cd_xMOListener, string Comando, int Id_xMORL2Close = 0, int Id_xMOTR2Close = 0)
        {
			// The guard is > 0, so negative ids are treated like the default 0 and skip the
			// update.
			if(Id_xMORL2Close > 0) {
				// Inline SQL rather than a Queries entry; it sets Stato to 1 only when Stato is
				// currently 0, so a record in any other state is left as it is.
				BLS.DB.ExecuteNonQuery("Update xMORL Set Stato = 1 Where Stato = 0 And Id_xMORL = @Id_xMORL",
					Utility.ToSqlParameter(Id_xMORL2Close, "@Id_xMORL")
					);
			}

			// Same > 0 guard for the transfer id.
			if(Id_xMOTR2Close > 0) {
				// Unlike the xMORL update, this statement has no Stato = 0 condition, so whatever
				// Stato the record has is overwritten with 1.
				BLS.DB.ExecuteNonQuery("Update xMOTR Set Stato = 1 Where Id_xMOTR = @Id_xMOTR",
					Utility.ToSqlParameter(Id_xMOTR2Close, "@Id_xMOTR")
					);
			}


			// The updates above have already run as separate calls when this query executes, so a
			// failure here leaves their Stato changes in place. Both ids are forwarded even when
			// they are 0.
			return BLS.DB.GetDataTableJson(Queries.xmosp_ListenerCoda_Add
                //Parameters
                , Utility.ToSqlParameter(Terminale, "@Terminale")
				, Utility.ToSqlParameter(Cd_Operatore, "@Cd_Operatore")
				, Utility.ToSqlParameter(Cd_xMOListener, "@Cd_xMOListener")
				, Utility.ToSqlParameter(Comando, "@Comando")
				, Utility.ToSqlParameter(Id_xMORL2Close, "@Id_xMORL")
				, Utility.ToSqlParameter(Id_xMOTR2Close, "@Id_xMOTR")
            );
        }

        /// <summary>
        /// Returns nothing, so the client gets no result from this call. It wraps the
        /// client-supplied IP, Port and queue entry id in a Richiesta and passes it to
        /// BLS.SK.AddRequest; what is done with the request is up to that component.
        /// </summary>
        [WebMethod]
		[System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json, UseHttpGet = false)]
        public static void ListenerCoda_WakeUp(string IP, int Port, int Id_xMOListenerCoda)
        {
			BLS.SK.AddRequest(new Richiesta { ip = IP, port = Port, Id_xMOListenerCoda = Id_xMOListenerCoda });
        }
    }
}
