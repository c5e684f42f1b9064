/*
 * Marks classes for the project's code generation: a memento or a view model of a message class,
 * or metadata of a view model. Their output is written by hand beside the marked
 * classes, so the marks only record the intent. IMemento is what a memento of a model offers, and
 * TypeRegistration pairs an implementation type with its singleton flag.
 */
using System.Diagnostics;

namespace Galrobex.Shell.SourceGeneration;

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
[Conditional("CODE_GENERATION")]
public sealed class GenerateMementoAttribute : Attribute
{
    public string? Name { get; set; }
}

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
[Conditional("CODE_GENERATION")]
public sealed class GenerateViewModelAttribute : Attribute
{
    public string? Name { get; set; }

    public string? ViewModelNamespace { get; set; }

    public string? BaseClass { get; set; }

    public string? BackingType { get; set; }
}

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
[Conditional("CODE_GENERATION")]
public sealed class GenerateMetadataAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Property)]
[Conditional("CODE_GENERATION")]
public sealed class IgnoreDuringCodeGenerationAttribute : Attribute
{
}

public interface IMemento<in TModel>
{
    void SetState(TModel model);
}

public class TypeRegistration<T>(T implementation, bool singleton)
{
    public T Implementation { get; } = implementation;

    public bool Singleton { get; } = singleton;
}
