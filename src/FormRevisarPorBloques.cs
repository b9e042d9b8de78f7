/*
 * Walks a batch of students, chosen by career and generation, through their Kardex records and
 * rewrites numero_oportunidad wherever it differs from a number recomputed from the order of the
 * records. Loading the form fills the career list, and each career choice refills the generation
 * list. Iniciar loads the matching students into ALUMNOS and starts a timer that handles one
 * student per tick. Each tick finds the student's first and last cycle, lets revisaKardex read the
 * ordered records and send an UPDATE for each mismatch, then refreshes the progress panel. The
 * start button's text holds the run state, and every query goes through consultaDatos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace RevisaKardex
{
	/// <summary>
	/// Everything runs on the UI thread, because a Windows Forms timer raises Tick there, so the
	/// window stays blocked while one student's queries and updates run.
	/// </summary>
	public class FormRevisarPorBloques : Form
	{
		private Label labelTitulo;
		private ComboBox comboBoxCarreras;
		/// <summary>
		/// Read-only box at the same position as comboBoxCarreras and 17 pixels narrower, kept in
		/// step with the combo's text by its SelectedIndexChanged handler; textBoxGeneracion pairs
		/// with comboBoxGeneracion the same way.
		/// </summary>
		private TextBox textBoxCarreras;
		private TextBox textBoxGeneracion;
		private ComboBox comboBoxGeneracion;
		private Label label1;
		private Label label2;
		private Button buttonInicia;
		/// <summary>
		/// Interval is 10 ms (set in InitializeComponent); the student loop advances only while
		/// this timer runs, one student per tick.
		/// </summary>
		private Timer timerCicloAlumnos;
		private Button buttonCancelar;
		private Panel panelInformeDeProgreso;
		private Label label6;
		private TextBox textBoxTiempo;
		private Label label5;
		private TextBox textBoxPorcentaje;
		private Label label4;
		private TextBox textBoxNumAlumnos;
		private Label label3;
		private TextBox textBoxEstado;
		private Label label8;
		private Label label7;
		private Label label9;
        private IContainer components = null;
        /// <summary>
        /// Set once by the constructor and passed to every SqlDataAdapter that consultaDatos
        /// creates.
        /// </summary>
        private string CADENA_CONEXION ="";
        /// <summary>
        /// Rows 0 to 2 are added wildcard rows, followed by the queried careers; combo items are
        /// appended in the same order, so comboBoxCarreras.SelectedIndex is used directly as a row
        /// index here.
        /// </summary>
        private DataTable CARRERAS=new DataTable();
        /// <summary>
        /// Cleared and refilled on each career choice; row 0 is the "%" row ("Todas"), and
        /// comboBoxGeneracion.SelectedIndex indexes these rows directly.
        /// </summary>
        private DataTable GENERACION = new DataTable();
        /// <summary>
        /// Students of the current run, filled on Iniciar and cleared on cancel.
        /// </summary>
        private DataTable ALUMNOS = new DataTable();        
        /// <summary>
        /// Index of the next student to process; it equals ALUMNOS.Rows.Count once the run is
        /// complete.
        /// </summary>
        private int IND_ALU = 0;
        /// <summary>
        /// Value of IND_ALU when the clock last started or resumed; llenaInforme counts only
        /// students processed since then.
        /// </summary>
        private int IND_INI_RELOJ = 0;        
        /// <summary>
        /// Time of the last start or resume, paired with IND_INI_RELOJ so paused time is left out
        /// of the estimate.
        /// </summary>
        private DateTime RELOJ_INI = new DateTime();

        /// <summary>
        /// The connection string is stored before the form is shown, which matters because the Load
        /// handler already queries the database.
        /// </summary>
        public FormRevisarPorBloques(string cadena_conexion)
        {
            InitializeComponent();
            CADENA_CONEXION = cadena_conexion;
        }

        /// <summary>
        /// Loading careers also selects index 0, which chains into cargaGeneraciones, so both lists
        /// are filled before the form appears.
        /// </summary>
        private void FormRevisarPorBloques_Load(object sender, EventArgs e)
        {
            cargaCarreras();
        }

        /// <summary>
        /// The ORDER BY maps grades L, E, M and D to 1 to 4, so careers are grouped by grade in
        /// that order and then sorted by short name; three career keys are left out. The " - "
        /// appended to nombrecorto makes each item read as "short name - full name".
        /// </summary>
        private void cargaCarreras()
        {
            string txt_consulta = " SELECT     TOP (100) PERCENT clave_carrera, RTRIM(LTRIM(nombrecorto)) + ' - ' AS nombrecorto, RTRIM(LTRIM(nombre))AS nombre, clave_grado "
                                + " FROM       dbo.Carreras  "
                                + " WHERE      (clave_carrera <> '888' AND clave_carrera <> '900' AND clave_carrera <> '999') "
                                + " ORDER BY   REPLACE(REPLACE(REPLACE(REPLACE(clave_grado, 'L', '1'), 'E', '2'), 'M', '3'), 'D', '4'), RTRIM(LTRIM(nombrecorto)) + ' - ' ";

            consultaDatos(ref CARRERAS, txt_consulta);

            // Wildcard rows for LIKE: "%" matches any career or grade, "L" keeps only that grade,
            // and "P" matches grades E, M and D because the later queries fold those letters into
            // P on both sides. Their empty nombrecorto makes the item show only the name.
            DataRow row_generico = CARRERAS.NewRow();

            row_generico["clave_carrera"] = "%";
            row_generico["nombrecorto"] = "";
            row_generico["nombre"] = "Todas las Carreras";
            row_generico["clave_grado"] = "%";

            DataRow row_licenciatura = CARRERAS.NewRow();

            row_licenciatura["clave_carrera"] = "%";
            row_licenciatura["nombrecorto"] = "";
            row_licenciatura["nombre"] = "Todas las Carreras de Licenciatura";
            row_licenciatura["clave_grado"] = "L";


            DataRow row_posgrado = CARRERAS.NewRow();

            row_posgrado["clave_carrera"] = "%";
            row_posgrado["nombrecorto"] = "";
            row_posgrado["nombre"] = "Todas las Carreras de Posgrado";
            row_posgrado["clave_grado"] = "P";


            // Inserted before the combo is filled, so the three wildcard rows take combo indexes
            // 0, 1 and 2 and the index alignment holds.
            CARRERAS.Rows.InsertAt(row_generico, 0);
            CARRERAS.Rows.InsertAt(row_licenciatura, 1);
            CARRERAS.Rows.InsertAt(row_posgrado, 2);

            for (int i = 0; i < CARRERAS.Rows.Count; i++)
                comboBoxCarreras.Items.Add(CARRERAS.Rows[i]["nombrecorto"].ToString() + CARRERAS.Rows[i]["nombre"].ToString());
            // Moving from no selection to index 0 raises SelectedIndexChanged, which loads the
            // generations for "Todas las Carreras".
            comboBoxCarreras.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs on every career choice, including the one made in cargaCarreras, and reads the
        /// career key and grade from the CARRERAS row at the same index.
        /// </summary>
        private void comboBoxCarreras_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxCarreras.Text = comboBoxCarreras.Text;
            cargaGeneraciones();
        }

        /// <summary>
        /// Lists the distinct generations, as text and newest first, of AlumnosCarreras rows that
        /// match the chosen career and grade. For example, "Todas las Carreras de Posgrado" sends
        /// "%" and "P"; a row with grade "M" is folded to "P" and matches, while a row with grade
        /// "L" does not.
        /// </summary>
        private void cargaGeneraciones()
        {
            string txt_consulta;
                      
            txt_consulta = " SELECT     TOP (100) PERCENT CONVERT(VARCHAR, generacion) AS generacion, CONVERT(VARCHAR, generacion) AS descripcion "
                         + " FROM         dbo.AlumnosCarreras "
                         + " WHERE     (clave_carrera LIKE @clave_carrera) AND (REPLACE(REPLACE(REPLACE(clave_grado, 'E', 'P'), 'M', 'P'), 'D', 'P') LIKE REPLACE(REPLACE(REPLACE(@clave_grado, 'E', 'P'), 'M', 'P'), 'D', 'P')) "
                         + " GROUP BY CONVERT(VARCHAR, generacion) " 
                         + " ORDER BY CONVERT(VARCHAR, generacion) DESC "; 

            // Fill appends to existing rows, so the previous career's generations must be removed
            // first; the columns from the first fill are kept.
            GENERACION.Rows.Clear();
            consultaDatos(ref GENERACION, txt_consulta,
                          new SqlParameter("@clave_carrera", CARRERAS.Rows[comboBoxCarreras.SelectedIndex]["clave_carrera"].ToString()),
                          new SqlParameter("@clave_grado", CARRERAS.Rows[comboBoxCarreras.SelectedIndex]["clave_grado"].ToString()));
        
            DataRow row_generico = GENERACION.NewRow();

            row_generico["generacion"] = "%";
            row_generico["descripcion"] = "Todas";

            GENERACION.Rows.InsertAt(row_generico, 0);
                        
            // Clearing the items resets SelectedIndex to -1, so setting it to 0 below always
            // raises SelectedIndexChanged and refreshes textBoxGeneracion.
            comboBoxGeneracion.Items.Clear();

            for (int i = 0; i < GENERACION.Rows.Count; i++)
                comboBoxGeneracion.Items.Add(GENERACION.Rows[i]["descripcion"].ToString());

            comboBoxGeneracion.SelectedIndex = 0;

        }

        private void comboBoxGeneracion_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxGeneracion.Text = comboBoxGeneracion.Text;
        }

        /// <summary>
        /// Used for both SELECTs and the UPDATE: the adapter opens and closes its own connection
        /// around Fill, results are appended to the given table, and an UPDATE just runs and leaves
        /// the table without rows. Database errors are not caught here and reach the caller.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
            adaptador.SelectCommand.Parameters.AddRange(parametros);
            adaptador.Fill(consulta);
        }

        // KARDEX 
        private void obtenKardex(ref DataTable kardex, string clave_unica, string clave_area_especializacion, string clave_carrera, string clave_plan_estudios, string ciclo_ini, string ciclo_fin)
        {
            // The nested REPLACE calls build the "mes" column. Exam types 1, 2 and 3 become "N"
            // plus the regularisation month, and any "N" plus a number from 0 to 12 then collapses
            // to "0". Types 4, 5 and 8 keep the bare month. For example, type 2 with month 7 gives
            // "N7", which becomes "0". Type 4 with month 7 gives "7". The result is cast to int so
            // that months sort as numbers (8 before 10).
            string txt_consulta = " SELECT                TOP (100) PERCENT dbo.Kardex.id, dbo.Kardex.clave_materia, dbo.Kardex.clave_ciclo_escolar, dbo.Kardex.periodo,  "
                                                                        +" CAST(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR,  "
                                                                        +" dbo.Kardex.clave_tipo_examen), '1', 'N'), '2', 'N'), '3', 'N'), '4', ''), '5', ''), '8', '') + CONVERT(varchar, dbo.Kardex.mesregularizacion), 'N10', '0'), 'N11', '0'), 'N12', '0'), "
                                                                        +" 'N0', '0'), 'N1', '0'), 'N2', '0'), 'N3', '0'), 'N4', '0'), 'N5', '0'), 'N6', '0'), 'N7', '0'), 'N8', '0'), 'N9', '0') AS int) AS mes, dbo.Materias.clave_habitat, "
                                                                        +" dbo.Materias.nombre AS nombre_materia, LTRIM(RTRIM(dbo.Kardex.clave_tipo_examen)) AS clave_tipo_examen, LTRIM(RTRIM(dbo.Kardex.numero_oportunidad)) "
                                                                        +" AS numero_oportunidad, LTRIM(RTRIM(dbo.Kardex.estado_materia)) AS estado_materia, REPLACE(UPPER(LTRIM(RTRIM(dbo.Kardex.calificacion))), 'AC', '10.0') "
                                                                        +" AS calificacion  "
                                                                        +" FROM                  dbo.Kardex INNER JOIN "
                                                                        +"                        dbo.Materias ON dbo.Kardex.clave_materia = dbo.Materias.clave_materia INNER JOIN "
                                                                        +"                         dbo.MateriasxPlanEstudio ON dbo.Materias.clave_materia = dbo.MateriasxPlanEstudio.clave_materia AND  "
                                                                        +"                         dbo.Kardex.cve_plan_estudios = dbo.MateriasxPlanEstudio.clave_plan_estudios AND dbo.Kardex.cve_carrera = dbo.MateriasxPlanEstudio.clave_carrera  "
                                                                        +" GROUP BY              dbo.Kardex.id, dbo.Kardex.clave_unica, dbo.MateriasxPlanEstudio.clave_carrera, dbo.MateriasxPlanEstudio.clave_plan_estudios,  "
                                                                        +"                         dbo.Kardex.clave_ciclo_escolar + ' - ' + dbo.Kardex.periodo, LTRIM(RTRIM(dbo.Kardex.numero_oportunidad)), LTRIM(RTRIM(dbo.Kardex.clave_tipo_examen)),  "
                                                                        +"                         REPLACE(UPPER(LTRIM(RTRIM(dbo.Kardex.calificacion))), 'AC', '10.0'), dbo.Kardex.clave_materia, dbo.Materias.nombre, dbo.Materias.clave_habitat,  "
                                                                        +"                         dbo.MateriasxPlanEstudio.Clave_Area_Especializacion, dbo.Kardex.clave_ciclo_escolar, dbo.Kardex.periodo, LTRIM(RTRIM(dbo.Kardex.estado_materia)), "
                                                                        +"                         dbo.Kardex.clave_ciclo_escolar + REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dbo.Kardex.periodo, 'AN', '0'), 'S1', '1'), 'IV', '2'), 'S2', '3'), 'VE', '4'),  "
                                                                        +"                         REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(CONVERT(VARCHAR, "
                                                                        +" dbo.Kardex.clave_tipo_examen), '1', 'N'), '2', 'N'), '3', 'N'), '4', ''), '5', ''), '8', '') + CONVERT(varchar,  dbo.Kardex.mesregularizacion), 'N10', '0'), 'N11', '0'), 'N12', '0'), "
                                                                        +"                         'N0', '0'), 'N1', '0'), 'N2', '0'), 'N3', '0'), 'N4', '0'), 'N5', '0'), 'N6', '0'), 'N7', '0'), 'N8', '0'), 'N9', '0')  "
                                                                        +"                         HAVING                (dbo.Kardex.clave_unica = @clave_unica) AND (dbo.MateriasxPlanEstudio.clave_carrera = @clave_carrera) AND "
                                                                        +"                         (dbo.MateriasxPlanEstudio.clave_plan_estudios = @clave_plan_estudios) AND "
                                                                        +"                         (dbo.MateriasxPlanEstudio.Clave_Area_Especializacion = @clave_area_especializacion) AND "
                                                                        +"                         (dbo.Kardex.clave_ciclo_escolar + ' - ' + dbo.Kardex.periodo >= @ciclo_ini) AND "
                                                                        +"                         (dbo.Kardex.clave_ciclo_escolar + ' - ' + dbo.Kardex.periodo <= @ciclo_fin)  "
                                                                        +"                         ORDER BY              dbo.Kardex.clave_materia, dbo.Kardex.clave_ciclo_escolar + REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dbo.Kardex.periodo, 'AN', '0'), 'S1', '1'), 'IV', '2'),"
                                                                        +"                        'S2', '3'), 'VE', '4'), mes, clave_tipo_examen, numero_oportunidad, dbo.Kardex.clave_unica ";

            // HAVING keeps a single student, career, plan and specialisation area, plus cycles
            // whose "ciclo - periodo" text falls between ciclo_ini and ciclo_fin. ORDER BY sorts
            // by subject, then by cycle with periods mapped AN→0, S1→1, IV→2, S2→3 and VE→4, then
            // by mes, exam type and opportunity; revisaKardex depends on this order. Grades "AC"
            // come back as "10.0".
            consultaDatos(ref kardex, txt_consulta,
                          new SqlParameter("@clave_unica", clave_unica),
                          new SqlParameter("@clave_carrera", clave_carrera),
                          new SqlParameter("@clave_plan_estudios", clave_plan_estudios),
                          new SqlParameter("@clave_area_especializacion", clave_area_especializacion),
                          new SqlParameter("@ciclo_ini", ciclo_ini),
                          new SqlParameter("@ciclo_fin", ciclo_fin));
        }

        /// <summary>
        /// Recomputes opportunity numbers while walking the ordered rows. A sitting is the text of
        /// cycle, period and mes. For example, one subject with rows (2019, S1, mes 0, type 1),
        /// (2019, S1, mes 7, type 4) and (2019, S2, mes 0, type 2) gives sitting keys "2019S10",
        /// "2019S17" and "2019S20". The expected numbers are then 1 for the type 1 row, 1 for the
        /// type 4 row (regularisation counter) and 3 for the type 2 row.
        /// </summary>
        private void revisaKardex(string clave_unica, string clave_area_especializacion, string clave_carrera, string clave_plan_estudios, string ciclo_ini, string ciclo_fin)
        {            
            DataTable kardex = new DataTable();

            obtenKardex(ref kardex, clave_unica, clave_area_especializacion, clave_carrera, clave_plan_estudios, ciclo_ini, ciclo_fin);

            string clave_materia_cursada = "";
            string ciclo_escolar_periodo_mes = "";
            string num_oport_correcto = "";

            int num_oportuni_esp_crit = 1;
            int num_oportuni_esp_regu = 1;

            for (int i = 0; i < kardex.Rows.Count; i++)
            {
                // A new subject resets both counters; this works only because the query groups
                // each subject's rows together by sorting on clave_materia first.
                if (kardex.Rows[i]["clave_materia"].ToString() != clave_materia_cursada)
                {
                    num_oportuni_esp_crit = 1;
                    num_oportuni_esp_regu = 1;

                    clave_materia_cursada = kardex.Rows[i]["clave_materia"].ToString();
                    ciclo_escolar_periodo_mes = kardex.Rows[i]["clave_ciclo_escolar"].ToString() + kardex.Rows[i]["periodo"].ToString() + kardex.Rows[i]["mes"].ToString();
                    
                }
                else
                {
                    // Any change of sitting within the subject increments the counter, whatever
                    // the row's exam type, so type 4 or other rows with their own month also move
                    // it forward. Rows sharing a sitting share one expected number.
                    if (kardex.Rows[i]["clave_ciclo_escolar"].ToString() + kardex.Rows[i]["periodo"].ToString() + kardex.Rows[i]["mes"].ToString() != ciclo_escolar_periodo_mes)
                    {
                        num_oportuni_esp_crit++;
                        ciclo_escolar_periodo_mes = kardex.Rows[i]["clave_ciclo_escolar"].ToString() + kardex.Rows[i]["periodo"].ToString() + kardex.Rows[i]["mes"].ToString();
                    }
                }

                // Cleared for every row, so only a mismatch found on this row leads to an update.
                num_oport_correcto = "";

                // Types 1, 2 and 3 take their expected number from num_oportuni_esp_crit, which
                // counts distinct sittings. Type 4 uses num_oportuni_esp_regu, which goes up by one
                // for every type 4 row, whether or not it needed a correction. Other types are never
                // corrected.
                if (kardex.Rows[i]["clave_tipo_examen"].ToString() == "1" || kardex.Rows[i]["clave_tipo_examen"].ToString() == "2" || kardex.Rows[i]["clave_tipo_examen"].ToString() == "3")
                {
                    // The comparison is on text, so a stored "01" counts as different from the
                    // expected "1" and gets rewritten.
                    if (kardex.Rows[i]["numero_oportunidad"].ToString() != num_oportuni_esp_crit.ToString())
                        num_oport_correcto = num_oportuni_esp_crit.ToString();
                }
                else
                {
                    if (kardex.Rows[i]["clave_tipo_examen"].ToString() == "4")
                    {
                        if (kardex.Rows[i]["numero_oportunidad"].ToString() != num_oportuni_esp_regu.ToString())
                            num_oport_correcto = num_oportuni_esp_regu.ToString();
                        num_oportuni_esp_regu++;
                    }
                }

                if (num_oport_correcto != "")
                {
                    corrigeNumOportunidadIndividual(clave_unica, num_oport_correcto, kardex.Rows[i]["clave_materia"].ToString(), kardex.Rows[i]["clave_ciclo_escolar"].ToString(), kardex.Rows[i]["periodo"].ToString(), kardex.Rows[i]["clave_tipo_examen"].ToString(), kardex.Rows[i]["mes"].ToString());
                }
            }
        }

        private bool corrigeNumOportunidadIndividual(string clave_unica, string num_oportunidad, string clave_materia, string clave_ciclo_escolar, string periodo, string clave_tipo_examen, string mes)
        {
            DataTable temp = new DataTable();

            string agregado = (clave_tipo_examen == "1" || clave_tipo_examen == "2" || clave_tipo_examen == "3") ? "" : " AND mesregularizacion = @mes";

            string txt_consulta = " UPDATE Kardex "
                                + " SET numero_oportunidad = @num_oportunidad"
                                + " WHERE clave_unica = @clave_unica AND clave_materia = @clave_materia AND clave_ciclo_escolar = @clave_ciclo_escolar AND periodo = @periodo AND clave_tipo_examen = @clave_tipo_examen" + agregado + "; ";

            try
            {
                consultaDatos(ref temp, txt_consulta,
                              new SqlParameter("@num_oportunidad", num_oportunidad),
                              new SqlParameter("@clave_unica", clave_unica),
                              new SqlParameter("@clave_materia", clave_materia),
                              new SqlParameter("@clave_ciclo_escolar", clave_ciclo_escolar),
                              new SqlParameter("@periodo", periodo),
                              new SqlParameter("@clave_tipo_examen", clave_tipo_examen),
                              new SqlParameter("@mes", mes));
            }
            catch 
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Collects the distinct cycle and period pairs the student has under this career and plan,
        /// sorted as plain text, and returns the first and last as "ciclo - periodo". For example,
        /// pairs (2019, AN), (2019, S1) and (2020, VE) give "2019 - AN" and "2020 - VE". If the
        /// student has no rows, ciclo_ini and ciclo_fin keep the caller's values.
        /// </summary>
        private void obtenRangoDeCiclosDeEstudio(string clave_unica, string clave_plan_estudios, string clave_carrera, ref string ciclo_ini, ref string ciclo_fin)
        {
            string txt_consulta = " SELECT        TOP (100) PERCENT clave_ciclo_escolar, periodo "
                                + " FROM          Kardex "
                                + " WHERE         (clave_unica = @clave_unica) AND (cve_carrera = @clave_carrera) AND (cve_plan_estudios = @clave_plan_estudios) "
                                + " GROUP BY      clave_ciclo_escolar, periodo "
                                + " ORDER BY      clave_ciclo_escolar, periodo ";

            DataTable ciclos = new DataTable();

            consultaDatos(ref ciclos, txt_consulta,
                          new SqlParameter("@clave_unica", clave_unica),
                          new SqlParameter("@clave_carrera", clave_carrera),
                          new SqlParameter("@clave_plan_estudios", clave_plan_estudios));

            if (ciclos.Rows.Count > 0)
            {
                ciclo_ini = ciclos.Rows[0]["clave_ciclo_escolar"].ToString() + " - " + ciclos.Rows[0]["periodo"].ToString();
                int ind_ultimo = ciclos.Rows.Count - 1;
                ciclo_fin = ciclos.Rows[ind_ultimo]["clave_ciclo_escolar"].ToString() + " - " + ciclos.Rows[ind_ultimo]["periodo"].ToString();
            }
        }

        #region EVENTOS

        /// <summary>
        /// The button's text is the run state: Iniciar starts a run, and after that clicks
        /// alternate between Pausar and Reanudar.
        /// </summary>
        private void buttonInicia_Click(object sender, EventArgs e)
        {
            if (buttonInicia.Text == "Iniciar")
            {
                // Like cargaGeneraciones, this query folds E, M and D into P on both sides, so the
                // "P" grade row takes every postgraduate student and a single programme still
                // matches its own grade.
                string txt_consulta =   " SELECT     clave_carrera, CONVERT(varchar, generacion) AS generacion, clave_grado, clave_unica, clave_plan_estudios, Clave_area_especializacion "
                                      + " FROM       dbo.AlumnosCarreras "
                                      + " WHERE      (CONVERT(varchar, generacion) LIKE @generacion) AND (clave_carrera LIKE @clave_carrera) AND (REPLACE(REPLACE(REPLACE(clave_grado, 'E', 'P'), 'M', 'P'), 'D', 'P') LIKE REPLACE(REPLACE(REPLACE(@clave_grado, 'E', 'P'), 'M', 'P'), 'D', 'P')) ";

                // Fill appends, so students from a previous run are removed first.
                ALUMNOS.Rows.Clear();
                consultaDatos(ref ALUMNOS, txt_consulta,
                              new SqlParameter("@generacion", GENERACION.Rows[comboBoxGeneracion.SelectedIndex]["generacion"].ToString()),
                              new SqlParameter("@clave_carrera", CARRERAS.Rows[comboBoxCarreras.SelectedIndex]["clave_carrera"].ToString()),
                              new SqlParameter("@clave_grado", CARRERAS.Rows[comboBoxCarreras.SelectedIndex]["clave_grado"].ToString()));

                // Showing the panel fires its VisibleChanged handler, which blanks the four
                // progress boxes, so textBoxEstado has to be set afterwards. Showing
                // buttonCancelar likewise resets its text to "Finalizar".
                buttonCancelar.Visible = true;
                comboBoxCarreras.Enabled = false;
                comboBoxGeneracion.Enabled = false;
                panelInformeDeProgreso.Visible = true;

                textBoxEstado.Text = "Revisando";
                buttonInicia.Text = "Pausar";

                // A new run starts from the first student, with the estimate clock counting from
                // now.
                IND_ALU = 0;
                IND_INI_RELOJ = 0;
                RELOJ_INI = DateTime.Now;

                timerCicloAlumnos.Start();
            }
            else
            {
                if (buttonInicia.Text == "Pausar")
                {
                    // A click can only be handled between ticks, so a pause always falls between
                    // two students.
                    timerCicloAlumnos.Stop();

                    buttonInicia.Text = "Reanudar";
                    textBoxEstado.Text = "Pausado";
                }
                else
                {
                    if (buttonInicia.Text == "Reanudar")
                    {
                        buttonInicia.Text = "Pausar";
                        textBoxEstado.Text = "Revisando";

                        // Moves the estimate baseline to the current student and time, so the
                        // estimate uses only the rate after resuming and leaves out the paused
                        // time.
                        IND_INI_RELOJ = IND_ALU;
                        RELOJ_INI = DateTime.Now;

                        timerCicloAlumnos.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the form to its idle state. Hiding the panel blanks the progress boxes, and
        /// buttonInicia is shown again because completing a run hides it.
        /// </summary>
        private void buttonCancelar_Click(object sender, EventArgs e)
        {
            timerCicloAlumnos.Stop();

            ALUMNOS.Rows.Clear();

            IND_ALU = 0;
            IND_INI_RELOJ = 0;

            buttonCancelar.Visible = false;
            comboBoxCarreras.Enabled = true;
            comboBoxGeneracion.Enabled = true;
            panelInformeDeProgreso.Visible = false;

            buttonInicia.Text = "Iniciar";
            buttonInicia.Visible = true;
        }

        /// <summary>
        /// Stops the timer so no further student is processed while the form closes.
        /// </summary>
        private void FormRevisarPorBloques_FormClosing(object sender, FormClosingEventArgs e)
        {
            timerCicloAlumnos.Stop();
        }

        /// <summary>
        /// Fires on both show and hide, so the progress boxes are blank at the start of every run
        /// and after every cancel.
        /// </summary>
        private void panelInformeDeProgreso_VisibleChanged(object sender, EventArgs e)
        {
            textBoxEstado.Text = "";
            textBoxNumAlumnos.Text = "";
            textBoxPorcentaje.Text = "";
            textBoxTiempo.Text = "";
        }

        /// <summary>
        /// Each tick checks for completion first, so a run with no students shows "Completado" on
        /// its first tick. Otherwise it processes the student at IND_ALU, reports progress and only
        /// then advances the index.
        /// </summary>
        private void timerCicloAlumnos_Tick(object sender, EventArgs e)
        {           
            if (IND_ALU == ALUMNOS.Rows.Count)
            {
                timerCicloAlumnos.Stop();
                // At the end only buttonCancelar remains, relabelled "Calcular Otro"; clicking it
                // runs buttonCancelar_Click and resets the form for a new selection.
                buttonInicia.Visible = false;
                buttonCancelar.Text = "Calcular Otro";
                textBoxEstado.Text = "Completado";
                textBoxTiempo.Text = "00:00:00";
                textBoxPorcentaje.Text = "100";
            }
            else
            {
                string ciclo_ini = "", ciclo_fin = "";
                obtenRangoDeCiclosDeEstudio(ALUMNOS.Rows[IND_ALU]["clave_unica"].ToString(), ALUMNOS.Rows[IND_ALU]["clave_plan_estudios"].ToString(), ALUMNOS.Rows[IND_ALU]["clave_carrera"].ToString(), ref ciclo_ini, ref ciclo_fin);
                revisaKardex(ALUMNOS.Rows[IND_ALU]["clave_unica"].ToString(), ALUMNOS.Rows[IND_ALU]["clave_area_especializacion"].ToString(), ALUMNOS.Rows[IND_ALU]["clave_carrera"].ToString(), ALUMNOS.Rows[IND_ALU]["clave_plan_estudios"].ToString(), ciclo_ini, ciclo_fin);
                llenaInforme();
                IND_ALU++;
            }            
        }

        /// <summary>
        /// Runs before IND_ALU is incremented, so IND_ALU + 1 is the number of students done. The
        /// count is refreshed on every tick, but percentage and time only when IND_ALU is 0, 7, 14
        /// and so on.
        /// </summary>
        private void llenaInforme()
        {
            textBoxNumAlumnos.Text = (IND_ALU + 1).ToString();

            if (IND_ALU % 7 == 0)
            {
                // Whole-number percentage: with IND_ALU = 7 and 40 students, 8 / 40 = 0.2,
                // rounding keeps 0.20, times 100 gives 20, and the text before '.' is "20". With
                // IND_ALU = 0 and 3 students, 1 / 3 rounds to 0.33 and shows "33".
                textBoxPorcentaje.Text = (Math.Round(((decimal)(IND_ALU + 1) / ALUMNOS.Rows.Count), 2) * 100).ToString().Split('.')[0];
                              
                // Students done since the last start or resume, counting the one just done.
                int difAlum = IND_ALU + 1 - IND_INI_RELOJ;
                if (difAlum > 0)
                {
                    // Students after the current one; the estimate is elapsed time × restante /
                    // difAlum. With IND_ALU = 14, IND_INI_RELOJ = 0, 100 students and 30 s
                    // elapsed: difAlum = 15, restante = 85, and 30 × 85 / 15 = 170 s, shown as
                    // "00:02:50".
                    int restante = ALUMNOS.Rows.Count - 1 - IND_ALU;
                    TimeSpan tiempoTranscurrido = DateTime.Now - RELOJ_INI;
                    TimeSpan tiempoEstimado = new TimeSpan((tiempoTranscurrido.Ticks * restante) / difAlum);                    
                    textBoxTiempo.Text = tiempoEstimado.Hours.ToString().PadLeft(2, '0') + ":" + tiempoEstimado.Minutes.ToString().PadLeft(2, '0') + ":" + tiempoEstimado.Seconds.ToString().PadLeft(2, '0');
                }
            }
        }

        /// <summary>
        /// This and the other Enter handlers below all send focus to labelTitulo when a text box or
        /// button receives it; these controls also have TabStop turned off in InitializeComponent.
        /// </summary>
        private void textBoxEstado_Enter(object sender, EventArgs e)
        {
            labelTitulo.Focus();
        }

        private void textBoxNumAlumnos_Enter(object sender, EventArgs e)
        {
            labelTitulo.Focus();
        }

        private void textBoxPorcentaje_Enter(object sender, EventArgs e)
        {
            labelTitulo.Focus();
        }

        private void textBoxTiempo_Enter(object sender, EventArgs e)
        {
            labelTitulo.Focus();
        }

        /// <summary>
        /// Resets the text whenever the button is shown or hidden, so the "Calcular Otro" label set
        /// on completion lasts only until the next reset hides the button.
        /// </summary>
        private void buttonCancelar_VisibleChanged(object sender, EventArgs e)
        {
            buttonCancelar.Text = "Finalizar";
        }

        private void buttonInicia_Enter(object sender, EventArgs e)
        {
            labelTitulo.Focus();
        }

        private void buttonCancelar_Enter(object sender, EventArgs e)
        {
            labelTitulo.Focus();
        }

        private void textBoxCarreras_Enter(object sender, EventArgs e)
        {
            labelTitulo.Focus();
        }

        private void textBoxGeneracion_Enter(object sender, EventArgs e)
        {
            labelTitulo.Focus();
        }
        #endregion

        #region InitializeComponents()

        /// <summary>
        /// The components container owns timerCicloAlumnos, which was created with it, so disposing
        /// the container also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every handler used above. The cancel button and progress
        /// panel start hidden, input controls have TabStop turned off, and the timer interval is
        /// set to 10 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRevisarPorBloques));
            this.labelTitulo = new System.Windows.Forms.Label();
            this.comboBoxCarreras = new System.Windows.Forms.ComboBox();
            this.textBoxCarreras = new System.Windows.Forms.TextBox();
            this.textBoxGeneracion = new System.Windows.Forms.TextBox();
            this.comboBoxGeneracion = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonInicia = new System.Windows.Forms.Button();
            this.timerCicloAlumnos = new System.Windows.Forms.Timer(this.components);
            this.buttonCancelar = new System.Windows.Forms.Button();
            this.panelInformeDeProgreso = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxTiempo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPorcentaje = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxNumAlumnos = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxEstado = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panelInformeDeProgreso.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitulo
            // 
            this.labelTitulo.AutoSize = true;
            this.labelTitulo.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitulo.Location = new System.Drawing.Point(208, 9);
            this.labelTitulo.Name = "labelTitulo";
            this.labelTitulo.Size = new System.Drawing.Size(332, 32);
            this.labelTitulo.TabIndex = 10;
            this.labelTitulo.Text = "REVISIÓN DEL KARDEX";
            // 
            // comboBoxCarreras
            // 
            this.comboBoxCarreras.BackColor = System.Drawing.Color.White;
            this.comboBoxCarreras.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxCarreras.ForeColor = System.Drawing.Color.Black;
            this.comboBoxCarreras.FormattingEnabled = true;
            this.comboBoxCarreras.Location = new System.Drawing.Point(39, 97);
            this.comboBoxCarreras.Name = "comboBoxCarreras";
            this.comboBoxCarreras.Size = new System.Drawing.Size(521, 22);
            this.comboBoxCarreras.TabIndex = 11;
            this.comboBoxCarreras.TabStop = false;
            this.comboBoxCarreras.SelectedIndexChanged += new System.EventHandler(this.comboBoxCarreras_SelectedIndexChanged);
            // 
            // textBoxCarreras
            // 
            this.textBoxCarreras.BackColor = System.Drawing.Color.White;
            this.textBoxCarreras.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxCarreras.ForeColor = System.Drawing.Color.Black;
            this.textBoxCarreras.Location = new System.Drawing.Point(39, 97);
            this.textBoxCarreras.Name = "textBoxCarreras";
            this.textBoxCarreras.ReadOnly = true;
            this.textBoxCarreras.Size = new System.Drawing.Size(504, 22);
            this.textBoxCarreras.TabIndex = 12;
            this.textBoxCarreras.TabStop = false;
            this.textBoxCarreras.Enter += new System.EventHandler(this.textBoxCarreras_Enter);
            // 
            // textBoxGeneracion
            // 
            this.textBoxGeneracion.BackColor = System.Drawing.Color.White;
            this.textBoxGeneracion.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxGeneracion.ForeColor = System.Drawing.Color.Black;
            this.textBoxGeneracion.Location = new System.Drawing.Point(586, 97);
            this.textBoxGeneracion.Name = "textBoxGeneracion";
            this.textBoxGeneracion.ReadOnly = true;
            this.textBoxGeneracion.Size = new System.Drawing.Size(104, 22);
            this.textBoxGeneracion.TabIndex = 14;
            this.textBoxGeneracion.TabStop = false;
            this.textBoxGeneracion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxGeneracion.Enter += new System.EventHandler(this.textBoxGeneracion_Enter);
            // 
            // comboBoxGeneracion
            // 
            this.comboBoxGeneracion.BackColor = System.Drawing.Color.White;
            this.comboBoxGeneracion.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxGeneracion.ForeColor = System.Drawing.Color.Black;
            this.comboBoxGeneracion.FormattingEnabled = true;
            this.comboBoxGeneracion.Location = new System.Drawing.Point(586, 97);
            this.comboBoxGeneracion.Name = "comboBoxGeneracion";
            this.comboBoxGeneracion.Size = new System.Drawing.Size(121, 22);
            this.comboBoxGeneracion.TabIndex = 13;
            this.comboBoxGeneracion.TabStop = false;
            this.comboBoxGeneracion.SelectedIndexChanged += new System.EventHandler(this.comboBoxGeneracion_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 16);
            this.label1.TabIndex = 15;
            this.label1.Text = "Carreras";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(602, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "Generación";
            // 
            // buttonInicia
            // 
            this.buttonInicia.Location = new System.Drawing.Point(323, 141);
            this.buttonInicia.Name = "buttonInicia";
            this.buttonInicia.Size = new System.Drawing.Size(100, 33);
            this.buttonInicia.TabIndex = 18;
            this.buttonInicia.TabStop = false;
            this.buttonInicia.Text = "Iniciar";
            this.buttonInicia.UseVisualStyleBackColor = true;
            this.buttonInicia.Click += new System.EventHandler(this.buttonInicia_Click);
            this.buttonInicia.Enter += new System.EventHandler(this.buttonInicia_Enter);
            // 
            // timerCicloAlumnos
            // 
            this.timerCicloAlumnos.Interval = 10;
            this.timerCicloAlumnos.Tick += new System.EventHandler(this.timerCicloAlumnos_Tick);
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.Location = new System.Drawing.Point(607, 141);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(100, 33);
            this.buttonCancelar.TabIndex = 19;
            this.buttonCancelar.TabStop = false;
            this.buttonCancelar.Text = "Finalizar";
            this.buttonCancelar.UseVisualStyleBackColor = true;
            this.buttonCancelar.Visible = false;
            this.buttonCancelar.VisibleChanged += new System.EventHandler(this.buttonCancelar_VisibleChanged);
            this.buttonCancelar.Click += new System.EventHandler(this.buttonCancelar_Click);
            this.buttonCancelar.Enter += new System.EventHandler(this.buttonCancelar_Enter);
            // 
            // panelInformeDeProgreso
            // 
            this.panelInformeDeProgreso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInformeDeProgreso.Controls.Add(this.label8);
            this.panelInformeDeProgreso.Controls.Add(this.label7);
            this.panelInformeDeProgreso.Controls.Add(this.label6);
            this.panelInformeDeProgreso.Controls.Add(this.textBoxTiempo);
            this.panelInformeDeProgreso.Controls.Add(this.label5);
            this.panelInformeDeProgreso.Controls.Add(this.textBoxPorcentaje);
            this.panelInformeDeProgreso.Controls.Add(this.label4);
            this.panelInformeDeProgreso.Controls.Add(this.textBoxNumAlumnos);
            this.panelInformeDeProgreso.Controls.Add(this.label3);
            this.panelInformeDeProgreso.Controls.Add(this.textBoxEstado);
            this.panelInformeDeProgreso.Location = new System.Drawing.Point(39, 198);
            this.panelInformeDeProgreso.Name = "panelInformeDeProgreso";
            this.panelInformeDeProgreso.Size = new System.Drawing.Size(668, 100);
            this.panelInformeDeProgreso.TabIndex = 20;
            this.panelInformeDeProgreso.Visible = false;
            this.panelInformeDeProgreso.VisibleChanged += new System.EventHandler(this.panelInformeDeProgreso_VisibleChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(587, 63);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 16);
            this.label8.TabIndex = 24;
            this.label8.Text = "hh:mm:ss";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(587, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(20, 16);
            this.label7.TabIndex = 23;
            this.label7.Text = "%";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(312, 62);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 16);
            this.label6.TabIndex = 22;
            this.label6.Text = "Tiempo Restante Estimado";
            // 
            // textBoxTiempo
            // 
            this.textBoxTiempo.BackColor = System.Drawing.Color.White;
            this.textBoxTiempo.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxTiempo.ForeColor = System.Drawing.Color.Gray;
            this.textBoxTiempo.Location = new System.Drawing.Point(480, 59);
            this.textBoxTiempo.Name = "textBoxTiempo";
            this.textBoxTiempo.ReadOnly = true;
            this.textBoxTiempo.Size = new System.Drawing.Size(104, 22);
            this.textBoxTiempo.TabIndex = 21;
            this.textBoxTiempo.TabStop = false;
            this.textBoxTiempo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTiempo.Enter += new System.EventHandler(this.textBoxTiempo_Enter);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(344, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(133, 16);
            this.label5.TabIndex = 20;
            this.label5.Text = "Procentaje de Avance";
            // 
            // textBoxPorcentaje
            // 
            this.textBoxPorcentaje.BackColor = System.Drawing.Color.White;
            this.textBoxPorcentaje.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxPorcentaje.ForeColor = System.Drawing.Color.Gray;
            this.textBoxPorcentaje.Location = new System.Drawing.Point(480, 18);
            this.textBoxPorcentaje.Name = "textBoxPorcentaje";
            this.textBoxPorcentaje.ReadOnly = true;
            this.textBoxPorcentaje.Size = new System.Drawing.Size(104, 22);
            this.textBoxPorcentaje.TabIndex = 19;
            this.textBoxPorcentaje.TabStop = false;
            this.textBoxPorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPorcentaje.Enter += new System.EventHandler(this.textBoxPorcentaje_Enter);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(174, 16);
            this.label4.TabIndex = 18;
            this.label4.Text = "Núm. de Alumnos Revisados";
            // 
            // textBoxNumAlumnos
            // 
            this.textBoxNumAlumnos.BackColor = System.Drawing.Color.White;
            this.textBoxNumAlumnos.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxNumAlumnos.ForeColor = System.Drawing.Color.Gray;
            this.textBoxNumAlumnos.Location = new System.Drawing.Point(185, 59);
            this.textBoxNumAlumnos.Name = "textBoxNumAlumnos";
            this.textBoxNumAlumnos.ReadOnly = true;
            this.textBoxNumAlumnos.Size = new System.Drawing.Size(104, 22);
            this.textBoxNumAlumnos.TabIndex = 17;
            this.textBoxNumAlumnos.TabStop = false;
            this.textBoxNumAlumnos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxNumAlumnos.Enter += new System.EventHandler(this.textBoxNumAlumnos_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(60, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 16);
            this.label3.TabIndex = 16;
            this.label3.Text = "Estado del Proceso";
            // 
            // textBoxEstado
            // 
            this.textBoxEstado.BackColor = System.Drawing.Color.White;
            this.textBoxEstado.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxEstado.ForeColor = System.Drawing.Color.Gray;
            this.textBoxEstado.Location = new System.Drawing.Point(185, 18);
            this.textBoxEstado.Name = "textBoxEstado";
            this.textBoxEstado.ReadOnly = true;
            this.textBoxEstado.Size = new System.Drawing.Size(104, 22);
            this.textBoxEstado.TabIndex = 15;
            this.textBoxEstado.TabStop = false;
            this.textBoxEstado.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxEstado.Enter += new System.EventHandler(this.textBoxEstado_Enter);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(149, 41);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(450, 22);
            this.label9.TabIndex = 22;
            this.label9.Text = "(CORRECCIÓN DE NÚMERO DE OPORTUNIDAD)";
            // 
            // FormRevisarPorBloques
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(748, 322);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.panelInformeDeProgreso);
            this.Controls.Add(this.buttonCancelar);
            this.Controls.Add(this.buttonInicia);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxGeneracion);
            this.Controls.Add(this.comboBoxGeneracion);
            this.Controls.Add(this.textBoxCarreras);
            this.Controls.Add(this.comboBoxCarreras);
            this.Controls.Add(this.labelTitulo);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "FormRevisarPorBloques";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRevisarPorBloques_FormClosing);
            this.Load += new System.EventHandler(this.FormRevisarPorBloques_Load);
            this.panelInformeDeProgreso.ResumeLayout(false);
            this.panelInformeDeProgreso.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
