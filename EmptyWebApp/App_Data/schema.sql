-- The app's database: departamentos, their municipios, and personas with the municipio of their
-- cédula. The app adds and edits departamentos; the municipios and personas below are its data.
CREATE TABLE Departamentos (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Nombre TEXT NOT NULL
);

CREATE TABLE Municipios (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Nombre TEXT NOT NULL,
    DepartamentoId INTEGER NOT NULL REFERENCES Departamentos (Id)
);

CREATE TABLE Personas (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Nombres TEXT NOT NULL,
    CedulaNumero TEXT,
    CedulaMunicipioId INTEGER REFERENCES Municipios (Id)
);

INSERT INTO Departamentos (Id, Nombre) VALUES (1, 'Antioquia'), (2, 'Cundinamarca'), (3, 'Santander');
INSERT INTO Municipios (Id, Nombre, DepartamentoId) VALUES
    (1, 'Medellín', 1), (2, 'Envigado', 1), (3, 'Bogotá', 2), (4, 'Soacha', 2), (5, 'Bucaramanga', 3);
INSERT INTO Personas (Id, Nombres, CedulaNumero, CedulaMunicipioId) VALUES
    (1, 'Ana María Restrepo', '43512876', 1), (2, 'Carlos Pérez', '80123456', 3), (3, 'Luisa Gómez', NULL, NULL);
