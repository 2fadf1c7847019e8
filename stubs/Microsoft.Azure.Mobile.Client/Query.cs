// Stand-in for the Azure Mobile Apps client (Microsoft.WindowsAzure.MobileServices): table queries,
// answered from the local store's rows by evaluating the expressions in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Sync;

namespace Microsoft.WindowsAzure.MobileServices
{
    public interface IMobileServiceTableQuery<T>
    {
        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);
        IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector);
        IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector);
        IMobileServiceTableQuery<T> Take(int count);
        IMobileServiceTableQuery<T> WithParameters(IDictionary<string, string> parameters);
        Task<IEnumerable<T>> ToEnumerableAsync();
        Task<List<T>> ToListAsync();
    }

    internal class MobileServiceTableQuery<T> : IMobileServiceTableQuery<T>
    {
        // Loads the table's rows (as its entity type); Aplicar turns them into this query's answer.
        private readonly Func<Task<IEnumerable<object>>> cargar;
        internal readonly Func<IEnumerable<object>, IEnumerable<T>> Aplicar;
        internal readonly Dictionary<string, string> Parameters;

        internal MobileServiceTableQuery(MobileServiceSyncTable<T> table)
            : this(async () => (await table.LoadAsync().ConfigureAwait(false)).Cast<object>(), filas => filas.Cast<T>(), new Dictionary<string, string>()) { }

        private MobileServiceTableQuery(Func<Task<IEnumerable<object>>> cargar, Func<IEnumerable<object>, IEnumerable<T>> aplicar, Dictionary<string, string> parameters)
        {
            this.cargar = cargar;
            Aplicar = aplicar;
            Parameters = parameters;
        }

        private MobileServiceTableQuery<U> Seguir<U>(Func<IEnumerable<T>, IEnumerable<U>> paso)
            => new MobileServiceTableQuery<U>(cargar, filas => paso(Aplicar(filas)), Parameters);

        /// <summary>
        /// Where, OrderBy and the rest compile their expressions and run them over every row the
        /// query loads. The real client turns them into a query against the local store instead, so
        /// an expression it cannot translate throws NotSupportedException there but simply runs in
        /// this stub.
        /// </summary>
        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            var f = predicate.Compile();
            return Seguir(filas => filas.Where(f));
        }

        internal IMobileServiceTableQuery<U> Select<U>(Expression<Func<T, U>> selector)
        {
            var f = selector.Compile();
            return Seguir(filas => filas.Select(f));
        }

        public IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            var f = keySelector.Compile();
            return Seguir(filas => filas.OrderBy(f));
        }

        public IMobileServiceTableQuery<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            var f = keySelector.Compile();
            return Seguir(filas => filas.OrderByDescending(f));
        }

        public IMobileServiceTableQuery<T> Take(int count) => Seguir(filas => filas.Take(count));

        // Adds the parameters to this query (they go on the query string of a pull).
        public IMobileServiceTableQuery<T> WithParameters(IDictionary<string, string> parameters)
        {
            foreach (var p in parameters)
                Parameters[p.Key] = p.Value;
            return this;
        }

        public async Task<IEnumerable<T>> ToEnumerableAsync() => await ToListAsync().ConfigureAwait(false);

        public async Task<List<T>> ToListAsync() => Aplicar(await cargar().ConfigureAwait(false)).ToList();
    }
}
