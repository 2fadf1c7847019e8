// Stand-in for the Azure Mobile Apps SQLite store (Microsoft.WindowsAzure.MobileServices.SQLiteStore): a real
// SQLite file holding one table per entity type (id, JSON of the row) and the queue of local changes.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices.SQLiteStore
{
    public class MobileServiceSQLiteStore : IMobileServiceLocalStore
    {
        private readonly SemaphoreSlim candado = new SemaphoreSlim(1, 1);
        private readonly List<string> tablas = new List<string>();
        private readonly string connectionString;

        public MobileServiceSQLiteStore(string fileName)
        {
            FileName = fileName;
            connectionString = new SqliteConnectionStringBuilder { DataSource = fileName }.ToString();
        }

        internal string FileName { get; }

        /// <summary>
        /// A table defined after InitializeAsync is only added to the list here and is never
        /// created, so SQLite fails on reads and writes to it; the real store throws
        /// InvalidOperationException when DefineTable comes after initialization.
        /// </summary>
        internal void DefineTable(Type type)
        {
            if (!tablas.Contains(type.Name))
                tablas.Add(type.Name);
        }

        internal class Operacion
        {
            public long Seq;
            public string Kind, Table, Id, Json;
        }

        // Every access takes the lock and its own connection, so concurrent pulls see a consistent store.
        private async Task<R> EjecutarAsync<R>(Func<SqliteConnection, R> trabajo)
        {
            await candado.WaitAsync().ConfigureAwait(false);
            try
            {
                using (var conexion = new SqliteConnection(connectionString))
                {
                    conexion.Open();
                    return trabajo(conexion);
                }
            }
            finally
            {
                candado.Release();
            }
        }

        private static SqliteCommand Comando(SqliteConnection conexion, string sql, params (string, object)[] valores)
        {
            var comando = conexion.CreateCommand();
            comando.CommandText = sql;
            foreach (var (nombre, valor) in valores)
                comando.Parameters.AddWithValue(nombre, valor ?? DBNull.Value);
            return comando;
        }

        private static string Tabla(string nombre) => "\"" + nombre.Replace("\"", "\"\"") + "\"";

        internal Task InitializeAsync() => EjecutarAsync(c =>
        {
            foreach (var tabla in tablas)
                Comando(c, "CREATE TABLE IF NOT EXISTS " + Tabla(tabla) + " (id TEXT PRIMARY KEY, json TEXT NOT NULL)").ExecuteNonQuery();
            return Comando(c, "CREATE TABLE IF NOT EXISTS __operations (seq INTEGER PRIMARY KEY AUTOINCREMENT, kind TEXT NOT NULL, tbl TEXT NOT NULL, itemid TEXT, json TEXT)").ExecuteNonQuery();
        });

        // Rows in insertion order (a replaced row keeps its place).
        internal Task<List<string>> ReadRowsAsync(string tabla) => EjecutarAsync(c =>
        {
            var filas = new List<string>();
            using (var lector = Comando(c, "SELECT json FROM " + Tabla(tabla) + " ORDER BY rowid").ExecuteReader())
                while (lector.Read())
                    filas.Add(lector.GetString(0));
            return filas;
        });

        private static void Guardar(SqliteConnection c, string tabla, JObject fila)
            => Comando(c, "INSERT INTO " + Tabla(tabla) + " (id, json) VALUES ($id, $json) ON CONFLICT(id) DO UPDATE SET json = excluded.json",
                ("$id", Filas.Id(fila)), ("$json", fila.ToString(Formatting.None))).ExecuteNonQuery();

        private static void Borrar(SqliteConnection c, string tabla, string id)
            => Comando(c, "DELETE FROM " + Tabla(tabla) + " WHERE id = $id", ("$id", id)).ExecuteNonQuery();

        internal Task MergeAsync(string tabla, List<JObject> filas, List<string> borrados) => EjecutarAsync(c =>
        {
            using (var transaccion = c.BeginTransaction())
            {
                foreach (var fila in filas)
                    Guardar(c, tabla, fila);
                foreach (var id in borrados)
                    Borrar(c, tabla, id);
                transaccion.Commit();
            }
            return 0;
        });

        // Changes the local table and queues the operation, in one transaction.
        internal Task ChangeAsync(string kind, string tabla, JObject fila) => EjecutarAsync(c =>
        {
            using (var transaccion = c.BeginTransaction())
            {
                if (kind == "delete")
                    Borrar(c, tabla, Filas.Id(fila));
                else
                    Guardar(c, tabla, fila);
                Comando(c, "INSERT INTO __operations (kind, tbl, itemid, json) VALUES ($kind, $tbl, $id, $json)",
                    ("$kind", kind), ("$tbl", tabla), ("$id", Filas.Id(fila)), ("$json", fila.ToString(Formatting.None))).ExecuteNonQuery();
                transaccion.Commit();
            }
            return 0;
        });

        internal Task<List<Operacion>> ReadOperationsAsync() => EjecutarAsync(c =>
        {
            var operaciones = new List<Operacion>();
            using (var lector = Comando(c, "SELECT seq, kind, tbl, itemid, json FROM __operations ORDER BY seq").ExecuteReader())
                while (lector.Read())
                    operaciones.Add(new Operacion { Seq = lector.GetInt64(0), Kind = lector.GetString(1), Table = lector.GetString(2), Id = lector.GetString(3), Json = lector.GetString(4) });
            return operaciones;
        });

        internal Task RemoveOperationAsync(long seq) => EjecutarAsync(c => Comando(c, "DELETE FROM __operations WHERE seq = $seq", ("$seq", seq)).ExecuteNonQuery());
    }

    public static class MobileServiceSQLiteStoreExtensions
    {
        public static void DefineTable<T>(this MobileServiceSQLiteStore store) => store.DefineTable(typeof(T));
    }
}
