-- Stand-in for the ERP database's routines (SQL Server functions xmofn_ and procedures xmosp_), each
-- under a line "-- name: ROUTINE(@formal, ...)". A function is one select, put in place of its call
-- with each formal bound to the call's argument; a procedure's statements run with the parameters
-- the command sends, and its last result set is the answer.

-- name: xmosp_LogIn
select o.Cd_Operatore, o.Descrizione, t.Terminale, t.Descrizione as TerminaleDescrizione
from Operatore o join xMOTerminale t on t.Terminale = @Terminale
where o.Cd_Operatore = @Cd_Operatore and o.Password = @Password;

-- name: xmofn_DO(@Terminale, @Cd_Operatore)
select d.Cd_DO, d.Descrizione, d.xCd_xMOProgramma, d.CliFor, d.PkLstEnabled, d.xMOExtFld
from DO d join xMOOperatoreDO od on od.Cd_DO = d.Cd_DO
where od.Cd_Operatore = @Cd_Operatore and exists (select 1 from xMOTerminale where Terminale = @Terminale)

-- name: xmofn_xMOLinea(@Terminale, @Cd_Operatore)
select Cd_xMOLinea, Descrizione from xMOLinea where ifnull(Cd_Operatore, @Cd_Operatore) = @Cd_Operatore

-- name: xmofn_xMOListener(@Terminale, @Cd_Operatore)
select Cd_xMOListener, Descrizione, IP, Porta from xMOListener where ifnull(Terminale, @Terminale) = @Terminale
