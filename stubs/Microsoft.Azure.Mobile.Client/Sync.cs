// Stand-in for the Azure Mobile Apps client (Microsoft.WindowsAzure.MobileServices.Sync): the sync context
// with its queue of local changes, the sync tables and their pull from the backend.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    public interface IMobileServiceLocalStore
    {
    }

    public interface IMobileServiceSyncContext
    {
        Task InitializeAsync(IMobileServiceLocalStore store);
        Task PushAsync();
    }

    public interface IMobileServiceSyncTable<T>
    {
        IMobileServiceTableQuery<T> CreateQuery();
        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);
        IMobileServiceTableQuery<U> Select<U>(Expression<Func<T, U>> selector);
        IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector);
        IMobileServiceTableQuery<T> Take(int count);
        Task<IEnumerable<T>> ToEnumerableAsync();
        Task<List<T>> ToListAsync();
        Task InsertAsync(T instance);
        Task UpdateAsync(T instance);
        Task DeleteAsync(T instance);
    }

    internal class MobileServiceSyncContext : IMobileServiceSyncContext
    {
        private readonly MobileServiceClient client;

        internal MobileServiceSyncContext(MobileServiceClient client)
        {
            this.client = client;
        }

        internal MobileServiceSQLiteStore Store { get; private set; }

        public async Task InitializeAsync(IMobileServiceLocalStore store)
        {
            var sqlite = (MobileServiceSQLiteStore)store;
            await sqlite.InitializeAsync().ConfigureAwait(false);
            Store = sqlite;
        }

        // Sends the queued operations in order; each accepted one leaves the queue, an error stops here.
        public async Task PushAsync()
        {
            // An exception from SendAsync reaches the caller unchanged, and the failed operation
            // and those after it stay queued; the real client reports push failures as
            // MobileServicePushFailedException.
            foreach (var op in await RequireStore().ReadOperationsAsync().ConfigureAwait(false))
            {
                if (op.Kind == "insert")
                    await client.SendAsync(HttpMethod.Post, "tables/" + op.Table, JObject.Parse(op.Json)).ConfigureAwait(false);
                else if (op.Kind == "update")
                    await client.SendAsync(HttpMethod.Patch, "tables/" + op.Table + "/" + Uri.EscapeDataString(op.Id), JObject.Parse(op.Json)).ConfigureAwait(false);
                else
                    await client.SendAsync(HttpMethod.Delete, "tables/" + op.Table + "/" + Uri.EscapeDataString(op.Id), null).ConfigureAwait(false);
                await Store.RemoveOperationAsync(op.Seq).ConfigureAwait(false);
            }
        }

        internal MobileServiceSQLiteStore RequireStore()
        {
            if (Store == null)
                throw new InvalidOperationException("SyncContext.InitializeAsync has not been called.");
            return Store;
        }
    }

    // Rows are kept as the JSON of the entity's public read/write properties (JsonIgnore ones left out).
    internal static class Filas
    {
        private class SoloEscribibles : DefaultContractResolver
        {
            protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
                => base.CreateProperties(type, memberSerialization).Where(p => p.Readable && p.Writable).ToList();
        }

        internal static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new SoloEscribibles() });

        internal static JObject ToJson(object item) => JObject.FromObject(item, Serializer);

        internal static T FromJson<T>(string json) => JObject.Parse(json).ToObject<T>(Serializer);

        internal static string Id(JObject row) => (string)row.GetValue("id", StringComparison.OrdinalIgnoreCase);
    }

    internal class MobileServiceSyncTable<T> : IMobileServiceSyncTable<T>
    {
        private readonly MobileServiceClient client;

        internal MobileServiceSyncTable(MobileServiceClient client)
        {
            this.client = client;
        }

        internal string Name => typeof(T).Name;

        internal async Task<IEnumerable<T>> LoadAsync()
        {
            var filas = await client.SyncContextStore().ReadRowsAsync(Name).ConfigureAwait(false);
            return filas.Select(Filas.FromJson<T>).ToList();
        }

        public IMobileServiceTableQuery<T> CreateQuery() => new MobileServiceTableQuery<T>(this);
        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate) => CreateQuery().Where(predicate);
        public IMobileServiceTableQuery<U> Select<U>(Expression<Func<T, U>> selector) => ((MobileServiceTableQuery<T>)CreateQuery()).Select(selector);
        public IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector) => CreateQuery().OrderBy(keySelector);
        public IMobileServiceTableQuery<T> Take(int count) => CreateQuery().Take(count);
        public Task<IEnumerable<T>> ToEnumerableAsync() => CreateQuery().ToEnumerableAsync();
        public Task<List<T>> ToListAsync() => CreateQuery().ToListAsync();

        public Task InsertAsync(T instance)
        {
            var row = Filas.ToJson(instance);
            if (string.IsNullOrEmpty(Filas.Id(row)))
            {
                var id = Guid.NewGuid().ToString("N");
                typeof(T).GetProperty("Id").SetValue(instance, id);
                row = Filas.ToJson(instance);
            }
            return client.SyncContextStore().ChangeAsync("insert", Name, row);
        }

        public Task UpdateAsync(T instance) => client.SyncContextStore().ChangeAsync("update", Name, Filas.ToJson(instance));

        public Task DeleteAsync(T instance) => client.SyncContextStore().ChangeAsync("delete", Name, Filas.ToJson(instance));

        // GET tables/{Name}?{parameters}: deleted rows leave the local table, the others that the query
        // selects are inserted or replaced by id.
        internal async Task PullAsync<U>(MobileServiceTableQuery<U> query)
        {
            // Only the parameters go to the backend, and the query's filter, order and take are
            // applied to the returned rows in memory. Pending local changes are not pushed first
            // either. The real client sends the query as OData and pushes the table's queued
            // operations before it pulls.
            var path = "tables/" + Name;
            if (query.Parameters.Count > 0)
                path += "?" + string.Join("&", query.Parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            var respuesta = (JArray)await client.SendAsync(HttpMethod.Get, path, null).ConfigureAwait(false);

            var borrados = new List<string>();
            var recibidos = new List<T>();
            foreach (JObject row in respuesta)
            {
                if ((bool?)row.GetValue("deleted", StringComparison.OrdinalIgnoreCase) == true)
                    borrados.Add(Filas.Id(row));
                else
                    recibidos.Add(row.ToObject<T>(Filas.Serializer));
            }
            var elegidos = new HashSet<object>(query.Aplicar(recibidos.Cast<object>()).Cast<object>(), ReferenceEqualityComparer.Instance);
            var filas = recibidos.Where(r => elegidos.Contains(r)).Select(r => Filas.ToJson(r)).ToList();
            await client.SyncContextStore().MergeAsync(Name, filas, borrados).ConfigureAwait(false);
        }
    }

    internal static class SyncContextExtensions
    {
        internal static MobileServiceSQLiteStore SyncContextStore(this MobileServiceClient client)
            => ((MobileServiceSyncContext)client.SyncContext).RequireStore();
    }
}

namespace Microsoft.WindowsAzure.MobileServices
{
    using Microsoft.WindowsAzure.MobileServices.Sync;

    public static class MobileServiceSyncTableExtensions
    {
        /// <summary>
        /// queryId is ignored, so every pull is a full one; in the real client a non-null queryId
        /// turns on incremental sync from the last updatedAt it has seen.
        /// </summary>
        public static Task PullAsync<T, U>(this IMobileServiceSyncTable<T> table, string queryId, IMobileServiceTableQuery<U> query)
            => ((MobileServiceSyncTable<T>)table).PullAsync((MobileServiceTableQuery<U>)query);
    }
}
