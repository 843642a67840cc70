// Stand-in for EF's ObjectQuery<T> and ObjectSet<T> (see ObjectContext.cs): a query over an
// entity set reads the set's rows when it is enumerated and runs as LINQ to Objects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace System.Data.Objects
{
    public class ObjectQuery<T> : IOrderedQueryable<T>
    {
        readonly Func<IEnumerable<T>> rows;

        internal ObjectQuery(Func<IEnumerable<T>> rows)
        {
            this.rows = rows;
            Expression = Expression.Constant(this);
        }

        internal ObjectQuery(Expression expression)
        {
            Expression = expression;
        }

        public Type ElementType { get { return typeof(T); } }
        public Expression Expression { get; private set; }
        public IQueryProvider Provider { get { return QueryProvider.Instance; } }

        internal IEnumerable<T> Rows()
        {
            return rows != null ? rows() : QueryProvider.Instance.Execute<IEnumerable<T>>(Expression);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Rows().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ObjectSet<TEntity> : ObjectQuery<TEntity> where TEntity : class
    {
        readonly ObjectContext context;
        readonly string name;

        internal ObjectSet(ObjectContext context, string name)
            : base(() => context.Load<TEntity>(name))
        {
            this.context = context;
            this.name = name;
        }

        public void AddObject(TEntity entity)
        {
            context.AddObject(name, entity);
        }

        public void DeleteObject(TEntity entity)
        {
            context.DeleteObject(entity);
        }
    }

    class QueryProvider : IQueryProvider
    {
        public static readonly QueryProvider Instance = new QueryProvider();

        class Sources : ExpressionVisitor
        {
            protected override Expression VisitConstant(ConstantExpression node)
            {
                Type element = null;
                for (Type type = node.Value == null ? null : node.Value.GetType(); type != null && element == null; type = type.BaseType)
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ObjectQuery<>))
                        element = type.GetGenericArguments()[0];
                if (element == null)
                    return node;
                var rows = (IEnumerable)typeof(ObjectQuery<>).MakeGenericType(element)
                    .GetMethod("Rows", Reflection.BindingFlags.Instance | Reflection.BindingFlags.NonPublic).Invoke(node.Value, null);
                return Expression.Constant(Queryable.AsQueryable(rows), typeof(IQueryable<>).MakeGenericType(element));
            }
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return new ObjectQuery<TElement>(expression);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            Type element = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                .First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
            return (IQueryable)Activator.CreateInstance(typeof(ObjectQuery<>).MakeGenericType(element),
                Reflection.BindingFlags.Instance | Reflection.BindingFlags.NonPublic, null, new object[] { expression }, null);
        }

        /// <summary>
        /// EF turns a LINQ query into one SQL command and rejects methods it cannot translate. This
        /// stub instead replaces each ObjectQuery in the expression with all of its rows and runs
        /// the whole query in memory with LINQ to Objects. As a result, any method works and every
        /// row of each set named is read.
        /// </summary>
        public TResult Execute<TResult>(Expression expression)
        {
            var rewritten = new Sources().Visit(expression);
            return ((IQueryProvider)new EnumerableQuery<TResult>(rewritten)).Execute<TResult>(rewritten);
        }

        public object Execute(Expression expression)
        {
            var rewritten = new Sources().Visit(expression);
            return ((IQueryProvider)new EnumerableQuery<object>(rewritten)).Execute(rewritten);
        }
    }
}
