/*
 * Drives production flows end to end. An activity's materials are saved onto a transfer, and
 * closing it puts the quantity on a production line; line stock can then be sent back, dropped or
 * handed to another activity. The helpers read back line stock and transferred quantity, so tests
 * compare values before and after their writes instead of fixed totals, because several tests
 * change the same records. Captures and transfers come from the helpers of the capture and
 * transfer test classes. The listener tests count entries in a log file that these tests only
 * read.
 */
using System.Text.Json.Nodes;
using static MooviWeb.Tests.Api;

namespace MooviWeb.Tests;

// Production (activities, their materials and transfers), consumption, item codes and print listeners.
public class ProductionListenerTests
{
    /// <summary>
    /// Shared pair of identifying values for calls that need nothing else.
    /// </summary>
    static readonly object who = new { Terminale = T, Cd_Operatore = Op };

    /// <summary>
    /// Saves one material of an activity as a transfer row from MG3 bin P-01, in PZ with factor 1
    /// and no lot, and returns the first result row. With shortage set, quantity 0 is accepted,
    /// whereas quantity 0 without it is refused with -2.
    /// </summary>
    static JsonNode SaveMaterial(int activity, int material, decimal qty, bool shortage = false) => Rows("Moovi.aspx/xmosp_xMOPRTRRig_Save", new
    {
        Terminale = T, Cd_Operatore = Op, Id_PrBLAttivita = activity, Id_PrBLMateriale = material, Cd_ARLotto = "", Quantita = qty, Cd_ARMisura = "PZ",
        FattoreToUM1 = 1m, Cd_MG_P = "MG3", Cd_MGUbicazione_P = "P-01", Mancante = shortage, Note = "",
    })[0];

    /// <summary>
    /// Closes the activity's transfer at 100 percent, which is passed as a string.
    /// </summary>
    static JsonNode Close(int activity) => Rows("Moovi.aspx/xmosp_xMOPRTR_Close", new { Terminale = T, Cd_Operatore = Op, Id_PrBLAttivita = activity, PercTrasferita = "100" })[0];

    /// <summary>
    /// First throws when the item has no row on the line, so callers rely on the item already being
    /// there.
    /// </summary>
    static decimal OnLine(string line, string ar) => (decimal)Rows("Moovi.aspx/xmofn_xMOPRMPLinea", new { Terminale = T, Cd_Operatore = Op, Cd_xMOLinea = line })
        .First(r => r.S("Cd_AR") == ar)["Giacenza"];

    // What has been transferred of activity 1's bottles (material 11).
    static decimal Transferred() => (decimal)Rows("Moovi.aspx/xmofn_xMOPRBLMateriali", new { Terminale = T, Cd_Operatore = Op, Id_PRBLAttivita = 1, QtaUsrUM1 = 120 })
        .First(r => (int)r["Id_PrBLMateriale"] == 11)["QtaTrasferita"];

    [Fact]
    public void ActivityMaterialIsSavedAndTheTransferClosedOntoTheLine()
    {
        Assert.Equal(new[] { 1, 2 }, Rows("Moovi.aspx/xmofn_xMOPRBLAttivita", who).Select(r => (int)r["Id_PrBLAttivita"]));
        Assert.Equal(120m, (decimal)Rows("Moovi.aspx/xmofn_xMOPRBLMateriali", new { Terminale = T, Cd_Operatore = Op, Id_PRBLAttivita = 1, QtaUsrUM1 = 120 })[0]["Quantita"]);
        // Both values are captured before saving because other tests in this class also add to
        // activity 1's transfers and to line L01.
        decimal before = Transferred(), onLine = OnLine("L01", "BOTTIGLIA");
        var saved = SaveMaterial(1, 11, 30);
        Assert.Equal(1, (int)saved["Result"]);
        // Material 12 is saved as a shortage with quantity 0 and deleted before the close, so only
        // the 30 bottles of material 11 are carried onto the line.
        Assert.Equal(1, (int)SaveMaterial(1, 12, 0, shortage: true)["Result"]);
        // The transferred quantity grows as soon as the material is saved, while line stock grows
        // by 30 only after Close.
        Assert.Equal(before + 30, Transferred());
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMOPRTRRig_Delete", new { Terminale = T, Cd_Operatore = Op, Id_PrBLAttivita = 1, Id_PrBLMateriale = 12 })[0]["Result"]);
        Assert.True((int)Close(1)["Id_PrTrAttivita"] > 0);
        Assert.Equal(onLine + 30, OnLine("L01", "BOTTIGLIA"));
        // A second close of the same activity returns -1.
        Assert.Equal(-1, (int)Close(1)["Result"]);
    }

    [Fact]
    public void MaterialSavesAreRefusedForAnotherActivitysMaterialOrBeyondStock()
    {
        // Material 21 belongs to activity 2, so pairing it with activity 1 gives -1. A quantity
        // beyond stock, and a quantity of 0 without the shortage flag, both give -2.
        Assert.Equal(-1, (int)SaveMaterial(1, 21, 1)["Result"]);
        Assert.Equal(-2, (int)SaveMaterial(1, 11, 100000)["Result"]);
        Assert.Equal(-2, (int)SaveMaterial(1, 11, 0)["Result"]);
    }

    [Fact]
    public void MaterialOnTheLineGoesBackIsDroppedOrHandedToAnotherActivity()
    {
        // Puts 20 bottles of activity 2 onto line L02 first, so that the line has stock for the
        // moves below.
        SaveMaterial(2, 21, 20);
        Close(2);
        decimal onLine = OnLine("L02", "BOTTIGLIA"), toActivity1 = Transferred(), onL01 = OnLine("L01", "BOTTIGLIA");
        // Moves qty from line bin L02 back to bin P-01 in the same store MG3, with equal source
        // and destination quantities.
        object Move(decimal qty) => new
        {
            Terminale = T, Cd_Operatore = Op, Cd_MG_P = "MG3", Cd_MGUbicazione_P = "L02", Cd_AR = "BOTTIGLIA", Cd_ARLotto = "", Quantita_P = qty, Quantita_A = qty,
            Cd_ARMisura = "PZ", FattoreToUM1 = 1m, Note = "", Cd_MG_A = "MG3", Cd_MGUbicazione_A = "P-01", xMOCompleta = false,
        };
        Assert.True((int)Rows("Moovi.aspx/xmosp_xMOPRTRMateriale_Back", Move(5))[0]["Id_MgMovInt"] > 0);
        // After 5 go back and 3 are dropped, dropping the line's whole starting quantity exceeds
        // what is left and returns -1 without moving anything.
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_xMOPRTRMateriale_Drop", Move(3))[0]["Result"]);
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMOPRTRMateriale_Drop", Move(onLine))[0]["Result"]);
        // Hands 2 bottles from line L02 to material 11 of activity 1.
        var toBL = Rows("Moovi.aspx/xmosp_xMOPRTRMateriale_ToBL", new
        {
            Terminale = T, Cd_Operatore = Op, Cd_PrRisorsa = "IMB1", Cd_MG_P = "MG3", Cd_MGUbicazione_P = "L02", Quantita_P = 2m, Cd_ARLotto = "", Cd_ARMisura = "PZ",
            FattoreToUM1 = 1m, Id_PrBLAttivita_A = 1, Id_PrBLMateriale_A = 11, Quantita_A = 2m, Note = "",
        })[0];
        Assert.True((int)toBL["Id_PRTRAttivita"] > 0);
        // L02 loses 5 + 3 + 2 = 10, while L01 and activity 1's transferred quantity each gain the
        // 2 handed over.
        Assert.Equal((onLine - 10, onL01 + 2, toActivity1 + 2), (OnLine("L02", "BOTTIGLIA"), OnLine("L01", "BOTTIGLIA"), Transferred()));
        Assert.Contains(Rows("Moovi.aspx/xmofn_xMOPRBLMateriali_4BL", new { Terminale = T, Cd_Operatore = Op, Cd_AR = "BOTTIGLIA" }), r => (int)r["Id_PrBLMateriale"] == 21);
    }

    [Fact]
    public void ConsumptionIsRecordedOnALineOnceAndFromACaptureOnce()
    {
        // Builds a consumption record of TAPPO on line L01 at a fixed time. An existing lot gets a
        // new Id, and a lot that does not exist gives -1.
        object Consumed(string lot) => new { Terminale = T, Cd_Operatore = Op, Cd_xMOLinea = "L01", DataOra = "2026-12-13 10:30", Cd_AR = "TAPPO", Cd_ARLotto = lot };
        Assert.True((int)Rows("Moovi.aspx/xmosp_xMOConsumo_Save", Consumed("T01"))[0]["Id_xMOConsumo"] > 0);
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMOConsumo_Save", Consumed("NONESISTE"))[0]["Result"]);
        // A DDF capture tied to line L01, with one line each of TAPPO and BOTTIGLIA, becomes two
        // consumption records in one call. Calling again on the same capture returns -1, so a
        // capture is consumed once.
        int rl = CaptureTests.NewCapture("DDF", "", "L01");
        CaptureTests.AddLine(rl, "TAPPO", 1);
        CaptureTests.AddLine(rl, "BOTTIGLIA", 1);
        object FromRL = new { Terminale = T, Cd_Operatore = Op, Id_xMORL = rl.ToString() };
        Assert.Equal("2 consumi registrati", Rows("Moovi.aspx/xmosp_xMOConsumoFromRL_Save", FromRL)[0].S("Msg"));
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_xMOConsumoFromRL_Save", FromRL)[0]["Result"]);
    }

    [Fact]
    public void SavedAliasAndCustomerCodeFindTheItem()
    {
        // The alias is saved for OLIO1L in unit CF and then resolves both the item and that unit.
        // Saving the same alias for PASTA500, or for unit KG, gives -1.
        object Alias(string ar, string um) => new { Cd_Operatore = Op, Terminale = T, Cd_AR = ar, Cd_ARMisura = um, Alias = "8001234599990" };
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_ARAlias_Save", Alias("OLIO1L", "CF"))[0]["Result"]);
        Assert.Equal("OLIO1L", D("Moovi.aspx/xmofn_Get_AR_From_AAA", new { Cd_AR = "8001234599990", Cd_CF = (string)null }).ToString());
        Assert.Equal("CF", Rows("Moovi.aspx/xmofn_ARAlias_ARMisura", new { Cd_AR = "OLIO1L", Alias = "8001234599990" })[0].S("Cd_ARMisura"));
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_ARAlias_Save", Alias("PASTA500", "PZ"))[0]["Result"]);
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_ARAlias_Save", Alias("OLIO1L", "KG"))[0]["Result"]);

        object Code(string cf, string code) => new { Cd_Operatore = Op, Terminale = T, Cd_AR = "PASTA500", Cd_CF = cf, ARCodCF = code, Descrizione = "Pasta Colli" };
        // COL-PASTA finds PASTA500 for C0002 but not for C0001. Saving COL-P500 for the same item
        // and customer replaces it, so COL-PASTA then resolves to null. An unknown customer gives
        // -1.
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_ARCodCF_Save", Code("C0002", "COL-PASTA"))[0]["Result"]);
        Assert.Equal("PASTA500", D("Moovi.aspx/xmofn_Get_AR_From_AAA", new { Cd_AR = "COL-PASTA", Cd_CF = "C0002" }).ToString());
        Assert.Null(D("Moovi.aspx/xmofn_Get_AR_From_AAA", new { Cd_AR = "COL-PASTA", Cd_CF = "C0001" }));
        Assert.Equal(1, (int)Rows("Moovi.aspx/xmosp_ARCodCF_Save", Code("C0002", "COL-P500"))[0]["Result"]);
        Assert.Null(D("Moovi.aspx/xmofn_Get_AR_From_AAA", new { Cd_AR = "COL-PASTA", Cd_CF = "C0002" }));
        Assert.Equal(-1, (int)Rows("Moovi.aspx/xmosp_ARCodCF_Save", Code("NONESISTE", "X-1"))[0]["Result"]);
    }

    /// <summary>
    /// The log folder comes from the RUN_DIR environment variable, with a fixed temporary folder as
    /// fallback.
    /// </summary>
    static readonly string ListenerLog = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? "/tmp/mooviweb", "listener.log");

    /// <summary>
    /// Rereads the whole log on each call, so polling sees lines appended since the previous read.
    /// </summary>
    static int Starts() => File.ReadAllLines(ListenerLog).Count(l => l == "{START}");

    [Fact]
    public void QueuedCommandClosesTheCaptureOrTransferAndWakeUpSendsStart()
    {
        // The listener's device row supplies the computer name for looking up its print modules,
        // and the IP and port later passed to WakeUp.
        var device = Rows("Moovi.aspx/xmofn_xMOListenerDevice", new { Terminale = T, Cd_Operatore = Op, Cd_xMOListener = "STAMPA1" })[0];
        Assert.Equal(new[] { "DDT cliente A4" }, Rows("Moovi.aspx/xmofn_xMOListener_Moduli", new { Terminale = T, Cd_Operatore = Op, ComputerName = device.S("ComputerName"), Cd_DO = "DDT" }).Select(r => r.S("Modulo")));
        int rl = CaptureTests.NewCapture("DDT", "C0001"), tr = TransferInventoryTests.NewTransfer("E-01", "TI");
        // Queuing a command that names a capture and a transfer to close returns the capture's Id.
        // Afterwards the capture refuses new lines and the transfer is no longer listed for
        // editing. An unknown listener gives -1.
        var queued = Rows("Moovi.aspx/ListenerCoda_Add", new { Terminale = T, Cd_Operatore = Op, Cd_xMOListener = "STAMPA1", Comando = "STAMPA DDT", Id_xMORL2Close = rl, Id_xMOTR2Close = tr })[0];
        Assert.Equal(rl, (int)queued["Id_xMORL"]);
        Assert.Equal(-1, (int)CaptureTests.AddLine(rl, "OLIO1L", 1)["Result"]);
        Assert.Empty(Rows("Moovi.aspx/xmofn_xMOTR_To_Edit", new { Terminale = T, Cd_Operatore = Op, Id_xMOTR = tr }));
        Assert.Equal(-1, (int)Rows("Moovi.aspx/ListenerCoda_Add", new { Terminale = T, Cd_Operatore = Op, Cd_xMOListener = "NONESISTE", Comando = "X" })[0]["Result"]);

        // Takes the count first because earlier tests may already have written {START} lines. It
        // then polls up to 50 times at 200 ms, about 10 seconds, for exactly one more.
        int starts = Starts();
        D("Moovi.aspx/ListenerCoda_WakeUp", new { IP = device.S("IP"), Port = (int)device["Porta"], Id_xMOListenerCoda = (int)queued["Id_xMOListenerCoda"] });
        for (int i = 0; i < 50 && Starts() == starts; i++) Thread.Sleep(200);
        Assert.Equal(starts + 1, Starts());
    }

    [Fact]
    public void WakeUpWithoutAQueuedCommandSendsNothing()
    {
        // Queue Id 0 names no command, so after a 2.5 second wait the number of {START} lines must
        // be unchanged.
        int starts = Starts();
        D("Moovi.aspx/ListenerCoda_WakeUp", new { IP = "127.0.0.1", Port = 9100, Id_xMOListenerCoda = 0 });
        Thread.Sleep(2500);
        Assert.Equal(starts, Starts());
    }
}
