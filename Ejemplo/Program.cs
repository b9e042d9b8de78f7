using System;
using System.Windows.Forms;

namespace RevisaKardex
{
    /// <summary>
    /// Does the part of the program that uses the library. Given only the connection string it
    /// opens FormRevisarPorBloques; given the string and the student's keys it opens
    /// FormRevisaKardex and, once it closes, prints CERRADO and NECESARIO_ACTUALIZAR.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length == 1)
            {
                Application.Run(new FormRevisarPorBloques(args[0]));
                return 0;
            }
            if (args.Length == 7)
            {
                FormRevisaKardex forma = new FormRevisaKardex(args[0], args[1], args[2], args[3], args[4], args[5], args[6]);
                Application.Run(forma);
                Console.WriteLine("CERRADO " + forma.CERRADO);
                Console.WriteLine("NECESARIO_ACTUALIZAR " + forma.NECESARIO_ACTUALIZAR);
                return 0;
            }
            Console.Error.WriteLine("uso: Ejemplo.exe CADENA_CONEXION [CLAVE_UNICA CLAVE_CARRERA CLAVE_PLAN_ESTUDIOS CLAVE_AREA_ESPECIALIZACION CICLO_INI CICLO_FIN]");
            return 2;
        }
    }
}
