/*
 * Tests FormRevisaKardex by seeding a student with Alumno and kardex rows with K, opening the form
 * with AbreKardex and reading the grid through Renglones. As these asserts use its string arrays,
 * index 4 holds the recorded attempt number, 5 the expected one, 6 the CORREGIR cell, 7 the joined
 * error text, 9 the subject key, 13 K's fifth argument and 14 the make-up month. Corrections are
 * made with ClicCorregir or buttonCambiarTodas and read back from the database with Oportunidad,
 * using the id that K returns.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RevisaKardex.Tests
{
    public class FormRevisaKardexPruebas : PruebaBase
    {
        public FormRevisaKardexPruebas(Servidor servidor) : base(servidor) { }

        // ----------------------------------------------------- using the dialog

        [Fact]
        public void ListaLosErroresDelKardexDentroDelRangoDeCiclos()
        {
            Alumno("A001");
            K("A001", "M01", "2015-2016", "S1", 1, 0, "1", "R", "5");
            K("A001", "M01", "2015-2016", "S2", 1, 0, "1", "A", "8");
            K("A001", "M02", "2015-2016", "S1", 1, 0, "1", "R", "4");
            K("A001", "M02", "2015-2016", "S1", 4, 11, "2", "A", "7");
            K("A001", "M03", "2015-2016", "S2", 1, 0, "1", "R", "XX");
            // M04's malformed grade in 2020-2021 produces no grid row, the case the test name puts
            // outside the cycle range.
            K("A001", "M04", "2020-2021", "S1", 1, 0, "5", "R", "XX");

            FormRevisaKardex forma = AbreKardex("A001");

            var renglones = Renglones(forma);
            Assert.Equal(3, renglones.Count);
            // M01's S2 row is its second attempt, so the stored 1 is flagged and 2 is expected;
            // the correct S1 row before it is not listed.
            Assert.Equal(new[] { "H01", "MATERIA 1", "ENE-JUN 2016", "EO", "1", "2", "CORREGIR", "" }, renglones[0].Take(8));
            // M02's make-up in month 11 stores 2 but is expected to be 1, because make-ups are
            // numbered apart from the ordinary attempt; its period text gains NOVIEMBRE.
            Assert.Equal(new[] { "H02", "MATERIA 2", "AGO-DIC 2015 NOVIEMBRE", "REG", "2", "1", "CORREGIR", "" }, renglones[1].Take(8));
            // M03's number is right, so only the format error shows and its CORREGIR cell is
            // empty.
            Assert.Equal(new[] { "H03", "MATERIA 3", "ENE-JUN 2016", "EO", "1", "1", "", "Error Formato Calificación" }, renglones[2].Take(8));
        }

        [Fact]
        public void KardexCorrectoMuestraKardexCorrectoYSeCierraSolo()
        {
            Alumno("A002");
            K("A002", "M01", "2015-2016", "S1", 1, 0, "1", "A", "9");
            K("A002", "M02", "2015-2016", "S1", 1, 0, "1", "R", "NP");

            FormRevisaKardex forma = AbreKardex("A002");

            // Neither 9 with status A nor NP with status R is an error, so the grid is empty.
            Assert.Empty(Renglones(forma));
            Assert.True(Control<Label>(forma, "labelTodoBien").Visible);
            // The form closes itself without any click; nothing was written, so
            // NECESARIO_ACTUALIZAR stays false.
            Espera(() => forma.IsDisposed);
            Assert.True(forma.CERRADO);
            Assert.False(forma.NECESARIO_ACTUALIZAR);
        }

        [Fact]
        public void CorregirEscribeElNumeroSugeridoYDeshabilitaElBoton()
        {
            Alumno("A001");
            K("A001", "M01", "2015-2016", "S1", 1, 0, "1", "R", "5");
            int id = K("A001", "M01", "2015-2016", "S2", 1, 0, "1");
            K("A001", "M02", "2015-2016", "S1", 1, 0, "3");
            FormRevisaKardex forma = AbreKardex("A001");

            // Grid row 0 is the second M01 attempt stored as 1; M02's first attempt stored as 3 is
            // a second pending row.
            ClicCorregir(forma, 0);

            Assert.Equal("2", Oportunidad(id));
            // Column 6 is the disable-button column. After the fix its cell reads BIEN and is
            // disabled, and the shown number becomes 2.
            DataGridViewDisableButtonCell celda = (DataGridViewDisableButtonCell)Control<DataGridView>(forma, "dataGridViewErrores").Rows[0].Cells[6];
            Assert.Equal("BIEN", celda.Value);
            Assert.False(celda.Enabled);
            Assert.Equal("2", Renglones(forma)[0][4]);
            Assert.True(forma.NECESARIO_ACTUALIZAR);
            // The correct-all button stays visible because the M02 row is still pending.
            Assert.True(Control<Button>(forma, "buttonCambiarTodas").Visible);
        }

        [Fact]
        public void CorregirTodosEscribeLosPendientesYSeOculta()
        {
            Alumno("A001");
            K("A001", "M01", "2015-2016", "S1", 1, 0, "1", "R", "5");
            int id1 = K("A001", "M01", "2015-2016", "S2", 1, 0, "1");
            int id2 = K("A001", "M02", "2015-2016", "S1", 1, 0, "3");
            FormRevisaKardex forma = AbreKardex("A001");
            Button boton = Control<Button>(forma, "buttonCambiarTodas");
            Assert.True(boton.Visible);

            // One click writes both expected numbers (2 for the second M01 attempt, 1 for M02's
            // first), marks every row BIEN and hides the button.
            boton.PerformClick();

            Assert.Equal("2", Oportunidad(id1));
            Assert.Equal("1", Oportunidad(id2));
            Assert.False(boton.Visible);
            Assert.All(Renglones(forma), r => Assert.Equal("BIEN", r[6]));
            Assert.True(forma.NECESARIO_ACTUALIZAR);
        }

        // ------------------------------------------------------- checking rules

        [Fact]
        public void ReglasDeCalificacionYEstatus()
        {
            Alumno("A001");
            K("A001", "M01", "2015-2016", "S1", 1, 0, "1", "R", "NP");
            K("A001", "M01", "2015-2016", "S1", 2, 0, "1", "R", "SD");
            K("A001", "M01", "2015-2016", "S1", 3, 0, "1", "A", "NA");
            K("A001", "M02", "2015-2016", "S1", 1, 0, "1", "A", "AC");
            K("A001", "M02", "2015-2016", "S1", 2, 0, "1", "R", "XX");
            K("A001", "M02", "2015-2016", "S1", 3, 0, "1", "A", "11");
            K("A001", "M03", "2015-2016", "S1", 1, 0, "1", "R", "6");
            K("A001", "M03", "2015-2016", "S1", 2, 0, "1", "A", "5");
            K("A001", "M03", "2015-2016", "S1", 3, 0, "1", "R", "-1");
            K("A001", "M04", "2015-2016", "S1", 1, 0, "1", "A", "6");
            K("A001", "M04", "2015-2016", "S1", 2, 0, "1", "R", "0");

            // M01: NP and SD with status R pass, but NA with status A is a status error. M02: AC
            // passes, while XX and 11 are malformed. M03: 6 with R and 5 with A are status errors,
            // so 6 counts as passing and 5 as failing, and -1 is malformed. M04: 6 with A and 0
            // with R raise nothing.
            var obs = Renglones(AbreKardex("A001"));

            Assert.Equal(new[]
            {
                "M01 3 Error Estatus Materia",
                "M02 2 Error Formato Calificación",
                "M02 3 Error Formato Calificación",
                "M03 1 Error Estatus Materia",
                "M03 2 Error Estatus Materia",
                "M03 3 Error Formato Calificación",
            }, obs.Select(r => r[9] + " " + r[13] + " " + r[7]));
        }

        [Fact]
        public void NumerosDeOportunidadPorPeriodoYMesYRegularizacionesAparte()
        {
            Alumno("A001");
            K("A001", "M01", "2015-2016", "S1", 1, 0, "1", "R", "5");
            K("A001", "M01", "2015-2016", "S1", 2, 0, "1", "R", "5");
            K("A001", "M01", "2015-2016", "S1", 4, 1, "1", "R", "5");
            K("A001", "M01", "2015-2016", "S1", 4, 2, "1", "R", "5");
            K("A001", "M01", "2015-2016", "S2", 1, 0, "2", "A", "8");
            K("A001", "M02", "2015-2016", "S1", 1, 0, "1", "R", "5");
            K("A001", "M02", "2015-2016", "S2", 2, 0, "1", "A", "8");
            // Months sort as numbers: August's make-up is the first, October's the second.
            K("A001", "M03", "2015-2016", "S1", 4, 10, "2", "A", "7");
            K("A001", "M03", "2015-2016", "S1", 4, 8, "1", "R", "5");

            var renglones = Renglones(AbreKardex("A001"));

            // For M01, both S1 ordinary rows keep 1 without error, and the make-ups in months 1
            // and 2 count 1 and 2 on their own, so month 2's stored 1 is flagged; the S2 row is
            // expected to be 4. M02's S2 row, its second period, is expected to be 2.
            Assert.Equal(new[]
            {
                "M01 4 2 1 2",
                "M01 1 0 2 4",
                "M02 2 0 1 2",
            }, renglones.Select(r => r[9] + " " + r[13] + " " + r[14] + " " + r[4] + " " + r[5]));
        }

        [Fact]
        public void LimitesDeRegularizacionesDelPlanYTercerPeriodo()
        {
            // Lowers plan 2010's limits to one make-up per subject and two in the whole plan.
            Ejecuta("UPDATE PlanesEstudios SET Regularizacion_materia = 1, Regularizaciones_plan = 2 WHERE clave_plan_estudios = '2010'");
            Alumno("A001");
            K("A001", "M01", "2015-2016", "S1", 1, 0, "1", "R", "5");
            K("A001", "M01", "2015-2016", "S1", 4, 1, "1", "R", "5");
            K("A001", "M01", "2015-2016", "S1", 4, 2, "2", "A", "7");
            K("A001", "M02", "2015-2016", "S1", 1, 0, "1", "R", "5");
            K("A001", "M02", "2015-2016", "S1", 4, 1, "1", "A", "7");
            K("A001", "M03", "2015-2016", "S1", 1, 0, "1", "R", "5");
            K("A001", "M03", "2015-2016", "S2", 1, 0, "2", "R", "5");
            K("A001", "M03", "2016-2017", "S1", 1, 0, "3", "A", "8");

            var renglones = Renglones(AbreKardex("A001"));

            // M01's month-2 make-up is its second, over the per-subject limit of one. M02's
            // make-up is the third in the plan after M01's two, over the limit of two. M03's third
            // ordinary enrolment, in 2016-2017, breaks the per-subject enrolment limit and shows
            // month 0.
            Assert.Equal(new[]
            {
                "M01 2 Excede Núm. Regs. por Materia",
                "M02 1 Excede Núm. Regs. en la Carrera",
                "M03 0 Excede Núm. Insc. por Materia",
            }, renglones.Select(r => r[9] + " " + r[14] + " " + r[7]));
        }

        [Fact]
        public void ErroresDeUnRenglonSeJuntanEnSuOrdenFijo()
        {
            Alumno("A001");
            K("A001", "M01", "2015-2016", "S1", 1, 0, "2", "A", "9");
            K("A001", "M01", "2015-2016", "S1", 1, 0, "2", "A", "XX");
            K("A001", "M01", "2015-2016", "S2", 1, 0, "2", "R", "5");
            K("A001", "M01", "2016-2017", "S1", 1, 0, "3", "A", "-1");

            FormRevisaKardex forma = AbreKardex("A001");

            var renglones = Renglones(forma);
            Assert.Equal(2, renglones.Count);
            // The two S1 rows of M01 share one grid row, with 2 recorded and 1 expected, and their
            // errors joined in the fixed order: repeated record, grade format, subject status.
            Assert.Equal(new[] { "AGO-DIC 2015", "2", "1", "CORREGIR", "Registro Repetido, Error Formato Calificación, Error Estatus Materia" },
                new[] { renglones[0][2], renglones[0][4], renglones[0][5], renglones[0][6], renglones[0][7] });
            // The 2016-2017 row keeps its correct number 3, so it has no CORREGIR, but it lists
            // format, status and the enrolment limit in that order.
            Assert.Equal(new[] { "AGO-DIC 2016", "", "Error Formato Calificación, Error Estatus Materia, Excede Núm. Insc. por Materia" },
                new[] { renglones[1][2], renglones[1][6], renglones[1][7] });
            // The first kardex row's wrong number and the repeated one count as one pending row.
            ClicCorregir(forma, 0);
            Assert.False(Control<Button>(forma, "buttonCambiarTodas").Visible);
        }

        [Fact]
        public void TextoDelPeriodoYMesDeRegularizacion()
        {
            Alumno("A001");
            K("A001", "M01", "2015-2016", "AN", 1, 0, "2");
            K("A001", "M02", "2015-2016", "S1", 1, 0, "2");
            K("A001", "M03", "2015-2016", "IV", 1, 0, "2");
            K("A001", "M04", "2015-2016", "S2", 1, 0, "2");
            K("A001", "M05", "2015-2016", "VE", 1, 0, "2");
            K("A001", "M06", "2015-2016", "S1", 4, 12, "2");

            var renglones = Renglones(AbreKardex("A001"));

            // AN, S1 and IV take the first year of 2015-2016, and S2 and VE take the second; a
            // make-up appends its month name, here DICIEMBRE for 12. Each row is listed because 2
            // is stored for a first attempt.
            Assert.Equal(new[] { "AÑO 2015", "AGO-DIC 2015", "INVIERNO 2015", "ENE-JUN 2016", "VERANO 2016", "AGO-DIC 2015 DICIEMBRE" }, renglones.Select(r => r[2]));
        }

        [Fact]
        public void ElMesDecideQueRenglonesCambiaCorregir()
        {
            Alumno("A001");
            int eo = K("A001", "M01", "2015-2016", "S1", 1, 11, "2", "R", "5");
            int regu1 = K("A001", "M01", "2015-2016", "S1", 4, 1, "2", "R", "5");
            int regu6 = K("A001", "M01", "2015-2016", "S1", 4, 6, "2", "A", "7");
            FormRevisaKardex forma = AbreKardex("A001");
            var renglones = Renglones(forma);
            // The ordinary row stored with month 11 shows month 0 and a plain period, while the
            // month-1 make-up shows ENERO; the month-6 make-up is correct and is not listed.
            Assert.Equal(new[] { "AGO-DIC 2015 0", "AGO-DIC 2015 ENERO 1" }, renglones.Select(r => r[2] + " " + r[14]));

            // Correcting grid row 1 changes only the month-1 make-up, and row 0 only the ordinary
            // row, although the month-6 make-up has the same subject and period.
            ClicCorregir(forma, 1);
            Assert.Equal(new[] { "2", "1", "2" }, new[] { Oportunidad(eo), Oportunidad(regu1), Oportunidad(regu6) });

            ClicCorregir(forma, 0);
            Assert.Equal(new[] { "1", "1", "2" }, new[] { Oportunidad(eo), Oportunidad(regu1), Oportunidad(regu6) });
        }

        [Fact]
        public void UnRenglonQueNoSeActualizaQuedaPendiente()
        {
            Alumno("A001");
            int id1 = K("A001", "M01", "2015-2016", "S1", 1, 0, "2");
            int id2 = K("A001", "M02", "2015-2016", "S1", 1, 0, "2");
            FormRevisaKardex forma = AbreKardex("A001");
            Button boton = Control<Button>(forma, "buttonCambiarTodas");
            // A SQLite trigger that aborts every update of M02's row, so in the next click only
            // M01's update succeeds.
            Ejecuta("CREATE TRIGGER bloquea BEFORE UPDATE ON Kardex WHEN NEW.clave_materia = 'M02' BEGIN SELECT RAISE(ABORT, 'bloqueado'); END");

            boton.PerformClick();
            Assert.Equal(new[] { "1", "2" }, new[] { Oportunidad(id1), Oportunidad(id2) });
            Assert.Equal(new[] { "BIEN", "CORREGIR" }, Renglones(forma).Select(r => r[6]));
            // The blocked row stays CORREGIR and keeps the button visible; once the trigger is
            // dropped, a second click writes the remaining row and hides the button.
            Assert.True(boton.Visible);

            Ejecuta("DROP TRIGGER bloquea");
            boton.PerformClick();
            Assert.Equal("1", Oportunidad(id2));
            Assert.False(boton.Visible);
        }
    }
}
