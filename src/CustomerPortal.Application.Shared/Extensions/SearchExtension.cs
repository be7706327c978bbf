/*
 * Filters a queryable by a case-insensitive substring match across several property paths,
 * building one OR-combined expression tree that a LINQ provider can translate.
 */
using System.Linq.Expressions;

namespace CustomerPortal.Application.Shared.Extensions
{
    public static class SearchExtension
    {
        public static IQueryable<T> Search<T>(this IQueryable<T> entity, string[] parameters, string searchTerm)
        {
            // A blank term, or an empty or null parameter list, returns the query unchanged.
            if (string.IsNullOrWhiteSpace(searchTerm) || parameters == null || parameters.Length == 0)
                return entity;

            var searchTermLower = searchTerm.ToLower();

            var parameter = Expression.Parameter(typeof(T), "entity");

            var expressions = new List<Expression>();

            foreach (var param in parameters)
            {
                // Each parameter is a dotted path walked member by member, such as "Company.Name";
                // an unknown member makes PropertyOrField throw ArgumentException while the
                // expression is built.
                var properties = param.Split('.');
                Expression propertyExpression = parameter;
                foreach (var property in properties)
                {
                    propertyExpression = Expression.PropertyOrField(propertyExpression, property);
                }

                // Both sides are lowercased, so each path must end in a string member; otherwise
                // Expression.Call throws.
                var toLowerMethod = typeof(string).GetMethod("ToLower", Type.EmptyTypes);
                var toLowerCall = Expression.Call(propertyExpression, toLowerMethod);

                var containsMethod = typeof(string).GetMethod("Contains", new[] { typeof(string) });
                var containsCall = Expression.Call(toLowerCall, containsMethod, Expression.Constant(searchTermLower));

                expressions.Add(containsCall);
            }

            // OrElse joins the matches: ["Name","Company.Name"] with "Ab" gives e =>
            // e.Name.ToLower().Contains("ab") || e.Company.Name.ToLower().Contains("ab").
            var combined = expressions.Aggregate(Expression.OrElse);

            var lambda = Expression.Lambda<Func<T, bool>>(combined, parameter);

            entity = entity.Where(lambda);

            return entity;
        }
    }
}
