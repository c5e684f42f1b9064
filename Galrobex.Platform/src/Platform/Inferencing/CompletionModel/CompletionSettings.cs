namespace Galrobex.Platform.Inferencing.CompletionModel;

/// <summary>Settings for completions.</summary>
public class CompletionSettings : ICompletionSettings
{
    /// <summary>Sampling temperature.</summary>
    public float Temperature { get; set; }
}
