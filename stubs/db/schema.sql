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
