/*
 * Builds a comma-separated list of positive record ids for use inside an SQL IN clause, or null
 * when no item has one.
 */
using System.Text;

namespace Galrobex.Shell.Data;

/// <summary>
/// Utilities for database
/// </summary>
public class DatabaseUtility
{
    /// <summary>
    /// Return a list of records from an SQLite database via an "IN" SQL statement
    /// </summary>
    /// <typeparam name="T">The type of object to return from the database</typeparam>
    /// <param name="collection">The distinct (no duplicate items) collection of objects to use in the IN statement, requires the relative database Id.</param>
    /// <returns>String that is compatible with SQL "IN" statement.</returns>
    public static string? GetIdInExpression<T>(IEnumerable<T> collection, Func<T, int> getId)
    {
        var ids = new List<int>();

        foreach (T? item in collection)
        {
            var id = getId(item);

            // Ids of zero or less are skipped and duplicates are kept, so items with ids 3, 0, 7
            // and 7 yield "3,7,7".
            if (id > 0)
            {
                ids.Add(id);
            }
        }

        if (ids.Count > 0)
        {
            var result = new StringBuilder();
            var totalCount = ids.Count;

            for (var i = 0; i < totalCount; i++)
            {
                var id = ids[i];
                result.Append(id);
                // The comma goes after every id except the last, so a single id 5 gives "5".
                if (i < totalCount - 1)
                {
                    result.Append(",");
                }
            }

            return result.ToString();
        }

        return null;
    }
}
