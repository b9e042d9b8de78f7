// Stand-in for Microsoft SQL Server, which cannot run on these machines. It is not SQL Server:
// a small TDS 7.4 server on 127.0.0.1 that speaks just the part of the protocol that
// System.Data.SqlClient uses for RevisaKardex (PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql
// with NVARCHAR parameters) and hands each statement on to SQLite after rewriting the few
// T-SQL forms that the project's queries use. Sign-in is not checked: any user is accepted.
//
// Use: SqlServer --port N --db FILE [--script FILE.sql ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    public static class Program
    {
        private const int TAM_PAQUETE = 4096;
        // LCID 0x0409, case-insensitive, sort id 52 (SQL_Latin1_General_CP1_CI_AS).
        private static readonly byte[] COLACION = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static string CADENA_SQLITE = "";

        public static int Main(string[] args)
        {
            int puerto = 0;
            string db = null;
            List<string> scripts = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") puerto = int.Parse(args[i + 1]);
                else if (args[i] == "--db") db = args[i + 1];
                else if (args[i] == "--script") scripts.Add(args[i + 1]);
            }
            if (puerto == 0 || db == null)
            {
                Console.Error.WriteLine("uso: SqlServer --port N --db ARCHIVO [--script ARCHIVO.sql ...]");
                return 2;
            }
            CADENA_SQLITE = new SqliteConnectionStringBuilder { DataSource = db, DefaultTimeout = 30 }.ToString();

            using (SqliteConnection con = new SqliteConnection(CADENA_SQLITE))
            {
                con.Open();
                foreach (string script in scripts)
                {
                    using (SqliteCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = Traducir(File.ReadAllText(script));
                        cmd.ExecuteNonQuery();
                    }
                }
            }

            TcpListener escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            Console.WriteLine("Escuchando en 127.0.0.1," + puerto);
            while (true)
            {
                TcpClient cliente = escucha.AcceptTcpClient();
                Thread hilo = new Thread(() => Atender(cliente));
                hilo.IsBackground = true;
                hilo.Start();
            }
        }

        /// <summary>
        /// Rewrites the T-SQL that the project's queries use into SQLite's dialect.
        /// </summary>
        public static string Traducir(string sql)
        {
            // SQL Server returns only the given percentage of rows for TOP (n) PERCENT; this stub
            // deletes the clause, so the query returns all its rows.
            sql = Regex.Replace(sql, @"\bTOP\s*\(\s*\d+\s*\)\s*PERCENT\b", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);

            // CONVERT(VARCHAR, x) -> CAST(x AS TEXT), the last one first so that one nested in x
            // is already rewritten when the outer one is.
            MatchCollection converts = Regex.Matches(sql, @"\bCONVERT\s*\(\s*VARCHAR\s*,", RegexOptions.IgnoreCase);
            for (int k = converts.Count - 1; k >= 0; k--)
            {
                int ini = converts[k].Index + converts[k].Length, fin = ini, nivel = 1;
                for (; fin < sql.Length; fin++)
                {
                    if (sql[fin] == '(') nivel++;
                    else if (sql[fin] == ')' && --nivel == 0) break;
                }
                sql = sql.Substring(0, converts[k].Index) + "CAST(" + sql.Substring(ini, fin - ini) + " AS TEXT)" + sql.Substring(Math.Min(fin + 1, sql.Length));
            }

            // '+' is string concatenation wherever the project's SQL uses it.
            StringBuilder salida = new StringBuilder(sql.Length);
            bool en_cadena = false;
            foreach (char c in sql)
            {
                if (c == '\'') en_cadena = !en_cadena;
                // Each + outside quotes turns into ||, so 1 + 2 gives the text 12 here, where SQL
                // Server adds the numbers to get 3.
                if (c == '+' && !en_cadena) salida.Append("||");
                else salida.Append(c);
            }
            return salida.ToString();
        }

        private static void Atender(TcpClient cliente)
        {
            try
            {
                using (cliente)
                using (NetworkStream red = cliente.GetStream())
                using (SqliteConnection db = new SqliteConnection(CADENA_SQLITE))
                {
                    db.Open();
                    byte tipo;
                    byte[] datos;
                    while ((datos = LeerMensaje(red, out tipo)) != null)
                    {
                        switch (tipo)
                        {
                            case 0x12: Enviar(red, RespuestaPrelogin()); break;
                            case 0x10: Enviar(red, RespuestaLogin()); break;
                            case 0x01:
                                int ini = SaltaEncabezados(datos);
                                Enviar(red, Ejecutar(db, Encoding.Unicode.GetString(datos, ini, datos.Length - ini), new Dictionary<string, string>()));
                                break;
                            case 0x03: Enviar(red, EjecutarRpc(db, datos)); break;
                            // Any other message type closes the connection. SQL Server instead
                            // answers an attention (0x06) with a DONE and serves transaction
                            // manager requests (0x0E), which SqlClient sends for cancels and
                            // BeginTransaction.
                            default: return;
                        }
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
        }

        // ----------------------------------------------------------------- packets

        private static byte[] LeerMensaje(NetworkStream red, out byte tipo)
        {
            MemoryStream mensaje = new MemoryStream();
            byte[] encabezado = new byte[8];
            tipo = 0;
            while (true)
            {
                if (!LeerCompleto(red, encabezado, 8)) return null;
                tipo = encabezado[0];
                int largo = (encabezado[2] << 8) | encabezado[3];
                byte[] cuerpo = new byte[largo - 8];
                if (!LeerCompleto(red, cuerpo, cuerpo.Length)) return null;
                mensaje.Write(cuerpo, 0, cuerpo.Length);
                if ((encabezado[1] & 0x01) != 0) return mensaje.ToArray();
            }
        }

        private static bool LeerCompleto(NetworkStream red, byte[] buf, int n)
        {
            for (int leido = 0; leido < n;)
            {
                int r = red.Read(buf, leido, n - leido);
                if (r <= 0) return false;
                leido += r;
            }
            return true;
        }

        private static void Enviar(NetworkStream red, byte[] datos)
        {
            // Packets are always cut at 4096 bytes, the size the login reply announces, whatever
            // the client asked for in LOGIN7; SQL Server uses the negotiated size.
            int max = TAM_PAQUETE - 8, pos = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, datos.Length - pos);
                bool ultimo = pos + n == datos.Length;
                byte[] paquete = new byte[n + 8];
                paquete[0] = 0x04;
                paquete[1] = (byte)(ultimo ? 0x01 : 0x00);
                paquete[2] = (byte)((n + 8) >> 8);
                paquete[3] = (byte)(n + 8);
                paquete[5] = 0x33;
                paquete[6] = id++;
                Buffer.BlockCopy(datos, pos, paquete, 8, n);
                red.Write(paquete, 0, paquete.Length);
                pos += n;
            } while (pos < datos.Length);
        }

        private static int SaltaEncabezados(byte[] datos)
        {
            return (int)BitConverter.ToUInt32(datos, 0);
        }

        // ----------------------------------------------------------------- login

        private static byte[] RespuestaPrelogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator.
            byte[][] valores = {
                new byte[] { 15, 0, 0x07, 0xD0, 0, 0 },
                new byte[] { 0x02 },
                new byte[] { 0x00 },
                new byte[] { 0, 0, 0, 0 },
                new byte[] { 0x00 } };
            MemoryStream s = new MemoryStream();
            int pos = valores.Length * 5 + 1;
            for (int i = 0; i < valores.Length; i++)
            {
                s.WriteByte((byte)i);
                s.WriteByte((byte)(pos >> 8)); s.WriteByte((byte)pos);
                s.WriteByte(0); s.WriteByte((byte)valores[i].Length);
                pos += valores[i].Length;
            }
            s.WriteByte(0xFF);
            foreach (byte[] v in valores) s.Write(v, 0, v.Length);
            return s.ToArray();
        }

        private static byte[] RespuestaLogin()
        {
            MemoryStream s = new MemoryStream();
            // The database is always reported as escolar, whatever the login named; SQL Server
            // switches to the database the login asks for or rejects the login.
            EnvChange(s, 1, BVarChar("escolar"), BVarChar("master"));
            EnvChange(s, 7, BVarByte(COLACION), BVarByte(new byte[0]));
            EnvChange(s, 4, BVarChar(TAM_PAQUETE.ToString()), BVarChar(TAM_PAQUETE.ToString()));

            MemoryStream ack = new MemoryStream();
            ack.WriteByte(1);                                   // SQL_TSQL
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4); // TDS 7.4
            byte[] nombre = BVarChar("Microsoft SQL Server");
            ack.Write(nombre, 0, nombre.Length);
            ack.Write(new byte[] { 15, 0, 0x07, 0xD0 }, 0, 4);
            s.WriteByte(0xAD);
            Token(s, ack.ToArray());

            EscribeDone(s, 0, 0);
            return s.ToArray();
        }

        private static void EnvChange(MemoryStream s, byte tipo, byte[] nuevo, byte[] viejo)
        {
            MemoryStream cuerpo = new MemoryStream();
            cuerpo.WriteByte(tipo);
            cuerpo.Write(nuevo, 0, nuevo.Length);
            cuerpo.Write(viejo, 0, viejo.Length);
            s.WriteByte(0xE3);
            Token(s, cuerpo.ToArray());
        }

        private static void Token(MemoryStream s, byte[] cuerpo)
        {
            s.Write(BitConverter.GetBytes((ushort)cuerpo.Length), 0, 2);
            s.Write(cuerpo, 0, cuerpo.Length);
        }

        private static byte[] BVarChar(string texto)
        {
            byte[] b = Encoding.Unicode.GetBytes(texto);
            byte[] r = new byte[b.Length + 1];
            r[0] = (byte)texto.Length;
            Buffer.BlockCopy(b, 0, r, 1, b.Length);
            return r;
        }

        private static byte[] BVarByte(byte[] b)
        {
            byte[] r = new byte[b.Length + 1];
            r[0] = (byte)b.Length;
            Buffer.BlockCopy(b, 0, r, 1, b.Length);
            return r;
        }

        // ----------------------------------------------------------------- requests

        /// <summary>
        /// RPC request: sp_executesql (by id 10 or by name) with the statement, the declaration
        /// and the NVARCHAR parameters.
        /// </summary>
        private static byte[] EjecutarRpc(SqliteConnection db, byte[] datos)
        {
            int pos = SaltaEncabezados(datos);
            ushort largo_nombre = BitConverter.ToUInt16(datos, pos); pos += 2;
            if (largo_nombre == 0xFFFF) pos += 2;
            else pos += largo_nombre * 2;
            pos += 2; // option flags

            List<string> posicionales = new List<string>();
            Dictionary<string, string> parametros = new Dictionary<string, string>();
            while (pos < datos.Length)
            {
                int largo = datos[pos++];
                string nombre = Encoding.Unicode.GetString(datos, pos, largo * 2); pos += largo * 2;
                pos++; // status flags
                byte tipo = datos[pos++];
                if (tipo != 0xE7)
                    return Error("Tipo de parámetro no soportado por el sustituto: 0x" + tipo.ToString("X2"));
                ushort tam_max = BitConverter.ToUInt16(datos, pos); pos += 2;
                pos += 5; // collation
                string valor = (tam_max == 0xFFFF) ? LeerPlp(datos, ref pos) : LeerCorto(datos, ref pos);
                if (posicionales.Count < 2 && (nombre == "" || nombre == "@stmt" || nombre == "@params")) posicionales.Add(valor);
                else parametros[nombre] = valor;
            }
            return Ejecutar(db, posicionales[0], parametros);
        }

        private static string LeerCorto(byte[] datos, ref int pos)
        {
            ushort largo = BitConverter.ToUInt16(datos, pos); pos += 2;
            if (largo == 0xFFFF) return null;
            string valor = Encoding.Unicode.GetString(datos, pos, largo);
            pos += largo;
            return valor;
        }

        private static string LeerPlp(byte[] datos, ref int pos)
        {
            ulong total = BitConverter.ToUInt64(datos, pos); pos += 8;
            if (total == ulong.MaxValue) return null;
            MemoryStream valor = new MemoryStream();
            while (true)
            {
                int trozo = (int)BitConverter.ToUInt32(datos, pos); pos += 4;
                if (trozo == 0) break;
                valor.Write(datos, pos, trozo);
                pos += trozo;
            }
            return Encoding.Unicode.GetString(valor.ToArray());
        }

        /// <summary>
        /// Runs the statement on SQLite; each result set goes back as NVARCHAR columns.
        /// </summary>
        private static byte[] Ejecutar(SqliteConnection db, string sql, Dictionary<string, string> parametros)
        {
            MemoryStream s = new MemoryStream();
            try
            {
                using (SqliteCommand cmd = db.CreateCommand())
                {
                    cmd.CommandText = Traducir(sql);
                    foreach (KeyValuePair<string, string> p in parametros)
                        cmd.Parameters.AddWithValue(p.Key, (object)p.Value ?? DBNull.Value);
                    using (SqliteDataReader lector = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (lector.FieldCount == 0) continue;
                            EscribeColumnas(s, lector);
                            long filas = 0;
                            while (lector.Read())
                            {
                                EscribeFila(s, lector);
                                filas++;
                            }
                            EscribeDone(s, 0x0011, filas);
                        } while (lector.NextResult());
                        EscribeDone(s, (ushort)(lector.RecordsAffected >= 0 ? 0x0010 : 0), Math.Max(lector.RecordsAffected, 0));
                    }
                }
            }
            catch (SqliteException ex)
            {
                return Error(ex.Message);
            }
            return s.ToArray();
        }

        private static void EscribeColumnas(MemoryStream s, SqliteDataReader lector)
        {
            s.WriteByte(0x81);
            s.Write(BitConverter.GetBytes((ushort)lector.FieldCount), 0, 2);
            for (int i = 0; i < lector.FieldCount; i++)
            {
                // Every column is declared as nullable NVARCHAR(4000) and every value is sent as
                // its invariant-culture text. Readers on the client therefore get strings where
                // SQL Server would send the column's own type, and a call such as GetInt32 throws
                // InvalidCastException.
                s.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00, 0xE7, 0x40, 0x1F }, 0, 9); // user type, nullable, NVARCHAR(4000)
                s.Write(COLACION, 0, COLACION.Length);
                byte[] nombre = BVarChar(lector.GetName(i));
                s.Write(nombre, 0, nombre.Length);
            }
        }

        private static void EscribeFila(MemoryStream s, SqliteDataReader lector)
        {
            s.WriteByte(0xD1);
            for (int i = 0; i < lector.FieldCount; i++)
            {
                object valor = lector.GetValue(i);
                if (valor is DBNull)
                {
                    s.Write(new byte[] { 0xFF, 0xFF }, 0, 2);
                    continue;
                }
                string texto = (valor is double) ? ((double)valor).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(valor, CultureInfo.InvariantCulture);
                byte[] b = Encoding.Unicode.GetBytes(texto);
                s.Write(BitConverter.GetBytes((ushort)b.Length), 0, 2);
                s.Write(b, 0, b.Length);
            }
        }

        private static void EscribeDone(MemoryStream s, ushort estado, long filas)
        {
            s.WriteByte(0xFD);
            s.Write(BitConverter.GetBytes(estado), 0, 2);
            s.Write(new byte[2], 0, 2); // current command
            s.Write(BitConverter.GetBytes(filas), 0, 8);
        }

        /// <summary>
        /// ERROR token (severity 16) and a DONE with the error bit, so the client throws
        /// SqlException.
        /// </summary>
        private static byte[] Error(string mensaje)
        {
            MemoryStream cuerpo = new MemoryStream();
            cuerpo.Write(BitConverter.GetBytes(50000), 0, 4);
            cuerpo.WriteByte(1);
            cuerpo.WriteByte(16);
            byte[] texto = Encoding.Unicode.GetBytes(mensaje);
            cuerpo.Write(BitConverter.GetBytes((ushort)mensaje.Length), 0, 2);
            cuerpo.Write(texto, 0, texto.Length);
            byte[] servidor = BVarChar("SqlServer");
            cuerpo.Write(servidor, 0, servidor.Length);
            cuerpo.WriteByte(0);
            cuerpo.Write(BitConverter.GetBytes(1), 0, 4);
            MemoryStream s = new MemoryStream();
            s.WriteByte(0xAA);
            Token(s, cuerpo.ToArray());
            EscribeDone(s, 0x0002, 0);
            return s.ToArray();
        }
    }
}
