using System.Text;
using Galrobex.CodeExecution.CallbackModel.HttpModel;

namespace Galrobex.CodeExecution.StandIns;

/// <summary>
/// Converts a list of strings consisting of
/// a alias and a full type name into a string
/// that can be prepended to code.
/// </summary>
public class StandInUsingsGenerator
{
    // The user's code might have "using System;". If the lines are prepended,
    // overriding an existing using causes a warning. The warning can be
    // disregarded. Prepending the lines at the end of the existing usings
    // does not cause a warning. Calling code should add an blank line
    // after the generated lines.
    public string GetUsingsString()
    {
        var lookup = new Dictionary<string, string>();
        lookup.Add(HttpGuestClient.StandInFor, HttpGuestClient.TypeFullName);
        var res = new StringBuilder();
        foreach (var kvp in lookup)
        {
            res.Append($"using {kvp.Key} = {kvp.Value}; ");
        }
        res.Append($" using System.Threading.Tasks;");
        res.Append($"/* <- Added by system. */");
        return res.ToString();
    }
}
