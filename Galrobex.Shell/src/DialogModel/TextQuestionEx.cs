using Calcium.DialogModel;
using Calcium.MissingTypes.System.Windows.Input;

namespace Galrobex.Shell.DialogModel;

/// <summary>
/// A text question that you can specify a validate action for 
/// </summary>
public class TextQuestionEx : TextQuestion
{

    /// <summary>
    /// Create a new text question
    /// </summary>
    public TextQuestionEx(string question, InputScopeNameValue inputScope = InputScopeNameValue.Default) : base(question, inputScope)
    {
    }

    /// <summary>
    /// A func to validate user input
    /// </summary>
    public Func<string, Task<PropertyValidationResult>>? ValidateFunc { get; init; }


}
