/*
 * Maps a function-call string from a conversion row to a fresh IUserFunction instance. Each key is
 * a predicate: the four bare names must match exactly, the others by their "NAME^" prefix. Since
 * every prefix ends in "^", no string can satisfy two predicates, so the dictionary's order does
 * not matter.
 */
using BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt
{
    internal static class UserFunctionFactory
    {
        private static readonly Dictionary<Func<string, bool>, Func<IUserFunction>> AvailableFunctions = new Dictionary<Func<string, bool>, Func<IUserFunction>>
        {
            { (s) => s == "NONNUMERIC", () => new NonNumeric() },
            { (s) => s == "NUMERIC", () => new Numeric() },
            { (s) => s == "RELWITHDOT", () => new RelWithDot() },
            { (s) => s.StartsWith("GETBYSPLIT^"), () => new GetBySplit() },
            { (s) => s.StartsWith("IF^"), () => new If() },
            { (s) => s.StartsWith("IFLEN^"), () => new IfLen() },
            { (s) => s.StartsWith("IFLENMV^"), () => new IfLenMv() },
            { (s) => s.StartsWith("IFEMPTY^"), () => new IfEmpty() },
            { (s) => s.StartsWith("IFNUMERIC^"), () => new IfNumeric() },
            { (s) => s.StartsWith("IFNONNUMERIC^"), () => new IfNonNumeric() },

            { (s) => s.StartsWith("ANTIBIOGRAM^"), () => new Antibiogram() },

            { (s) => s == "REFCOMBINE", () => new RefCombine() },
        };

        internal static IUserFunction GetFunction(string functionCall)
        {
            var matchingFunction = AvailableFunctions.FirstOrDefault(f => f.Key.Invoke(functionCall));

            // With no match, FirstOrDefault yields a default pair whose Value is null, so a call
            // such as "UPPER" gets a DefaultFunction that returns its input unchanged.
            return matchingFunction.Value is null ? new DefaultFunction() : matchingFunction.Value();
        }
    }
}
