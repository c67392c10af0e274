/*
 * Plain data holders. Barcode pairs a barcode definition with a lazily built map of field layouts.
 * Each BarcodeStruttura gives a field's index, AI, target column and min/max length. Richiesta is
 * one notification entry consumed by moSocket's queue.
 */
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace MooviWeb
{
    public class Barcode
    {
        public string Cd_xMOBC;
        public string Codice_IA;
        public string Descrizione;
        public int Tipo;
        public string Cd_Tipo;
        public bool Detail;
        public int Posizione;
        public Dictionary<string, BarcodeStruttura> Struttura;
        public Barcode(string ia, string desc, int tipo, string cd_tipo, bool detail, int pos)
        {
            // Cd_xMOBC and Codice_IA both receive ia.
            this.Cd_xMOBC = ia;
            this.Codice_IA = ia;
            this.Descrizione = desc;
            this.Tipo = tipo;
            this.Cd_Tipo = cd_tipo;
            this.Detail = detail;
            this.Posizione = pos;
        }
        public void Add(string key, BarcodeStruttura val)
        {
            // Struttura stays null until the first Add. A duplicate key is ignored, so the first
            // layout added for a key is kept.
            if (Struttura == null)
            {
                Struttura = new Dictionary<string, BarcodeStruttura>();
            }
            if (!Struttura.ContainsKey(key))
            {
                Struttura.Add(key, val);
            }
        }
    }
    public class BarcodeStruttura
    {
        public int Idx;
        public string AI;
        public string Column;
        /// <summary>
        /// Len[0] holds the minimum length and Len[1] the maximum.
        /// </summary>
        public int[] Len;
        public BarcodeStruttura(int idx, string col, string ai, int min, int max)
        {
            this.Idx = idx;
            this.Column = col;
            this.AI = ai;
            this.Len = new int[2];
            this.Len[0] = min;
            this.Len[1] = max;
        }
    }

    public class Richiesta
    {
        public string ip;
        public int port;
        public int Id_xMOListenerCoda;
        /// <summary>
        /// moSocket sets this to true after its send attempt, and AddRequest does not queue entries
        /// that are already true.
        /// </summary>
        public bool Evasa;
    }
}
