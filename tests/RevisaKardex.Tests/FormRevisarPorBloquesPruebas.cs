/*
 * Drives the block-review form the way a user would and checks the results it leaves in the
 * database and on screen. Each test first seeds students and kardex rows through the base-class
 * helpers. It then shows the form, picks entries in its programme and generation combo boxes and
 * clicks its buttons. The tests that start a run wait until the status box reads "Completado",
 * then read numero_oportunidad values back by kardex id. Tests share only the database fixture,
 * which the base constructor resets before each test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RevisaKardex.Tests
{
    public class FormRevisarPorBloquesPruebas : PruebaBase
    {
        public FormRevisarPorBloquesPruebas(Servidor servidor) : base(servidor) { }

        /// <summary>
        /// Returns the combo's items as their ToString texts in list order, so assertions compare
        /// both the shown strings and their order.
        /// </summary>
        private static string[] Elementos(ComboBox combo)
        {
            return combo.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>
        /// Polls through Espera, which pumps window messages between checks so the form's pending
        /// events keep running. It fails after Espera's 20-second limit if the status never becomes
        /// "Completado".
        /// </summary>
        private static void Completa(FormRevisarPorBloques forma)
        {
            Espera(() => Control<TextBox>(forma, "textBoxEstado").Text == "Completado");
        }

        [Fact]
        public void ListaCarrerasYGeneraciones()
        {
            // Two students are in programme 101 with grade L, in generations 2015 and 2016; one is
            // in 501 with grade M, in generation 2017.
            Alumno("A001", "101", 2015);
            Alumno("A003", "101", 2016);
            Alumno("B001", "501", 2017, "M");

            FormRevisarPorBloques forma = Mostrar(new FormRevisarPorBloques(Cadena));
            ComboBox carreras = Control<ComboBox>(forma, "comboBoxCarreras");
            ComboBox generaciones = Control<ComboBox>(forma, "comboBoxGeneracion");

            // Programme 999 has no students and is not listed. Generations are expected newest
            // first after "Todas".
            Assert.Equal(new[] { "Todas las Carreras", "Todas las Carreras de Licenciatura", "Todas las Carreras de Posgrado", "LAE - ADMINISTRACION", "MAE - MAESTRIA" }, Elementos(carreras));
            Assert.Equal(new[] { "Todas", "2017", "2016", "2015" }, Elementos(generaciones));
            // Index 3 is LAE, so only the generations of 101's students remain: 2016 and 2015,
            // without B001's 2017.
            carreras.SelectedIndex = 3;
            Assert.Equal(new[] { "Todas", "2016", "2015" }, Elementos(generaciones));
            Assert.Equal("LAE - ADMINISTRACION", Control<TextBox>(forma, "textBoxCarreras").Text);
            // Posgrado folds the grades E, M and D into P.
            carreras.SelectedIndex = 2;
            // Only B001 has a posgrado grade, so its 2017 is the only generation left.
            Assert.Equal(new[] { "Todas", "2017" }, Elementos(generaciones));
            // Index 4 is MAE, programme 501, which again holds only B001.
            carreras.SelectedIndex = 4;
            Assert.Equal(new[] { "Todas", "2017" }, Elementos(generaciones));
        }

        [Fact]
        public void IniciarCorrigeALosAlumnosElegidos()
        {
            Alumno("A001", "101", 2015);
            Alumno("A003", "101", 2016);
            Alumno("B001", "501", 2015, "M");
            // Each student gets one kardex row numbered "2", so a corrected row shows up as "1".
            int a001 = K("A001", "M01", "2015-2016", "S1", 1, 0, "2");
            int a003 = K("A003", "M01", "2016-2017", "S1", 1, 0, "2");
            int b001 = K("B001", "M01", "2015-2016", "S1", 1, 0, "2", "A", "9", "501");
            FormRevisarPorBloques forma = Mostrar(new FormRevisarPorBloques(Cadena));
            // Index 1 with generation 2015 matches only A001: A003 is of 2016 and B001 has grade
            // M. Hence one student and 100 percent.
            Control<ComboBox>(forma, "comboBoxCarreras").SelectedIndex = 1;
            ComboBox generaciones = Control<ComboBox>(forma, "comboBoxGeneracion");
            generaciones.SelectedIndex = generaciones.Items.IndexOf("2015");

            Control<Button>(forma, "buttonInicia").PerformClick();
            Completa(forma);

            // Rows of students outside the chosen programme group and generation keep their "2".
            Assert.Equal(new[] { "1", "2", "2" }, new[] { Oportunidad(a001), Oportunidad(a003), Oportunidad(b001) });
            Assert.Equal("1", Control<TextBox>(forma, "textBoxNumAlumnos").Text);
            Assert.Equal("100", Control<TextBox>(forma, "textBoxPorcentaje").Text);
            // Once a run finishes, the cancel button reads "Calcular Otro"; clicking it lets the
            // test choose new filters and run again.
            Assert.Equal("Calcular Otro", Control<Button>(forma, "buttonCancelar").Text);

            // Posgrado takes the grades E, M and D.
            Control<Button>(forma, "buttonCancelar").PerformClick();
            Control<ComboBox>(forma, "comboBoxCarreras").SelectedIndex = 2;
            Control<Button>(forma, "buttonInicia").PerformClick();
            Completa(forma);
            Assert.Equal(new[] { "2", "1" }, new[] { Oportunidad(a003), Oportunidad(b001) });

            // A master's programme of its own.
            Ejecuta("UPDATE Kardex SET numero_oportunidad = '2' WHERE id = " + b001);
            Control<Button>(forma, "buttonCancelar").PerformClick();
            Control<ComboBox>(forma, "comboBoxCarreras").SelectedIndex = 4;
            Control<Button>(forma, "buttonInicia").PerformClick();
            Completa(forma);
            Assert.Equal("1", Oportunidad(b001));
        }

        [Fact]
        public void PausarReanudarYFinalizar()
        {
            // Four students A000 to A003 with default programme, generation and grade, each with
            // one row numbered "2".
            int[] ids = new int[4];
            for (int i = 0; i < 4; i++)
            {
                Alumno("A00" + i);
                ids[i] = K("A00" + i, "M01", "2015-2016", "S1", 1, 0, "2");
            }
            FormRevisarPorBloques forma = Mostrar(new FormRevisarPorBloques(Cadena));
            Button inicia = Control<Button>(forma, "buttonInicia");
            TextBox alumnos = Control<TextBox>(forma, "textBoxNumAlumnos");

            // Under Mono one DoEvents runs every due tick, so "Pausar" is pressed as soon as the
            // first student is reported.
            EventHandler pausar = null;
            // The handler unsubscribes itself before clicking, so only one click is made. A click
            // on buttonInicia during a run is expected to pause it.
            pausar = (s, e) => { if (alumnos.Text != "") { alumnos.TextChanged -= pausar; inicia.PerformClick(); } };
            alumnos.TextChanged += pausar;
            inicia.PerformClick();
            // Pumping messages for 300 ms lets any work still pending show up before the paused
            // state is checked.
            Pausa(300);

            Assert.Equal("Pausado", Control<TextBox>(forma, "textBoxEstado").Text);
            Assert.Equal("Reanudar", inicia.Text);
            Assert.Equal("1", alumnos.Text);
            // At least one of the four rows must still be uncorrected, which proves the pause
            // stopped the run early.
            Assert.Contains(ids, id => Oportunidad(id) == "2");

            // The same button, now labelled "Reanudar", resumes the run, and it goes on until all
            // four rows are corrected.
            inicia.PerformClick();
            Completa(forma);
            Assert.All(ids, id => Assert.Equal("1", Oportunidad(id)));

            // After a finished run, the cancel button restores the start state: "Iniciar" shown,
            // progress panel hidden and filters enabled again.
            Control<Button>(forma, "buttonCancelar").PerformClick();
            Assert.Equal("Iniciar", inicia.Text);
            Assert.True(inicia.Visible);
            Assert.False(Control<Panel>(forma, "panelInformeDeProgreso").Visible);
            Assert.True(Control<ComboBox>(forma, "comboBoxCarreras").Enabled);
        }

        [Fact]
        public void NumeracionDeLaCorreccionPorBloques()
        {
            // One student and the default filters, so every row below takes part in a single run.
            Alumno("A001");
            K("A001", "M01", "2015-2016", "S1", 1, 0, "1", "R", "5");
            int ee = K("A001", "M01", "2015-2016", "S1", 2, 0, "3", "R", "5");
            K("A001", "M01", "2015-2016", "S1", 4, 1, "1", "R", "5");
            int regu = K("A001", "M01", "2015-2016", "S1", 4, 2, "1", "R", "5");
            int s2 = K("A001", "M01", "2015-2016", "S2", 1, 0, "1", "A", "8");
            int m02 = K("A001", "M02", "2016-2017", "S1", 1, 0, "2");
            int octubre = K("A001", "M03", "2015-2016", "S1", 4, 10, "2", "A", "7");
            int agosto = K("A001", "M03", "2015-2016", "S1", 4, 8, "1", "R", "5");
            FormRevisarPorBloques forma = Mostrar(new FormRevisarPorBloques(Cadena));

            Control<Button>(forma, "buttonInicia").PerformClick();
            Completa(forma);

            // In M03, agosto is inserted after octubre, yet it is numbered 1 and octubre 2, so the
            // month decides the order rather than the id. M02 holds A001's only row for that
            // subject and becomes 1.
            Assert.Equal(new[] { "1", "2", "4", "1", "1", "2" }, new[] { Oportunidad(ee), Oportunidad(regu), Oportunidad(s2), Oportunidad(m02), Oportunidad(agosto), Oportunidad(octubre) });
        }
    }
}
