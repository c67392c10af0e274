-- Stand-in for the ERP database's tables (SQL Server), as SQLite tables and views. Column types use
-- SQL Server's names: the stand-in answers each column with the type declared here for its name.
create table Version (Id_Version INTEGER PRIMARY KEY, DbFullVersion NVARCHAR(20));
create table Operatore (Cd_Operatore NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), Password NVARCHAR(64));
create table xMOTerminale (Terminale NVARCHAR(50) PRIMARY KEY, Descrizione NVARCHAR(80));
create table xMOImpostazioniWeb (Id_xMOImpostazioniWeb INTEGER PRIMARY KEY, Ragione_Sociale NVARCHAR(80), Cd_MG_Default NVARCHAR(20), xMOUmDef NVARCHAR(2), LetturaContinua BIT, TimeoutSecondi INT);
create table xMOMenu (Id_xMOMenu INTEGER PRIMARY KEY, Descrizione NVARCHAR(80), xCd_xMOProgramma NVARCHAR(10), Cd_DO NVARCHAR(3), Icona NVARCHAR(40), Colore NVARCHAR(10));
create table DO (Cd_DO NVARCHAR(3) PRIMARY KEY, Descrizione NVARCHAR(80), xCd_xMOProgramma NVARCHAR(10), CliFor NVARCHAR(1), PkLstEnabled BIT, xMOExtFld NVARCHAR(4000));
create table xMOOperatoreDO (Cd_Operatore NVARCHAR(20), Cd_DO NVARCHAR(3));
create table xMOLinea (Cd_xMOLinea NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), Cd_Operatore NVARCHAR(20));
create table xMOListener (Cd_xMOListener NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), Terminale NVARCHAR(50), IP NVARCHAR(40), Porta INT);
create table ARMisura (Cd_ARMisura NVARCHAR(2) PRIMARY KEY, Descrizione NVARCHAR(40));
create view xmovs_ARMisura as select Cd_ARMisura, Descrizione from ARMisura;
create table AR (Cd_AR NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), Cd_ARMisura NVARCHAR(2), Fittizio BIT, Lotti BIT);
create table ARARMisura (Cd_AR NVARCHAR(20), Cd_ARMisura NVARCHAR(2), TipoARMisura NVARCHAR(1), UMFatt DECIMAL(18,6), Ordine INT);
create table ARAlias (Alias NVARCHAR(40) PRIMARY KEY, Cd_AR NVARCHAR(20), Cd_ARMisura NVARCHAR(2));
create table ARCodCF (Cd_AR NVARCHAR(20), Cd_CF NVARCHAR(20), ARCodCF NVARCHAR(40), Descrizione NVARCHAR(80));
create table ARLotto (Cd_AR NVARCHAR(20), Cd_ARLotto NVARCHAR(20), DataScadenza DATETIME);
create table CF (Cd_CF NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), TipoCF NVARCHAR(1), Indirizzo NVARCHAR(80), Localita NVARCHAR(60));
create view xmovs_CF as select * from CF;
create table CFDest (Cd_CFDest NVARCHAR(20) PRIMARY KEY, Cd_CF NVARCHAR(20), Descrizione NVARCHAR(80), Indirizzo NVARCHAR(80), Localita NVARCHAR(60));
create view xmovs_CFDest as select * from CFDest;
create table DOSottoCommessa (Cd_DOSottoCommessa NVARCHAR(20) PRIMARY KEY, Cd_CF NVARCHAR(20), Descrizione NVARCHAR(80));
create table DOCaricatore (Cd_DOCaricatore NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), Targa NVARCHAR(20));
create table MG (Cd_MG NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80));
create table MGUbicazione (Cd_MG NVARCHAR(20), Cd_MGUbicazione NVARCHAR(20), Descrizione NVARCHAR(80), Capienza DECIMAL(18,3), PRIMARY KEY (Cd_MG, Cd_MGUbicazione));
create table MGEsercizio (Cd_MGEsercizio NVARCHAR(4) PRIMARY KEY, Descrizione NVARCHAR(40), DataInizio DATETIME, DataFine DATETIME, Chiuso BIT);
-- The stock: one row per item, store, bin, lot and sub-order.
create table MGGiac (Cd_MGEsercizio NVARCHAR(4), Cd_AR NVARCHAR(20), Cd_MG NVARCHAR(20), Cd_MGUbicazione NVARCHAR(20), Cd_ARLotto NVARCHAR(20), Cd_DOSottoCommessa NVARCHAR(20), Quantita DECIMAL(18,3));
create table xMOBC (Cd_xMOBC NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), Tipo INT, Cd_Tipo NVARCHAR(20), Detail BIT, Posizione INT);
create table xMOBCStruttura (Cd_xMOBC NVARCHAR(20), Codice NVARCHAR(20), Ordine INT, CampoDb NVARCHAR(40), AI NVARCHAR(4), LunghezzaMin INT, LunghezzaMax INT);
create table xMODOBC (Cd_DO NVARCHAR(3), Cd_xMOBC NVARCHAR(20), OrdineBC INT);
-- ERP documents (headers and lines) and which document types may be picked into which.
create table DOTes (Id_DOTes INTEGER PRIMARY KEY, Cd_DO NVARCHAR(3), NumeroDoc INT, DataDoc DATETIME, DataConsegna DATETIME, Cd_CF NVARCHAR(20), Cd_CFDest NVARCHAR(20), Cd_DOSottoCommessa NVARCHAR(20), Cd_MG_P NVARCHAR(20), Cd_MG_A NVARCHAR(20), Cd_xMOCodSpe NVARCHAR(20), xListaCarico NVARCHAR(20), NotePiede NVARCHAR(200), Stampato BIT);
create table DORig (Id_DORig INTEGER PRIMARY KEY, Id_DOTes INT, Riga INT, Cd_AR NVARCHAR(20), Cd_ARMisura NVARCHAR(2), Cd_ARLotto NVARCHAR(20), Cd_MG_P NVARCHAR(20), Cd_MGUbicazione_P NVARCHAR(20), Cd_MG_A NVARCHAR(20), Cd_MGUbicazione_A NVARCHAR(20), Qta DECIMAL(18,3), QtaEvadibile DECIMAL(18,3));
create view xmovs_DOTes as select t.*, c.Descrizione as CF_Descrizione from DOTes t left join CF c on c.Cd_CF = t.Cd_CF;
create view xmovs_DORig as select r.*, a.Descrizione as AR_Descrizione from DORig r left join AR a on a.Cd_AR = r.Cd_AR;
create table DODOPrel (Cd_DO NVARCHAR(3), Cd_DO_Prelevabile NVARCHAR(3));
-- Document capture (RL): a header with its read lines, and the ERP documents picked into it.
create table xMORL (Id_xMORL INTEGER PRIMARY KEY AUTOINCREMENT, Terminale NVARCHAR(50), Cd_Operatore NVARCHAR(20), Cd_DO NVARCHAR(3), DataDoc DATETIME, Cd_CF NVARCHAR(20), Cd_CFDest NVARCHAR(20),
    Cd_xMOLinea NVARCHAR(20), NumeroDocRif NVARCHAR(20), DataDocRif DATETIME, Cd_MG_P NVARCHAR(20), Cd_MG_A NVARCHAR(20), Cd_DOSottoCommessa NVARCHAR(20), Stato INT default 0,
    Targa NVARCHAR(20), Cd_DOCaricatore NVARCHAR(20), PesoExtraMks DECIMAL(18,3), VolumeExtraMks DECIMAL(18,3), NotePiede NVARCHAR(200), Cd_xMOCodSpe NVARCHAR(20));
create table xMORLRig (Id_xMORLRig INTEGER PRIMARY KEY AUTOINCREMENT, Id_xMORL INT, Cd_AR NVARCHAR(20) NOT NULL, Cd_MG_P NVARCHAR(20), Cd_MGUbicazione_P NVARCHAR(20), Cd_MG_A NVARCHAR(20), Cd_MGUbicazione_A NVARCHAR(20),
    Cd_ARLotto NVARCHAR(20), DataScadenza DATETIME, Matricola NVARCHAR(40), Cd_ARMisura NVARCHAR(2), UMFatt DECIMAL(18,6), Quantita DECIMAL(18,3), Barcode NVARCHAR(80), Cd_DOSottoCommessa NVARCHAR(20),
    PackListRef NVARCHAR(20), Id_DORig INT, ExtFld NVARCHAR(4000), DataOra DATETIME default current_timestamp);
create table xMORLPrelievo (Id_xMORL INT, Id_DOTes INT);
create table Sscc (Sscc NVARCHAR(18) PRIMARY KEY, Cd_AR NVARCHAR(20), Cd_ARLotto NVARCHAR(20), Quantita DECIMAL(18,3));
create view xmovs_xMORL as select r.*, d.Descrizione as DO_Descrizione, c.Descrizione as CF_Descrizione from xMORL r left join DO d on d.Cd_DO = r.Cd_DO left join CF c on c.Cd_CF = r.Cd_CF;
create view xmovs_xMORLRig as select r.*, a.Descrizione as AR_Descrizione from xMORLRig r left join AR a on a.Cd_AR = r.Cd_AR;
-- Types of columns that routines compute rather than read from a table.
create table xMOTipiCalcolati (Selezionato BIT, DefaultMisura BIT, QtaAssegnabile DECIMAL(18,3));
-- Shipments, loading lists and packing-list packages.
create table xMOCodSpe (Cd_xMOCodSpe NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), DataSpedizione DATETIME, Cd_DOCaricatore NVARCHAR(20));
create table xListaCarico (xListaCarico NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), DataCarico DATETIME, Targa NVARCHAR(20));
create table xMOUniLog (Cd_xMOUniLog NVARCHAR(20) PRIMARY KEY, Descrizione NVARCHAR(80), PesoTaraMks DECIMAL(18,3), AltezzaMks DECIMAL(18,3), LunghezzaMks DECIMAL(18,3), LarghezzaMks DECIMAL(18,3));
create table xMORLPackListRef (Id_xMORLPackListRef INTEGER PRIMARY KEY AUTOINCREMENT, Id_xMORL INT, PackListRef NVARCHAR(20), Cd_xMOUniLog NVARCHAR(20), PesoTaraMks DECIMAL(18,3),
    PesoNettoMks DECIMAL(18,3), PesoLordoMks DECIMAL(18,3), AltezzaMks DECIMAL(18,3), LunghezzaMks DECIMAL(18,3), LarghezzaMks DECIMAL(18,3));
-- Internal transfers and put-away (TR): a header with pick (P) lines, drop (A) lines and planned drops (T).
create table xMOTR (Id_xMOTR INTEGER PRIMARY KEY AUTOINCREMENT, Terminale NVARCHAR(50), Cd_Operatore NVARCHAR(20), Descrizione NVARCHAR(80), DataMov DATETIME, Cd_MG_P NVARCHAR(20), Cd_MGUbicazione_P NVARCHAR(20),
    Cd_MG_A NVARCHAR(20), Cd_MGUbicazione_A NVARCHAR(20), Cd_DOSottoCommessa NVARCHAR(20), Cd_xMOProgramma NVARCHAR(10), Stato INT default 0);
create table xMOTRRig_P (Id_xMOTRRig_P INTEGER PRIMARY KEY AUTOINCREMENT, Id_xMOTR INT, Cd_AR NVARCHAR(20), Cd_ARLotto NVARCHAR(20), Quantita DECIMAL(18,3), Cd_ARMisura NVARCHAR(2),
    Cd_MG_P NVARCHAR(20), Cd_MGUbicazione_P NVARCHAR(20), Cd_DOSottoCommessa NVARCHAR(20), Id_DORig INT);
create table xMOTRRig_A (Id_xMOTRRig_A INTEGER PRIMARY KEY AUTOINCREMENT, Id_xMOTR INT, Id_xMOTRRig_P INT, Quantita DECIMAL(18,3), Cd_ARMisura NVARCHAR(2), Cd_MG_A NVARCHAR(20), Cd_MGUbicazione_A NVARCHAR(20));
create table xMOTRRig_T (Id_xMOTRRig_T INTEGER PRIMARY KEY AUTOINCREMENT, Id_xMOTR INT, Id_xMOTRRig_P INT, Quantita DECIMAL(18,3), Cd_MG_A NVARCHAR(20), Cd_MGUbicazione_A NVARCHAR(20));
create view xmovs_xMOTRRig_P as select p.*, a.Descrizione as AR_Descrizione from xMOTRRig_P p left join AR a on a.Cd_AR = p.Cd_AR;
create view xmovs_xMOTRRig_A as select r.*, p.Cd_AR, p.Cd_ARLotto, a.Descrizione as AR_Descrizione
    from xMOTRRig_A r join xMOTRRig_P p on p.Id_xMOTRRig_P = r.Id_xMOTRRig_P left join AR a on a.Cd_AR = p.Cd_AR;
-- Inventory counts (IN) and their lines.
create table xMOIN (Id_xMOIN INTEGER PRIMARY KEY AUTOINCREMENT, Terminale NVARCHAR(50), Cd_Operatore NVARCHAR(20), Descrizione NVARCHAR(80), Cd_MGEsercizio NVARCHAR(4), DataOra DATETIME,
    Cd_MG NVARCHAR(20), Cd_MGUbicazione NVARCHAR(20), Stato INT default 0);
create table xMOINRig (Id_xMOINRig INTEGER PRIMARY KEY AUTOINCREMENT, Id_xMOIN INT, Cd_AR NVARCHAR(20), Cd_MG NVARCHAR(20), Cd_MGUbicazione NVARCHAR(20), Cd_ARLotto NVARCHAR(20),
    Cd_DOSottoCommessa NVARCHAR(20), QtaGiacenza DECIMAL(18,3), QtaRilevata DECIMAL(18,3), Movimentato BIT default 0);
-- Production: work-order activities (BL) with their materials, the handheld's transfers of material to an activity
-- (xMOPRTR and its lines), the ERP's transfer activities that close them (PRTRAttivita) and internal stock movements.
create table PRBLAttivita (Id_PrBLAttivita INTEGER PRIMARY KEY, Cd_AR NVARCHAR(20), Quantita DECIMAL(18,3), Cd_xMOLinea NVARCHAR(20), Cd_PrRisorsa NVARCHAR(20),
    Cd_MG NVARCHAR(20), Cd_MGUbicazione NVARCHAR(20));
create table PRBLMateriale (Id_PrBLMateriale INTEGER PRIMARY KEY, Id_PrBLAttivita INT, Cd_AR NVARCHAR(20), Cd_ARMisura NVARCHAR(2), Consumo DECIMAL(18,6));
create table xMOPRTR (Id_xMOPRTR INTEGER PRIMARY KEY AUTOINCREMENT, Id_PrBLAttivita INT, Terminale NVARCHAR(50), Cd_Operatore NVARCHAR(20), Id_PrTrAttivita INT);
create table xMOPRTRRig (Id_xMOPRTRRig INTEGER PRIMARY KEY AUTOINCREMENT, Id_xMOPRTR INT, Id_PrBLMateriale INT, Cd_ARLotto NVARCHAR(20), Quantita DECIMAL(18,3),
    Cd_ARMisura NVARCHAR(2), FattoreToUM1 DECIMAL(18,6), Cd_MG_P NVARCHAR(20), Cd_MGUbicazione_P NVARCHAR(20), Mancante BIT, Note NVARCHAR(200));
create table PRTRAttivita (Id_PrTrAttivita INTEGER PRIMARY KEY AUTOINCREMENT, Id_PrBLAttivita INT, Cd_PrRisorsa NVARCHAR(20), PercTrasferita DECIMAL(18,3),
    DataOra DATETIME default current_timestamp);
create table MgMovInt (Id_MgMovInt INTEGER PRIMARY KEY AUTOINCREMENT, Cd_AR NVARCHAR(20), Cd_ARLotto NVARCHAR(20), Cd_MG_P NVARCHAR(20), Cd_MGUbicazione_P NVARCHAR(20),
    Cd_MG_A NVARCHAR(20), Cd_MGUbicazione_A NVARCHAR(20), Quantita_P DECIMAL(18,3), Quantita_A DECIMAL(18,3), Note NVARCHAR(200));
-- A movement takes its quantity out of the source bin and, when it has one, into the destination bin.
create trigger MgMovInt_MGGiac after insert on MgMovInt begin
    insert into MGGiac (Cd_MGEsercizio, Cd_AR, Cd_MG, Cd_MGUbicazione, Cd_ARLotto, Quantita)
    select (select max(Cd_MGEsercizio) from MGEsercizio where Chiuso = 0), new.Cd_AR, new.Cd_MG_P, new.Cd_MGUbicazione_P, new.Cd_ARLotto, -new.Quantita_P
    union all select (select max(Cd_MGEsercizio) from MGEsercizio where Chiuso = 0), new.Cd_AR, new.Cd_MG_A, new.Cd_MGUbicazione_A, new.Cd_ARLotto, new.Quantita_A
    where new.Cd_MG_A is not null;
end;
-- Consumption: from when a production line uses an item and lot.
create table xMOConsumo (Id_xMOConsumo INTEGER PRIMARY KEY AUTOINCREMENT, Terminale NVARCHAR(50), Cd_Operatore NVARCHAR(20), Cd_xMOLinea NVARCHAR(20), DataOra DATETIME,
    Cd_AR NVARCHAR(20), Cd_ARLotto NVARCHAR(20), Id_xMORL INT);
-- Print listeners: the PCs they run on (devices), the document modules they print and their command queue.
create table xMOListenerDevice (Cd_xMOListener NVARCHAR(20), ComputerName NVARCHAR(40), Descrizione NVARCHAR(80), IP NVARCHAR(40), Porta INT);
create table xMOListenerModulo (Cd_xMOListener NVARCHAR(20), Cd_DO NVARCHAR(3), Modulo NVARCHAR(80), Copie INT);
create table xMOListenerCoda (Id_xMOListenerCoda INTEGER PRIMARY KEY AUTOINCREMENT, Cd_xMOListener NVARCHAR(20), Terminale NVARCHAR(50), Cd_Operatore NVARCHAR(20),
    Comando NVARCHAR(4000), Id_xMORL INT, Id_xMOTR INT, DataOra DATETIME default current_timestamp);
