/*
 * Provides the shared test setup: Servidor starts one database server process per test run, and
 * xUnit hands it to every class in collection "bd". PruebaBase's constructor wipes and reseeds the
 * catalog tables before each test. Its helpers insert rows with literal SQL, show forms and record
 * them for disposal, and wait on UI state while pumping Windows Forms messages. Parallel runs are
 * turned off for the whole assembly because all tests share one database and reset it in their
 * constructors.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RevisaKardex.Tests
{
    /// <summary>
    /// Starts the built stand-in (stubs/SqlServer) on a free port with src/Esquema.sql and stops
    /// it at the end.
    /// </summary>
    public sealed class Servidor : IDisposable
    {
        /// <summary>
        /// Set only after the process has written its first output line. Its Data Source uses
        /// SqlClient's "host,port" form.
        /// </summary>
        public readonly string Cadena;
        private readonly Process proceso;
        /// <summary>
        /// A database file with a unique name in the temp directory, passed to the server and
        /// deleted in Dispose.
        /// </summary>
        private readonly string archivo = Path.Combine(Path.GetTempPath(), "revisakardex-" + Guid.NewGuid().ToString("N") + ".db");

        public Servidor()
        {
            // Climbs up from the test binaries' folder until it reaches the one holding
            // RevisaKardex.sln, so the server DLL and the schema resolve however deep the output
            // folder is.
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(raiz, "RevisaKardex.sln"))) raiz = Path.GetDirectoryName(raiz.TrimEnd('/'));
            // Binding port 0 makes the OS pick a free loopback port. The listener is stopped at
            // once so the server process can bind that port.
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            ProcessStartInfo inicio = new ProcessStartInfo("dotnet", "\"" + Path.Combine(raiz, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll") + "\" --port " + puerto
                + " --db \"" + archivo + "\" --script \"" + Path.Combine(raiz, "src/Esquema.sql") + "\"");
            inicio.UseShellExecute = false;
            inicio.RedirectStandardOutput = true;
            proceso = Process.Start(inicio);
            // ReadLine blocks until the server writes a line; null means its output closed first.
            if (proceso.StandardOutput.ReadLine() == null) throw new InvalidOperationException("the stand-in did not start");
            Cadena = "Data Source=127.0.0.1," + puerto + ";Initial Catalog=escolar;User ID=sa;Password=x";
        }

        public void Dispose()
        {
            // Pooled connections are cleared before the process is killed.
            SqlConnection.ClearAllPools();
            proceso.Kill();
            proceso.WaitForExit();
            File.Delete(archivo);
        }
    }

    /// <summary>
    /// Ties each test class in this collection to a single shared Servidor instance.
    /// </summary>
    [CollectionDefinition("bd")]
    public class ColeccionBd : ICollectionFixture<Servidor> { }

    /// <summary>
    /// Each test starts from the schema with two programmes, their plans and six subjects.
    /// </summary>
    [Collection("bd")]
    public abstract class PruebaBase : IDisposable
    {
        protected readonly string Cadena;
        /// <summary>
        /// Restarts at 0 for each test because xUnit builds a new instance per test, so the first K
        /// row gets id 1.
        /// </summary>
        private int id = 0;
        private readonly List<Form> formas = new List<Form>();

        protected PruebaBase(Servidor servidor)
        {
            Cadena = servidor.Cadena;
            // Drops any bloquea trigger a test may have left, then empties all seven tables. It
            // seeds programmes 101 LAE (L), 501 MAE (M) and 999 EXTERNOS (L), with plan 2010 for
            // 101 and 2020 for 501.
            string sql = "DROP TRIGGER IF EXISTS bloquea; DELETE FROM Kardex; DELETE FROM AlumnosCarreras; DELETE FROM MateriasxPlanEstudio; DELETE FROM Materias; DELETE FROM PlanesEstudios; DELETE FROM Carreras; "
                + "INSERT INTO Carreras VALUES ('101', 'LAE', 'ADMINISTRACION', 'L'); INSERT INTO Carreras VALUES ('501', 'MAE', 'MAESTRIA', 'M'); INSERT INTO Carreras VALUES ('999', 'X', 'EXTERNOS', 'L'); "
                + "INSERT INTO PlanesEstudios VALUES ('2010', '101', 2, 4); INSERT INTO PlanesEstudios VALUES ('2020', '501', 2, 4); ";
            // m runs from 1 to 6, giving codes M01 to M06, and each subject is linked to both
            // plans.
            for (int m = 1; m <= 6; m++)
                sql += "INSERT INTO Materias VALUES ('M0" + m + "', 'H0" + m + "', 'MATERIA " + m + "'); "
                    + "INSERT INTO MateriasxPlanEstudio VALUES ('M0" + m + "', '2010', '101', '0'); INSERT INTO MateriasxPlanEstudio VALUES ('M0" + m + "', '2020', '501', '0'); ";
            Ejecuta(sql);
        }

        /// <summary>
        /// Opens a new connection for each call; the batch may hold several statements separated by
        /// semicolons.
        /// </summary>
        protected void Ejecuta(string sql)
        {
            using (SqlConnection con = new SqlConnection(Cadena))
            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        protected string Oportunidad(int id_kardex)
        {
            using (SqlConnection con = new SqlConnection(Cadena))
            using (SqlCommand cmd = new SqlCommand("SELECT numero_oportunidad FROM Kardex WHERE id = " + id_kardex, con))
            {
                con.Open();
                // For an unknown id ExecuteScalar yields null and ToString throws.
                return cmd.ExecuteScalar().ToString();
            }
        }

        protected void Alumno(string clave_unica, string carrera = "101", int generacion = 2015, string grado = "L")
        {
            // The plan follows the programme: "101" gives 2010 and any other gives 2020. Values
            // are inserted by column position.
            Ejecuta("INSERT INTO AlumnosCarreras VALUES ('" + clave_unica + "', '" + carrera + "', '" + (carrera == "101" ? "2010" : "2020") + "', '0', '" + grado + "', " + generacion + ")");
        }

        /// <summary>
        /// One kardex row; returns its id.
        /// </summary>
        protected int K(string alumno, string materia, string ciclo, string periodo, int tipo, int mes, string oportunidad, string estado = "A", string calificacion = "9", string carrera = "101")
        {
            // Incremented before the insert, so the ids are 1, 2, 3 and so on, and each is
            // returned for later Oportunidad lookups.
            id++;
            // The plan follows the programme as in Alumno. The type and month go in unquoted as
            // numbers.
            Ejecuta("INSERT INTO Kardex VALUES (" + id + ", '" + alumno + "', '" + carrera + "', '" + (carrera == "101" ? "2010" : "2020") + "', '" + materia + "', '" + ciclo + "', '" + periodo + "', "
                + tipo + ", " + mes + ", '" + oportunidad + "', '" + estado + "', '" + calificacion + "')");
            return id;
        }

        protected T Mostrar<T>(T forma) where T : Form
        {
            // The form is recorded before Show, so Dispose cleans it up even if the test fails
            // later.
            formas.Add(forma);
            forma.Show();
            return forma;
        }

        /// <summary>
        /// Opens FormRevisaKardex as the caller does and waits until its check has run.
        /// </summary>
        protected FormRevisaKardex AbreKardex(string alumno)
        {
            FormRevisaKardex forma = Mostrar(new FormRevisaKardex(Cadena, alumno, "101", "2010", "0", "2015-2016 - AN", "2019-2020 - S2"));
            Espera(() => !Control<PictureBox>(forma, "pictureBoxEspera").Visible);
            return forma;
        }

        protected static void Espera(Func<bool> condicion)
        {
            // The test fails with "timed out" once 20 seconds pass without the condition holding.
            DateTime limite = DateTime.Now.AddSeconds(20);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "timed out");
                // DoEvents runs the shown forms' queued messages and handlers while the test
                // waits; the short sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        protected static void Pausa(int ms)
        {
            DateTime limite = DateTime.Now.AddMilliseconds(ms);
            // Waits a fixed time, not for a condition, while still pumping messages.
            while (DateTime.Now < limite) { Application.DoEvents(); Thread.Sleep(5); }
        }

        protected static T Control<T>(Form forma, string nombre) where T : Control
        {
            // A recursive search finds controls inside panels. It throws if no control has that
            // name, or if the first match is not of type T.
            return (T)forma.Controls.Find(nombre, true)[0];
        }

        /// <summary>
        /// The grid's rows, each as the text of its cells.
        /// </summary>
        protected static List<string[]> Renglones(Form forma)
        {
            // Convert.ToString turns empty cell values into "".
            return Control<DataGridView>(forma, "dataGridViewErrores").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList();
        }

        /// <summary>
        /// A click on the CORREGIR cell of grid row r, as the grid raises it.
        /// </summary>
        protected static void ClicCorregir(Form forma, int r)
        {
            DataGridView grid = Control<DataGridView>(forma, "dataGridViewErrores");
            // The grid's protected OnCellContentClick is called through reflection with column 6
            // and row r. Handlers subscribed to CellContentClick then run as for a real click.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(6, r) });
        }

        public void Dispose()
        {
            // Forms already disposed, for example after being closed, are skipped.
            foreach (Form forma in formas)
                if (!forma.IsDisposed) forma.Dispose();
        }
    }
}
