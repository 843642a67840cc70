// Stand-in for the context side of the Entity Framework (System.Data.Objects), which cannot load
// a model on Mono: each entity set is a table of the program's SQLite file (stubs/Store.cs) named
// like the set, one column per scalar property. Queries read the set's rows and run as LINQ to
// Objects; the context tracks the objects it hands out and SaveChanges writes the added, changed
// and deleted ones by their key (the properties marked EntityKeyProperty=true).
using System.Collections.Generic;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
using System.Data.Services.Common;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Stubs;

namespace System.Data.Objects
{
    public class ObjectContextOptions
    {
        /// <summary>
        /// Only stored here: this stub loads no related objects, so the flag changes nothing. In EF
        /// it turns lazy loading of navigation properties on or off.
        /// </summary>
        public bool LazyLoadingEnabled { get; set; }
    }

    public class ObjectContext : IDisposable
    {
        enum State { Unchanged, Added, Deleted }

        class Entry
        {
            public object Entity;
            public string Set;
            public State State;
            public object[] Original;
        }

        class Shape
        {
            public PropertyInfo[] Scalars;
            public PropertyInfo[] Keys;
        }

        static readonly Dictionary<Type, Shape> shapes = new Dictionary<Type, Shape>();
        readonly Dictionary<object, Entry> entries = new Dictionary<object, Entry>();
        readonly Dictionary<string, Entry> byKey = new Dictionary<string, Entry>();
        readonly StoreConnection connection = new StoreConnection();

        /// <summary>
        /// The connection string is ignored here and every context works on the program's SQLite
        /// file. EF instead opens the model and database that the string names.
        /// </summary>
        public ObjectContext(string connectionString, string defaultContainerName)
        {
            DefaultContainerName = defaultContainerName;
            ContextOptions = new ObjectContextOptions();
        }

        /// <summary>
        /// The given EntityConnection is dropped here, whereas EF runs the context's queries and
        /// saves over it.
        /// </summary>
        public ObjectContext(EntityConnection connection, string defaultContainerName)
            : this((string)null, defaultContainerName)
        {
        }

        public string DefaultContainerName { get; set; }
        public ObjectContextOptions ContextOptions { get; private set; }
        public DbConnection Connection { get { return connection; } }

        public ObjectSet<TEntity> CreateObjectSet<TEntity>(string entitySetName) where TEntity : class
        {
            return new ObjectSet<TEntity>(this, entitySetName);
        }

        static Shape ShapeOf(Type type)
        {
            lock (shapes)
            {
                Shape shape;
                if (!shapes.TryGetValue(type, out shape))
                {
                    var scalars = type.GetProperties().Where(p => p.IsDefined(typeof(EdmScalarPropertyAttribute), true)).ToArray();
                    var keys = scalars.Where(p => ((EdmScalarPropertyAttribute)p.GetCustomAttributes(typeof(EdmScalarPropertyAttribute), true)[0]).EntityKeyProperty);
                    if (scalars.Length == 0)
                    {
                        // an entity of a data service client: its simple properties, keyed by [DataServiceKey]
                        var key = (DataServiceKeyAttribute)type.GetCustomAttributes(typeof(DataServiceKeyAttribute), true).FirstOrDefault();
                        scalars = type.GetProperties().Where(p => p.CanWrite && IsSimple(p.PropertyType)).ToArray();
                        keys = scalars.Where(p => key != null && key.KeyNames.Contains(p.Name));
                    }
                    shape = new Shape { Scalars = scalars, Keys = keys.ToArray() };
                    shapes[type] = shape;
                }
                return shape;
            }
        }

        static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid);
        }

        static object[] Values(object entity, PropertyInfo[] properties)
        {
            return properties.Select(p => p.GetValue(entity, null)).ToArray();
        }

        static string KeyOf(string set, object entity)
        {
            return set + "|" + string.Join("|", Values(entity, ShapeOf(entity.GetType()).Keys));
        }

        internal List<T> Load<T>(string set) where T : class
        {
            var shape = ShapeOf(typeof(T));
            var rows = new List<T>();
            using (var command = Store.Command("SELECT * FROM [" + set + "]"))
            using (var reader = command.ExecuteReader())
            {
                var columns = Enumerable.Range(0, reader.FieldCount)
                    .Select(i => shape.Scalars.FirstOrDefault(p => string.Equals(p.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase)))
                    .ToArray();
                while (reader.Read())
                {
                    T entity = Activator.CreateInstance<T>();
                    for (int i = 0; i < columns.Length; i++)
                        if (columns[i] != null)
                            columns[i].SetValue(entity, Store.FromStore(reader.GetValue(i), columns[i].PropertyType), null);
                    Entry tracked;
                    if (byKey.TryGetValue(KeyOf(set, entity), out tracked))
                    {
                        rows.Add((T)tracked.Entity);
                        continue;
                    }
                    Track(entity, set, State.Unchanged);
                    rows.Add(entity);
                }
            }
            return rows;
        }

        void Track(object entity, string set, State state)
        {
            var entry = new Entry { Entity = entity, Set = set, State = state, Original = Values(entity, ShapeOf(entity.GetType()).Scalars) };
            entries[entity] = entry;
            if (state != State.Added) byKey[KeyOf(set, entity)] = entry;
        }

        public void AddObject(string entitySetName, object entity)
        {
            string set = entitySetName.Substring(entitySetName.LastIndexOf('.') + 1);
            Track(entity, set, State.Added);
        }

        public void DeleteObject(object entity)
        {
            Entry entry;
            if (!entries.TryGetValue(entity, out entry))
                throw new InvalidOperationException("The object cannot be deleted because it was not found in the ObjectStateManager.");
            if (entry.State == State.Added)
                entries.Remove(entity);
            else
                entry.State = State.Deleted;
        }

        public int SaveChanges()
        {
            int count = 0;
            using (var transaction = Store.Begin(IsolationLevel.Serializable))
            {
                foreach (var entry in entries.Values.ToList())
                {
                    var shape = ShapeOf(entry.Entity.GetType());
                    if (entry.State == State.Added)
                    {
                        Insert(entry, shape);
                        entries.Remove(entry.Entity);
                        Track(entry.Entity, entry.Set, State.Unchanged);
                        count++;
                    }
                    else if (entry.State == State.Deleted)
                    {
                        Store.Execute("DELETE FROM [" + entry.Set + "] WHERE " + KeyFilter(shape, 0), Values(entry.Entity, shape.Keys));
                        entries.Remove(entry.Entity);
                        byKey.Remove(KeyOf(entry.Set, entry.Entity));
                        count++;
                    }
                    else
                    {
                        var current = Values(entry.Entity, shape.Scalars);
                        var changed = Enumerable.Range(0, current.Length).Where(i => !Equals(current[i], entry.Original[i])).ToArray();
                        if (changed.Length == 0) continue;
                        var args = changed.Select(i => current[i]).Concat(Values(entry.Entity, shape.Keys)).ToArray();
                        Store.Execute("UPDATE [" + entry.Set + "] SET " + string.Join(", ", changed.Select((i, n) => "[" + shape.Scalars[i].Name + "] = @p" + n))
                            + " WHERE " + KeyFilter(shape, changed.Length), args);
                        entry.Original = current;
                        count++;
                    }
                }
                transaction.Commit();
            }
            return count;
        }

        static string KeyFilter(Shape shape, int first)
        {
            return string.Join(" AND ", shape.Keys.Select((p, n) => "[" + p.Name + "] = @p" + (first + n)));
        }

        static void Insert(Entry entry, Shape shape)
        {
            // EF takes store-generated keys from the model. This stub instead treats a lone key
            // whose value is 0 as generated: it leaves that key out of the INSERT and reads it
            // back with last_insert_rowid().
            var generated = shape.Keys.Length == 1 && Equals(shape.Keys[0].GetValue(entry.Entity, null), 0) ? shape.Keys[0] : null;
            var columns = shape.Scalars.Where(p => p != generated).ToArray();
            Store.Execute("INSERT INTO [" + entry.Set + "] (" + string.Join(", ", columns.Select(p => "[" + p.Name + "]")) + ") VALUES ("
                + string.Join(", ", columns.Select((p, n) => "@p" + n)) + ")", Values(entry.Entity, columns));
            if (generated != null)
                using (var command = Store.Command("SELECT last_insert_rowid()"))
                    generated.SetValue(entry.Entity, Store.FromStore(command.ExecuteScalar(), generated.PropertyType), null);
        }

        public int ExecuteStoreCommand(string commandText, params object[] parameters)
        {
            for (int i = 0; parameters != null && i < parameters.Length; i++)
                commandText = commandText.Replace("{" + i + "}", "@p" + i);
            return Store.Execute(commandText, parameters);
        }

        /// <summary>
        /// Entity SQL of the shape "select a.X, a.Y from Container.Set as a where a.K in {1, 2}",
        /// answered as data records.
        /// </summary>
        public ObjectQuery<T> CreateQuery<T>(string queryString, params ObjectParameter[] parameters)
        {
            // This stub understands only one form of Entity SQL, select … from Set as alias where
            // …, and rewrites it as text into SQLite. Anything else throws NotSupportedException,
            // while EF parses the whole language.
            var query = Regex.Match(queryString, @"^\s*select\s+(?<columns>.+?)\s+from\s+(\w+\.)?(?<set>\w+)\s+as\s+(?<alias>\w+)\s+where\s+(?<where>.+?)\s*$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!query.Success)
                throw new NotSupportedException("Entity SQL: " + queryString);
            var alias = new Regex(@"\b" + query.Groups["alias"].Value + @"\.");
            string sql = "SELECT " + alias.Replace(query.Groups["columns"].Value, "") + " FROM [" + query.Groups["set"].Value + "] WHERE "
                + alias.Replace(query.Groups["where"].Value, "").Replace("{", "(").Replace("}", ")");
            return new ObjectQuery<T>(() =>
            {
                using (var command = Store.Command(sql))
                {
                    foreach (var parameter in parameters ?? new ObjectParameter[0])
                        command.Parameters.Add(new Mono.Data.Sqlite.SqliteParameter("@" + parameter.Name, Store.ToStore(parameter.Value)));
                    using (var reader = command.ExecuteReader())
                    {
                        var records = new List<T>();
                        var enumerator = new DbEnumerator(reader);
                        while (enumerator.MoveNext())
                            records.Add((T)enumerator.Current);
                        return records;
                    }
                }
            });
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
