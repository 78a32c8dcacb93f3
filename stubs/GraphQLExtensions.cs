// Stand-in for the two extension methods of the old GraphQL.NET 2.x (GraphQL.ObjectExtensions)
// that the code calls; the served GraphQL 8.x no longer has them, and nothing else of GraphQL is used.
using System.Reflection;

namespace GraphQL
{
    public static class ObjectExtensions
    {
        /// <summary>Value of the public instance property of that name (case ignored), null when there is none.</summary>
        public static object? GetPropertyValue(this object obj, string propertyName)
        {
            return obj.GetType()
                .GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                ?.GetValue(obj, null);
        }

        /// <summary>The value as it is.</summary>
        public static object GetValue(this object value)
        {
            return value;
        }
    }
}
