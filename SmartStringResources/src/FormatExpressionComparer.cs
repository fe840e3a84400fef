/*
 * Treats two format expressions as equal when their Names are equal, so duplicates by name
 * collapse. Two nulls are equal, and a null expression hashes to 0.
 */
using System.Collections.Generic;

namespace SmartStringResources
{
    public class FormatExpressionComparer : IEqualityComparer<FormatExpression>
    {
        public bool Equals(FormatExpression x, FormatExpression y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return Equals(x.Name, y.Name);
        }

        public int GetHashCode(FormatExpression obj)
        {
            return obj?.Name.GetHashCode() ?? 0;
        }
    }
}
