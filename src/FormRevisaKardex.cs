/*
 * Checks one student's kardex records against the plan's limits and shows each faulty record in a
 * grid, letting the user rewrite wrong opportunity numbers in the database. Loading the form
 * starts a short timer whose tick runs revisaKardex: it reads the plan limits, fetches the kardex
 * rows in a fixed order and walks them once with running counters, sending every finding to
 * errorEncontrado. errorEncontrado and asignaErrorEnGrid build grid rows whose hidden columns keep
 * the keys that the single-row and bulk correction paths later pass to
 * corrigeNumOportunidadIndividual. The form closes itself when no errors were found, and its
 * public flags report afterwards whether it closed and whether data changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data;

namespace RevisaKardex
{
    public partial class FormRevisaKardex : Form
    {
        
        /// <summary>
        /// Each value's number also names the placeholder "~n~" written into the observations cell,
        /// so these numbers must stay in step with the placeholders in errorEncontrado and
        /// limpiaCasosNoUsadosEnGrid.
        /// </summary>
        private enum TipoError
        {
            RegistroRepetido = 1,
            FormatoCalificacion = 2,
            EstatusMateria = 3,
            NumeroOportunidad = 4,
            NumeroOportunidadRegu = 5,
            ExcedeMaxRegus_xMat = 6,
            ExcedeMaxRegus_xCarr = 7,
            ExcedeMaxOportunidades_xMat = 8
        }

        /// <summary>
        /// Filters received by the constructor; they are read-only after construction and feed
        /// every query.
        /// </summary>
        private string CADENA_CONEXION = "";
        private string CLAVE_UNICA = "";
        private string CLAVE_CARRERA = "";
        private string CLAVE_PLAN_ESTUDIOS = "";
        private string CLAVE_AREA_ESPECIALIZACION = "";
        private string CICLO_INI = "";
        private string CICLO_FIN = "";

        /// <summary>
        /// Limits loaded by obtenCtes; they stay 0 when the plan has no row, and then every type 4
        /// record is reported as over both limits, because the regularization counters start at 1.
        /// </summary>
        private int TOT_REGS_X_MAT = 0;
        private int TOT_REGS_X_CARR = 0;
        /// <summary>
        /// Key (materia, ciclo, periodo, mes, exam type) of the grid row written last;
        /// errorEncontrado compares against it to decide between adding a row and adding to the
        /// last one.
        /// </summary>
        private string CLAVE_MATERIA_ACTUAL = "";
        /// <summary>
        /// Number of grid rows whose hidden "pendiente" cell is "1", meaning a corrected
        /// opportunity number is shown but not yet written; the bulk button is visible only while
        /// this is above zero.
        /// </summary>
        private int MODIFICACIONES_PENDIENTES = 0;
        /// <summary>
        /// Public flags: CERRADO becomes true in FormClosing, and NECESARIO_ACTUALIZAR becomes true
        /// after a correction is attempted from the grid.
        /// </summary>
        public bool CERRADO = false;
        public bool NECESARIO_ACTUALIZAR = false;

        /// <summary>
        /// InitializeComponent must run before the fields are set, since the designer builds the
        /// grid, timers and handlers that later steps use.
        /// </summary>
        public FormRevisaKardex(string cadena_conexion, string clave_unica, string clave_carrera, string clave_plan_estudios, string clave_area_especializacion, string ciclo_ini, string ciclo_fin)
        {
            InitializeComponent();
            CADENA_CONEXION = cadena_conexion;
            CLAVE_UNICA = clave_unica;
            CLAVE_CARRERA = clave_carrera;
            CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            CICLO_INI = ciclo_ini;
            CICLO_FIN = ciclo_fin;
        }


        private void FormRevisaKardex_Load(object sender, EventArgs e)
        {
            CERRADO = false;
            // The check runs on the first timer tick (20 ms, per the designer) instead of inside
            // Load, so the form and its waiting picture are already showing while the queries
            // block the UI thread.
            timerInicia.Start();
        }

        private void timerInicia_Tick(object sender, EventArgs e)
        {
            // Stopped first so the check runs only once even though the timer would keep ticking.
            timerInicia.Stop();
            revisaKardex();
            pictureBoxEspera.Visible = false;
            // An empty grid means no record produced an error; the "correct" label is shown and
            // the 700 ms timer then closes the form.
            if (dataGridViewErrores.Rows.Count == 0)
            {
                labelTodoBien.Visible = true;
                timerAutocerrado.Start();
            }
        }

        private void timerAutocerrado_Tick(object sender, EventArgs e)
        {
            // Stops before closing so Close is requested only once.
            timerAutocerrado.Stop();
            this.Close();
        }
        
        /// <summary>
        /// SqlDataAdapter opens and closes its own connection from the connection string inside
        /// Fill; result rows are appended to the given table. The UPDATE in
        /// corrigeNumOportunidadIndividual also goes through here, where Fill just runs the
        /// statement and adds nothing to the table.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
            adaptador.SelectCommand.Parameters.AddRange(parametros);
            adaptador.Fill(consulta);
        }

        /// <summary>
        /// Every value is passed as a string; a null value becomes DBNull.Value so the parameter is
        /// still sent.
        /// </summary>
        private SqlParameter parametro(string nombre, string valor)
        {
            return new SqlParameter(nombre, (object)valor ?? DBNull.Value);
        }

        private void revisaKardex()
        {
            // Limits must be loaded before the loop, which compares against TOT_REGS_X_MAT and
            // TOT_REGS_X_CARR.
            obtenCtes();

            DataTable kardex = new DataTable();
            obtenKardex(ref kardex);
            
            // Running state of the walk: the current materia, its ciclo+periodo+mes key, and the
            // last exam type seen within that key; the counters hold the expected ordinary
            // opportunity number, the expected regularization number for the materia and the
            // regularization count across the whole career, which is never reset.
            string clave_materia_act = "", ciclo_act = "", clave_exa_act = "";
            int num_oportuni_esp_crit = 1, num_oportuni_esp_regu = 1, tot_regus_esp = 1;

            for (int i = 0; i < kardex.Rows.Count; i++)
            {
                //***************** Control de materia actual 
                if (kardex.Rows[i]["clave_materia"].ToString() != clave_materia_act)
                {
                    // A new materia restarts both per-materia counters at 1; clave_exa_act is
                    // cleared so the first row of the group can never count as repeated.
                    num_oportuni_esp_crit = 1;
                    num_oportuni_esp_regu = 1;
                    clave_materia_act = kardex.Rows[i]["clave_materia"].ToString();
                    ciclo_act = kardex.Rows[i]["clave_ciclo_escolar"].ToString() + kardex.Rows[i]["periodo"].ToString() + kardex.Rows[i]["mes"].ToString();
                    clave_exa_act = "";
                }
                else if (kardex.Rows[i]["clave_ciclo_escolar"].ToString() + kardex.Rows[i]["periodo"].ToString() + kardex.Rows[i]["mes"].ToString() != ciclo_act)
                {
                    // Any change of the combined key, month included, counts as another
                    // opportunity of the same materia. Example: rows of one materia in 2019-2020
                    // S1 and then 2019-2020 S2 expect opportunity 1 and then 2.
                    num_oportuni_esp_crit++;
                    ciclo_act = kardex.Rows[i]["clave_ciclo_escolar"].ToString() + kardex.Rows[i]["periodo"].ToString() + kardex.Rows[i]["mes"].ToString();
                    clave_exa_act = "";
                }

                //***************** Revisión de registro repetido
                if (kardex.Rows[i]["clave_tipo_examen"].ToString() == clave_exa_act) errorEncontrado(kardex.Rows[i], "", TipoError.RegistroRepetido);
                else clave_exa_act = kardex.Rows[i]["clave_tipo_examen"].ToString();

                //***************** Revisión de número de oportunidad y máximos número de oportunidades en las últimas dos oportunidades / número de oportunidades por materia
                if (kardex.Rows[i]["clave_tipo_examen"].ToString() == "1" || kardex.Rows[i]["clave_tipo_examen"].ToString() == "2" || kardex.Rows[i]["clave_tipo_examen"].ToString() == "3")
                {
                    // A third distinct key in one materia gives num_oportuni_esp_crit 3, which is
                    // reported as over the limit even when the opportunity number itself is right.
                    if (kardex.Rows[i]["numero_oportunidad"].ToString() != num_oportuni_esp_crit.ToString()) errorEncontrado(kardex.Rows[i], num_oportuni_esp_crit.ToString(), TipoError.NumeroOportunidad);                                        
                    if (num_oportuni_esp_crit == 3) errorEncontrado(kardex.Rows[i], "", TipoError.ExcedeMaxOportunidades_xMat);                    
                }
                else if (kardex.Rows[i]["clave_tipo_examen"].ToString() == "4")
                {
                    // Regularizations are numbered by their own counter per materia. Example with
                    // TOT_REGS_X_MAT = 2: the third type 4 row of a materia expects 3, and 3 > 2
                    // also reports ExcedeMaxRegus_xMat.
                    if (kardex.Rows[i]["numero_oportunidad"].ToString() != num_oportuni_esp_regu.ToString()) errorEncontrado(kardex.Rows[i], num_oportuni_esp_regu.ToString(), TipoError.NumeroOportunidadRegu);
                    //***************** Revisión de máximos número de regus por materia
                    if (num_oportuni_esp_regu > TOT_REGS_X_MAT) errorEncontrado(kardex.Rows[i], "", TipoError.ExcedeMaxRegus_xMat);

                    //***************** Revisión de máximos número de regus en la carrera
                    if (tot_regus_esp > TOT_REGS_X_CARR) errorEncontrado(kardex.Rows[i], "", TipoError.ExcedeMaxRegus_xCarr);

                    // Both counters advance only after the checks, so the comparisons above see
                    // the 1-based position of the current regularization.
                    num_oportuni_esp_regu++;
                    tot_regus_esp++;
                }

                //***************** Revisión de formato de calificación
                try
                {
                    // Grades come from the query trimmed and upper-cased, with "AC" turned into
                    // "10.0", so "AC" takes the numeric path here. A numeric grade of 6 or more
                    // must have status "A" and a lower one "R"; an out-of-range grade such as 11
                    // reports both a format and, without "A", a status error.
                    decimal calificacion = Convert.ToDecimal(kardex.Rows[i]["calificacion"].ToString());
                    if (calificacion < 0 || calificacion > 10) { errorEncontrado(kardex.Rows[i], "", TipoError.FormatoCalificacion);}
                    //***************** Revisión de estatus materia
                    if (calificacion >= 6 && kardex.Rows[i]["estado_materia"].ToString() != "A") errorEncontrado(kardex.Rows[i], "", TipoError.EstatusMateria);
                    else if (calificacion < 6 && kardex.Rows[i]["estado_materia"].ToString() != "R") errorEncontrado(kardex.Rows[i], "", TipoError.EstatusMateria);
                }
                catch
                {
                    // Any value that does not convert ends up here; only "NP", "SD" and "NA" are
                    // accepted as text, and every non-numeric grade requires status "R".
                    if (kardex.Rows[i]["calificacion"].ToString() != "NP" && kardex.Rows[i]["calificacion"].ToString() != "SD" && kardex.Rows[i]["calificacion"].ToString() != "NA") errorEncontrado(kardex.Rows[i], "", TipoError.FormatoCalificacion);
                    //***************** Revisión de estatus materia
                    if (kardex.Rows[i]["estado_materia"].ToString() != "R") errorEncontrado(kardex.Rows[i], "", TipoError.EstatusMateria);
                }
            }

            // Runs after all rows are processed, because a row's observations are complete only
            // when no later error can add to it.
            limpiaCasosNoUsadosEnGrid();
            if (MODIFICACIONES_PENDIENTES > 0) buttonCambiarTodas.Visible = true;
        }

        private void limpiaCasosNoUsadosEnGrid()
        {
            for (int i=0; i < dataGridViewErrores.Rows.Count;i++)
            {
                // Column 7 is observations. Unused placeholders are removed and the trailing ", "
                // of the last description is trimmed. Example: "Registro Repetido, ~2~Error
                // Estatus Materia, ~4~…~8~" becomes "Registro Repetido, Error Estatus Materia".
                dataGridViewErrores.Rows[i].Cells[7].Value = dataGridViewErrores.Rows[i].Cells[7].Value.ToString().Replace("~1~", "").Replace("~2~", "").Replace("~3~", "").Replace("~4~", "").Replace("~5~", "").Replace("~6~", "").Replace("~7~", "").Replace("~8~", "").TrimEnd(' ', ',');
            }
        }

        private void obtenKardex(ref DataTable kardex)
        {
            // The "mes" expression keeps the make-up month only for exam types 4, 5 and 8. Types
            // 1-3 get an 'N' in front of the month, and the 'N..' replacements turn that into '0'.
            // For example, type 1 with month 11 gives 'N11' and then '0', while type 4 with month
            // 11 stays '11'. 'N10'-'N12' are replaced before 'N1' because otherwise 'N11' would
            // become '01'. The result is cast to int so that months sort as numbers (8 before 10).
            string txt_consulta_kardex = " SELECT                TOP (100) PERCENT dbo.Kardex.id, dbo.Kardex.clave_materia, dbo.Kardex.clave_ciclo_escolar, dbo.Kardex.periodo, "+
 "                       CAST(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR, "+
 "                       dbo.Kardex.clave_tipo_examen), '1', 'N'), '2', 'N'), '3', 'N'), '4', ''), '5', ''), '8', '') + CONVERT(varchar, dbo.Kardex.mesregularizacion), 'N10', '0'), 'N11', '0'), 'N12', '0'), "+
 "                        'N0', '0'), 'N1', '0'), 'N2', '0'), 'N3', '0'), 'N4', '0'), 'N5', '0'), 'N6', '0'), 'N7', '0'), 'N8', '0'), 'N9', '0') AS int) AS mes, dbo.Materias.clave_habitat, "+ 
 "                        dbo.Materias.nombre AS nombre_materia, LTRIM(RTRIM(dbo.Kardex.clave_tipo_examen)) AS clave_tipo_examen, LTRIM(RTRIM(dbo.Kardex.numero_oportunidad)) "+
 "                        AS numero_oportunidad, LTRIM(RTRIM(dbo.Kardex.estado_materia)) AS estado_materia, REPLACE(UPPER(LTRIM(RTRIM(dbo.Kardex.calificacion))), 'AC', '10.0') "+
 "                        AS calificacion "+
"FROM                  dbo.Kardex INNER JOIN "+
 "                       dbo.Materias ON dbo.Kardex.clave_materia = dbo.Materias.clave_materia INNER JOIN "+
 "                       dbo.MateriasxPlanEstudio ON dbo.Materias.clave_materia = dbo.MateriasxPlanEstudio.clave_materia AND "+
 "                        dbo.Kardex.cve_plan_estudios = dbo.MateriasxPlanEstudio.clave_plan_estudios AND dbo.Kardex.cve_carrera = dbo.MateriasxPlanEstudio.clave_carrera "+
 "GROUP BY              dbo.Kardex.id, dbo.Kardex.clave_unica, dbo.MateriasxPlanEstudio.clave_carrera, dbo.MateriasxPlanEstudio.clave_plan_estudios, "+
 "                        dbo.Kardex.clave_ciclo_escolar + ' - ' + dbo.Kardex.periodo, LTRIM(RTRIM(dbo.Kardex.numero_oportunidad)), LTRIM(RTRIM(dbo.Kardex.clave_tipo_examen)), "+
 "                        REPLACE(UPPER(LTRIM(RTRIM(dbo.Kardex.calificacion))), 'AC', '10.0'), dbo.Kardex.clave_materia, dbo.Materias.nombre, dbo.Materias.clave_habitat, "+ 
 "                        dbo.MateriasxPlanEstudio.Clave_Area_Especializacion, dbo.Kardex.clave_ciclo_escolar, dbo.Kardex.periodo, LTRIM(RTRIM(dbo.Kardex.estado_materia)), "+ 
 "                        dbo.Kardex.clave_ciclo_escolar + REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dbo.Kardex.periodo, 'AN', '0'), 'S1', '1'), 'IV', '2'), 'S2', '3'), 'VE', '4'), "+
 "                        REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR, "+
 "                       dbo.Kardex.clave_tipo_examen), '1', 'N'), '2', 'N'), '3', 'N'), '4', ''), '5', ''), '8', '') + CONVERT(varchar, dbo.Kardex.mesregularizacion), 'N10', '0'), 'N11', '0'), 'N12', '0'), "+
 "                        'N0', '0'), 'N1', '0'), 'N2', '0'), 'N3', '0'), 'N4', '0'), 'N5', '0'), 'N6', '0'), 'N7', '0'), 'N8', '0'), 'N9', '0')  HAVING "+
 "                (dbo.Kardex.clave_unica = @clave_unica) AND (dbo.MateriasxPlanEstudio.clave_carrera = @clave_carrera) AND (dbo.MateriasxPlanEstudio.clave_plan_estudios = @clave_plan_estudios" +
                       ") AND (dbo.MateriasxPlanEstudio.Clave_Area_Especializacion = @clave_area_especializacion) AND (dbo.Kardex.clave_ciclo_escolar + ' - ' + dbo.Kardex.periodo >= @ciclo_ini) AND "+
 "                        (dbo.Kardex.clave_ciclo_escolar + ' - ' + dbo.Kardex.periodo <= @ciclo_fin)  ORDER BY "+
 "               dbo.Kardex.clave_materia, dbo.Kardex.clave_ciclo_escolar + REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dbo.Kardex.periodo, 'AN', '0'), 'S1', '1'), 'IV', '2'), "+
 "                        'S2', '3'), 'VE', '4'), mes, clave_tipo_examen, numero_oportunidad, dbo.Kardex.clave_unica ";
            // The same values as the constructor filters; @ciclo_ini and @ciclo_fin are compared
            // as text against "ciclo - periodo" and both ends are included.
            consultaDatos(ref kardex, txt_consulta_kardex,
                parametro("@clave_unica", CLAVE_UNICA),
                parametro("@clave_carrera", CLAVE_CARRERA),
                parametro("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS),
                parametro("@clave_area_especializacion", CLAVE_AREA_ESPECIALIZACION),
                parametro("@ciclo_ini", CICLO_INI),
                parametro("@ciclo_fin", CICLO_FIN));
            
        }

        /// <summary>
        /// Only the first matching plan row is read; the two columns must hold integers, otherwise
        /// Convert.ToInt32 throws out of the load tick.
        /// </summary>
        private void obtenCtes()
        {
            string txt_consulta_ctes = " SELECT     clave_plan_estudios, clave_carrera, Regularizacion_materia, Regularizaciones_plan "+
            " FROM         dbo.PlanesEstudios "+
            " WHERE     (clave_plan_estudios = @clave_plan_estudios) AND (clave_carrera = @clave_carrera) ";
            DataTable ctes = new DataTable();
            consultaDatos(ref ctes, txt_consulta_ctes,
                parametro("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS),
                parametro("@clave_carrera", CLAVE_CARRERA));
            if (ctes.Rows.Count > 0)
            {
                TOT_REGS_X_MAT = Convert.ToInt32(ctes.Rows[0]["Regularizacion_materia"].ToString());
                TOT_REGS_X_CARR = Convert.ToInt32(ctes.Rows[0]["Regularizaciones_plan"].ToString());
            }
        }

        private void errorEncontrado(DataRow renglon, string posible_solucion, TipoError error)
        {
            // Errors for one record arrive one after another, so only the key of the last written
            // row needs keeping. A repeated record has the same key as the row before it, so its
            // findings join that row when the earlier record had an error too.
            if (renglon["clave_materia"].ToString() + renglon["clave_ciclo_escolar"].ToString() + renglon["periodo"].ToString() + renglon["mes"].ToString() + renglon["clave_tipo_examen"] != CLAVE_MATERIA_ACTUAL)
            {
                // The row is added empty and then filled cell by cell; cell indexes follow the
                // column order of the designer (0 clave_habitat … 14 mes).
                DataGridViewRow tmp_renglon = new DataGridViewRow();
                tmp_renglon.Height = 35;
                dataGridViewErrores.Rows.Add(tmp_renglon);
                int r = dataGridViewErrores.Rows.Count - 1;
                dataGridViewErrores.Rows[r].Cells[0].Value = renglon["clave_habitat"].ToString();
                dataGridViewErrores.Rows[r].Cells[1].Value = renglon["nombre_materia"].ToString();
                // AN, S1 and IV take the year before the hyphen of the cycle key and S2 and VE the
                // year after it, so those need a hyphen in the key. Example: "2019-2020" with S2
                // shows "ENE-JUN 2020". Unknown period codes show an empty text.
                dataGridViewErrores.Rows[r].Cells[2].Value = (renglon["periodo"].ToString() == "AN") ? "AÑO " + renglon["clave_ciclo_escolar"].ToString().Split('-')[0] : (renglon["periodo"].ToString() == "S1") ? "AGO-DIC " + renglon["clave_ciclo_escolar"].ToString().Split('-')[0] : (renglon["periodo"].ToString() == "IV") ? "INVIERNO " + renglon["clave_ciclo_escolar"].ToString().Split('-')[0] : (renglon["periodo"].ToString() == "S2") ? "ENE-JUN " + renglon["clave_ciclo_escolar"].ToString().Split('-')[1] : (renglon["periodo"].ToString() == "VE") ? "VERANO " + renglon["clave_ciclo_escolar"].ToString().Split('-')[1] : "";
                // A month of "0" (ordinary exams, as the query produces) adds nothing; 1 to 12 add
                // the month name, for example "VERANO 2020 JULIO".
                dataGridViewErrores.Rows[r].Cells[2].Value += (renglon["mes"].ToString() == "0" ? "" : renglon["mes"].ToString() == "1" ? " ENERO" : renglon["mes"].ToString() == "2" ? " FEBRERO" : renglon["mes"].ToString() == "3" ? " MARZO" : renglon["mes"].ToString() == "4" ? " ABRIL" : renglon["mes"].ToString() == "5" ? " MAYO" : renglon["mes"].ToString() == "6" ? " JUNIO" : renglon["mes"].ToString() == "7" ? " JULIO" : renglon["mes"].ToString() == "8" ? " AGOSTO" : renglon["mes"].ToString() == "9" ? " SEPTIEMBRE" : renglon["mes"].ToString() == "10" ? " OCTUBRE" : renglon["mes"].ToString() == "11" ? " NOVIEMBRE" : renglon["mes"].ToString() == "12" ? " DICIEMBRE" : "");
                dataGridViewErrores.Rows[r].Cells[3].Value = (renglon["clave_tipo_examen"].ToString() == "1") ? "EO" : (renglon["clave_tipo_examen"].ToString() == "2") ? "EE" : (renglon["clave_tipo_examen"].ToString() == "3") ? "ET" : (renglon["clave_tipo_examen"].ToString() == "4") ? "REG" : "";
                // Actual and correct opportunity start equal; asignaErrorEnGrid replaces only the
                // correct one when the number is wrong.
                dataGridViewErrores.Rows[r].Cells[4].Value = renglon["numero_oportunidad"].ToString();
                dataGridViewErrores.Rows[r].Cells[5].Value = renglon["numero_oportunidad"].ToString();
                dataGridViewErrores.Rows[r].Cells[6].Value = "";
                // The button cell starts blank and disabled, so rows without an opportunity error
                // cannot trigger an update.
                DataGridViewDisableButtonCell tmp_cel = (DataGridViewDisableButtonCell)dataGridViewErrores.Rows[r].Cells[6];
                tmp_cel.Enabled = false;
                // One placeholder per error type; asignaErrorEnGrid replaces each with its
                // description, so the text lists types in enum order and each at most once.
                dataGridViewErrores.Rows[r].Cells[7].Value = "~1~~2~~3~~4~~5~~6~~7~~8~";
                dataGridViewErrores.Rows[r].Cells[8].Value = renglon["id"].ToString();
                dataGridViewErrores.Rows[r].Cells[9].Value = renglon["clave_materia"].ToString();
                // Hidden "pendiente" flag, "0" until an opportunity error marks the row for
                // correction.
                dataGridViewErrores.Rows[r].Cells[10].Value = "0";
                dataGridViewErrores.Rows[r].Cells[11].Value = renglon["clave_ciclo_escolar"].ToString();
                dataGridViewErrores.Rows[r].Cells[12].Value = renglon["periodo"].ToString();
                dataGridViewErrores.Rows[r].Cells[13].Value = renglon["clave_tipo_examen"].ToString();
                dataGridViewErrores.Rows[r].Cells[14].Value = renglon["mes"].ToString();
                // Must run before CLAVE_MATERIA_ACTUAL is updated only in the sense that both
                // target this new row, the last one in the grid.
                asignaErrorEnGrid(error, posible_solucion, r);
                CLAVE_MATERIA_ACTUAL = renglon["clave_materia"].ToString() + renglon["clave_ciclo_escolar"].ToString() + renglon["periodo"].ToString() + renglon["mes"].ToString() + renglon["clave_tipo_examen"];
            }
            else
            {
                // Same key as the last written row, so the error is added to that row instead of
                // opening a new one.
                asignaErrorEnGrid(error, posible_solucion, dataGridViewErrores.Rows.Count - 1);
            }
        }

        private void asignaErrorEnGrid(TipoError error, string posible_solucion, int r)
        {
            // Opportunity errors are corrected instead of described: the expected number goes to
            // column 5 and the button is enabled, while their placeholders ~4~ and ~5~ stay in the
            // text and are removed later.
            if (error == TipoError.NumeroOportunidad || error == TipoError.NumeroOportunidadRegu)
            {
                DataGridViewDisableButtonCell tmp_cel;
                dataGridViewErrores.Rows[r].Cells[5].Value = posible_solucion;
                dataGridViewErrores.Rows[r].Cells[6].Value = "CORREGIR";
                tmp_cel = (DataGridViewDisableButtonCell)dataGridViewErrores.Rows[r].Cells[6];
                tmp_cel.Enabled = true;
                // The flag check keeps MODIFICACIONES_PENDIENTES from counting a row twice when it
                // receives both opportunity errors or the same one again.
                if (dataGridViewErrores.Rows[r].Cells[10].Value.ToString() == "0")
                {
                    dataGridViewErrores.Rows[r].Cells[10].Value = "1";
                    MODIFICACIONES_PENDIENTES++;
                }
            }
            else
            {
                // Replaces only this type's placeholder; a second report of the same type finds no
                // placeholder and changes nothing.
                dataGridViewErrores.Rows[r].Cells[7].Value = dataGridViewErrores.Rows[r].Cells[7].Value.ToString().Replace("~" + ((int)error).ToString() + "~", obtenDescTipoError(error));
            }
        }

        /// <summary>
        /// Types 4 and 5 fall to default because asignaErrorEnGrid never describes them.
        /// </summary>
        private string obtenDescTipoError( TipoError error)
        {
            switch (error)
            {
                case TipoError.RegistroRepetido: return "Registro Repetido, ";
                case TipoError.FormatoCalificacion: return "Error Formato Calificación, ";
                case TipoError.EstatusMateria: return "Error Estatus Materia, ";
                case TipoError.ExcedeMaxRegus_xMat: return "Excede Núm. Regs. por Materia, ";
                case TipoError.ExcedeMaxRegus_xCarr: return "Excede Núm. Regs. en la Carrera";
                case TipoError.ExcedeMaxOportunidades_xMat: return "Excede Núm. Insc. por Materia";
                default: return "";
            }     
        }

        private void buttonCambiarTodas_Enter(object sender, EventArgs e)
        {
            // Focus moves at once to the title label, so the bulk button never keeps keyboard
            // focus.
            labelTitulo.Focus();
        }

        private void dataGridViewErrores_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            // Only the button column (6) reacts, and only while its cell is enabled; disabled
            // cells are still clickable and are ignored here.
            if (e.ColumnIndex == 6)
            {
                DataGridViewDisableButtonCell tmp_cel = (DataGridViewDisableButtonCell)dataGridViewErrores.Rows[e.RowIndex].Cells[6];
                if (tmp_cel.Enabled )
                {
                    // Arguments come from the hidden columns: 5 corrected number, 9 materia, 11
                    // cycle, 12 period code, 13 exam type, 14 month.
                    if (corrigeNumOportunidadIndividual(dataGridViewErrores.Rows[e.RowIndex].Cells[5].Value.ToString(),
                        dataGridViewErrores.Rows[e.RowIndex].Cells[9].Value.ToString(),            
                        dataGridViewErrores.Rows[e.RowIndex].Cells[11].Value.ToString(),
                        dataGridViewErrores.Rows[e.RowIndex].Cells[12].Value.ToString(),
                        dataGridViewErrores.Rows[e.RowIndex].Cells[13].Value.ToString(),
                        dataGridViewErrores.Rows[e.RowIndex].Cells[14].Value.ToString())
                        )
                    {
                        // On success the row is settled: the button shows "BIEN" and is disabled,
                        // the actual number takes the corrected one and the pending flag and
                        // counter go down. A failed update leaves everything as it was, so the row
                        // can be tried again.
                        tmp_cel.Value = "BIEN";
                        tmp_cel.Enabled = false;
                        dataGridViewErrores.Rows[e.RowIndex].Cells[4].Value = dataGridViewErrores.Rows[e.RowIndex].Cells[5].Value.ToString();
                        dataGridViewErrores.Rows[e.RowIndex].Cells[10].Value = "0";
                        MODIFICACIONES_PENDIENTES--;
                        if (MODIFICACIONES_PENDIENTES == 0) buttonCambiarTodas.Visible = false;
                        NECESARIO_ACTUALIZAR = true;
                    }
                }

            }
        }



        private bool corrigeNumOportunidadIndividual(string num_oportunidad, string clave_materia, string clave_ciclo_escolar, string periodo, string clave_tipo_examen, string mes)
        {
            DataTable consulta_aux = new DataTable();
            // Ordinary exam types 1 to 3 are matched without the month; other types add the
            // regularization month. @mes is sent in both cases and is simply not referenced for
            // types 1 to 3.
            string txt_con_regu = (clave_tipo_examen == "1" || clave_tipo_examen == "2" || clave_tipo_examen == "3") ? "" : " AND mesregularizacion = @mes";
            // The UPDATE selects by student, materia, cycle, period, exam type (and month), not by
            // record id, so every kardex row sharing that key gets the same number.
            string txt_con_update = " UPDATE Kardex " +
           " SET numero_oportunidad = @num_oportunidad  " +
           " WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia AND clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo" + 
           " AND clave_tipo_examen = @clave_tipo_examen" + txt_con_regu + "; ";
            // Any database or connection error is swallowed and reported as false; the callers
            // then leave the row pending.
            try
            {
                consultaDatos(ref consulta_aux, txt_con_update,
                    parametro("@num_oportunidad", num_oportunidad),
                    parametro("@clave_unica", CLAVE_UNICA),
                    parametro("@clave_materia", clave_materia),
                    parametro("@clave_ciclo_escolar", clave_ciclo_escolar),
                    parametro("@periodo", periodo),
                    parametro("@clave_tipo_examen", clave_tipo_examen),
                    parametro("@mes", mes));
            }
            catch { return false; }
            return true;
        }

        private void buttonCambiarTodas_Click(object sender, EventArgs e)
        {
            // Handles the same rows the single button would, those with pending flag "1", applying
            // the same settlement after each successful update.
            for (int i = 0; i < dataGridViewErrores.Rows.Count; i++)
            {
                if(dataGridViewErrores.Rows[i].Cells[10].Value.ToString() == "1")
                {
                    if (corrigeNumOportunidadIndividual(dataGridViewErrores.Rows[i].Cells[5].Value.ToString(),
                           dataGridViewErrores.Rows[i].Cells[9].Value.ToString(),
                           dataGridViewErrores.Rows[i].Cells[11].Value.ToString(),
                           dataGridViewErrores.Rows[i].Cells[12].Value.ToString(),
                           dataGridViewErrores.Rows[i].Cells[13].Value.ToString(),
                           dataGridViewErrores.Rows[i].Cells[14].Value.ToString()))
                    {
                        DataGridViewDisableButtonCell tmp_cel = (DataGridViewDisableButtonCell)dataGridViewErrores.Rows[i].Cells[6];
                        tmp_cel.Value = "BIEN";
                        tmp_cel.Enabled = false;
                        dataGridViewErrores.Rows[i].Cells[4].Value = dataGridViewErrores.Rows[i].Cells[5].Value.ToString();
                        dataGridViewErrores.Rows[i].Cells[10].Value = "0";
                        MODIFICACIONES_PENDIENTES--;
                        if (MODIFICACIONES_PENDIENTES == 0) buttonCambiarTodas.Visible = false;
                    }
                }
            }
            // Set after the loop whether or not any update succeeded.
            NECESARIO_ACTUALIZAR = true;
        }

        private void FormRevisaKardex_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both timers are stopped so neither tick runs against a closing form, for example the
            // auto-close tick after a manual close.
            timerInicia.Stop();
            timerAutocerrado.Stop();
            CERRADO = true;
        }
    
    
    }
}
