-- Tables of the school database that FormRevisaKardex and FormRevisarPorBloques read, with the
-- columns that their queries name.
CREATE TABLE dbo.Carreras (
    clave_carrera varchar(10) NOT NULL PRIMARY KEY,
    nombrecorto varchar(20) NULL,
    nombre varchar(150) NULL,
    clave_grado varchar(1) NULL
);

CREATE TABLE dbo.AlumnosCarreras (
    clave_unica varchar(20) NOT NULL,
    clave_carrera varchar(10) NOT NULL,
    clave_plan_estudios varchar(10) NOT NULL,
    Clave_Area_Especializacion varchar(10) NULL,
    clave_grado varchar(1) NULL,
    generacion numeric(4, 0) NULL,
    PRIMARY KEY (clave_unica, clave_carrera, clave_plan_estudios)
);

CREATE TABLE dbo.PlanesEstudios (
    clave_plan_estudios varchar(10) NOT NULL,
    clave_carrera varchar(10) NOT NULL,
    Regularizacion_materia numeric(3, 0) NULL,
    Regularizaciones_plan numeric(3, 0) NULL,
    PRIMARY KEY (clave_plan_estudios, clave_carrera)
);

CREATE TABLE dbo.Materias (
    clave_materia varchar(10) NOT NULL PRIMARY KEY,
    clave_habitat varchar(10) NULL,
    nombre varchar(150) NULL
);

CREATE TABLE dbo.MateriasxPlanEstudio (
    clave_materia varchar(10) NOT NULL,
    clave_plan_estudios varchar(10) NOT NULL,
    clave_carrera varchar(10) NOT NULL,
    Clave_Area_Especializacion varchar(10) NOT NULL,
    PRIMARY KEY (clave_materia, clave_plan_estudios, clave_carrera, Clave_Area_Especializacion)
);

CREATE TABLE dbo.Kardex (
    id int NOT NULL PRIMARY KEY,
    clave_unica varchar(20) NOT NULL,
    cve_carrera varchar(10) NOT NULL,
    cve_plan_estudios varchar(10) NOT NULL,
    clave_materia varchar(10) NOT NULL,
    clave_ciclo_escolar varchar(9) NOT NULL,
    periodo varchar(2) NOT NULL,
    clave_tipo_examen numeric(1, 0) NOT NULL,
    mesregularizacion numeric(2, 0) NULL,
    numero_oportunidad varchar(2) NULL,
    estado_materia varchar(1) NULL,
    calificacion varchar(5) NULL
);
