/*
 * Base for generators that stream inference results for a request, tying a source and a mode
 * together under an async lifecycle. The constructor rejects a null source or mode. Later changes
 * go through the property setters' Set call and are not null-checked here.
 */
using Galrobex.Platform.ComponentModel;

namespace Galrobex.Platform.Inferencing.GeneratorModel;

public abstract class GeneratorBase<TGeneratorSource, TMode, TInferRequest, TInference> : AsyncLifecycleBase, IGenerator<TInferRequest, TInference>
    where TGeneratorSource : GeneratorSourceBase
    where TMode : ModeBase
    where TInferRequest : InferRequestBase
    where TInference : InferenceBase
{
    private TMode mode;

    private TGeneratorSource source;

    protected GeneratorBase(TGeneratorSource source, TMode mode)
    {
        this.source = source ?? throw new ArgumentNullException(nameof(source));
        this.mode = mode ?? throw new ArgumentNullException(nameof(mode));
    }


    public TMode Mode
    {
        get => mode;
        set => Set(ref mode, value);
    }

    public TGeneratorSource Source
    {
        get => source;
        set => Set(ref source, value);
    }


    public abstract IAsyncEnumerable<TInference> Infer(TInferRequest request, CancellationToken token = default);
}
