namespace Galrobex.Platform.Security.ViewPresence;

/// <summary>
/// The <see cref="IPresenceEvaluator{TViewModel}"/> interface represents a presence evaluator, an object used to evaluate whether a view should be shown
/// </summary>
/// <typeparam name="TViewModel">The view model type the evaluator is for</typeparam>
public interface IPresenceEvaluator<TViewModel> : IPresenceEvaluator
{
    /// <inheritdoc/>
    Type IPresenceEvaluator.ViewModelType
        => typeof(TViewModel);
}
