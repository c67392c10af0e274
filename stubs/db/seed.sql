-- Seed of the database stand-in: one invented company, Borgoverde Distribuzione.
insert into Version values (1, '1218.5'), (2, '1218.9'), (3, '1219.2');
-- Passwords are the upper-case SHA-256 hex of 'segreto' (MARIO) and 'magazzino' (LUCA).
insert into Operatore values ('MARIO', 'Mario Rossetti', '5567ECDEA32955E7DB7B34381A0FE4C38003BFE44915795C6D67DD5C58D173E1'),
    ('LUCA', 'Luca Ferretti', 'F37173137AA2F58480CB83FBBACCEFFD2439D8ABBE8C099B899E20E032AD66CE');
insert into xMOTerminale values ('TERM01', 'Palmare banco 1'), ('TERM02', 'Palmare banchina');
insert into xMOImpostazioniWeb values (1, 'Borgoverde Distribuzione Srl', 'MG1', 'UM', 1, 30);
insert into xMOMenu values (1, 'Ricezione merce', 'DO', 'DDF', 'truck', '#2e7d32'),
    (2, 'Trasferimenti interni', 'TI', null, 'arrows', '#1565c0'),
    (3, 'Inventario', 'INM', null, 'list', '#ef6c00');
insert into DO values
    ('DDF', 'DDT fornitore', 'DO', 'F', 0, '<rows><row><Campo>xLottoFornitore</Campo><Descrizione>Lotto fornitore</Descrizione><Obbligatorio>1</Obbligatorio></row><row><Campo>xNote</Campo><Descrizione>Note di ricezione</Descrizione><Obbligatorio>0</Obbligatorio></row></rows>'),
    ('DDT', 'DDT cliente', 'DO', 'C', 1, ''),
    ('OVC', 'Ordine cliente', 'PR', 'C', 1, null),
    ('SPE', 'Spedizione', 'SP', 'C', 1, '');
insert into xMOOperatoreDO values ('MARIO', 'DDF'), ('MARIO', 'DDT'), ('MARIO', 'OVC'), ('MARIO', 'SPE'), ('LUCA', 'DDF');
insert into xMOLinea values ('L01', 'Linea confezionamento', null), ('L02', 'Linea etichettatura', 'MARIO'), ('L03', 'Linea pallet', 'LUCA');
insert into xMOListener values ('STAMPA1', 'Stampante ufficio spedizioni', null, '127.0.0.1', 9100), ('STAMPA2', 'Stampante banchina', 'TERM02', '127.0.0.1', 9101);
