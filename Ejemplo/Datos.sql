-- Sample data for src/Esquema.sql. A001's kardex has errors, A002's is correct and A003, of
-- another generation, has a wrong attempt number.
INSERT INTO dbo.Carreras (clave_carrera, nombrecorto, nombre, clave_grado) VALUES ('101', 'LAE', 'LICENCIATURA EN ADMINISTRACION', 'L');
INSERT INTO dbo.Carreras (clave_carrera, nombrecorto, nombre, clave_grado) VALUES ('501', 'MAE', 'MAESTRIA EN ADMINISTRACION', 'M');

INSERT INTO dbo.PlanesEstudios (clave_plan_estudios, clave_carrera, Regularizacion_materia, Regularizaciones_plan) VALUES ('2010', '101', 2, 4);

INSERT INTO dbo.Materias (clave_materia, clave_habitat, nombre) VALUES ('M01', 'ADM01', 'CONTABILIDAD I');
INSERT INTO dbo.Materias (clave_materia, clave_habitat, nombre) VALUES ('M02', 'ADM02', 'MATEMATICAS I');
INSERT INTO dbo.Materias (clave_materia, clave_habitat, nombre) VALUES ('M03', 'ADM03', 'ECONOMIA I');
INSERT INTO dbo.Materias (clave_materia, clave_habitat, nombre) VALUES ('M04', 'ADM04', 'DERECHO I');

INSERT INTO dbo.MateriasxPlanEstudio (clave_materia, clave_plan_estudios, clave_carrera, Clave_Area_Especializacion) VALUES ('M01', '2010', '101', '0');
INSERT INTO dbo.MateriasxPlanEstudio (clave_materia, clave_plan_estudios, clave_carrera, Clave_Area_Especializacion) VALUES ('M02', '2010', '101', '0');
INSERT INTO dbo.MateriasxPlanEstudio (clave_materia, clave_plan_estudios, clave_carrera, Clave_Area_Especializacion) VALUES ('M03', '2010', '101', '0');
INSERT INTO dbo.MateriasxPlanEstudio (clave_materia, clave_plan_estudios, clave_carrera, Clave_Area_Especializacion) VALUES ('M04', '2010', '101', '0');

INSERT INTO dbo.AlumnosCarreras (clave_unica, clave_carrera, clave_plan_estudios, Clave_Area_Especializacion, clave_grado, generacion) VALUES ('A001', '101', '2010', '0', 'L', 2015);
INSERT INTO dbo.AlumnosCarreras (clave_unica, clave_carrera, clave_plan_estudios, Clave_Area_Especializacion, clave_grado, generacion) VALUES ('A002', '101', '2010', '0', 'L', 2015);
INSERT INTO dbo.AlumnosCarreras (clave_unica, clave_carrera, clave_plan_estudios, Clave_Area_Especializacion, clave_grado, generacion) VALUES ('A003', '101', '2010', '0', 'L', 2016);

-- A001: M01 failed with status A and retaken as attempt 1 (should be 2); M02 make-up numbered
-- 2 (should be 1); M03 repeated; M04 with a grade out of format.
INSERT INTO dbo.Kardex VALUES (1, 'A001', '101', '2010', 'M01', '2015-2016', 'S1', 1, 0, '1', 'A', '5');
INSERT INTO dbo.Kardex VALUES (2, 'A001', '101', '2010', 'M01', '2015-2016', 'S2', 1, 0, '1', 'A', '8');
INSERT INTO dbo.Kardex VALUES (3, 'A001', '101', '2010', 'M02', '2015-2016', 'S1', 1, 0, '1', 'R', '4');
INSERT INTO dbo.Kardex VALUES (4, 'A001', '101', '2010', 'M02', '2015-2016', 'S1', 4, 11, '2', 'A', '7');
INSERT INTO dbo.Kardex VALUES (5, 'A001', '101', '2010', 'M03', '2015-2016', 'S1', 1, 0, '1', 'A', '9');
INSERT INTO dbo.Kardex VALUES (6, 'A001', '101', '2010', 'M03', '2015-2016', 'S1', 1, 0, '1', 'A', '9');
INSERT INTO dbo.Kardex VALUES (7, 'A001', '101', '2010', 'M04', '2015-2016', 'S2', 1, 0, '1', 'R', 'XX');
-- A002: correct kardex.
INSERT INTO dbo.Kardex VALUES (8, 'A002', '101', '2010', 'M01', '2015-2016', 'S1', 1, 0, '1', 'A', '9');
INSERT INTO dbo.Kardex VALUES (9, 'A002', '101', '2010', 'M02', '2015-2016', 'S1', 1, 0, '1', 'R', 'NP');
INSERT INTO dbo.Kardex VALUES (10, 'A002', '101', '2010', 'M03', '2015-2016', 'S2', 1, 0, '1', 'A', 'AC');
-- A003: first sitting of M01 recorded as attempt 2.
INSERT INTO dbo.Kardex VALUES (11, 'A003', '101', '2010', 'M01', '2016-2017', 'S1', 1, 0, '2', 'A', '8');
