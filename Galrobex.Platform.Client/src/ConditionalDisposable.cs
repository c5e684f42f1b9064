/*
 * Wraps a disposable so callers can always use a using block. Dispose forwards to the wrapped item
 * only when disposeChild was true, so an item the caller does not own can be wrapped without being
 * disposed. The constructor rejects a null item with ArgumentNullException.
 */
using System;

namespace Galrobex.Platform
{
    internal sealed class ConditionalDisposable<T> : IDisposable where T : class, IDisposable
    {
        #region Construct

        public ConditionalDisposable(T disposableChild, bool disposeChild)
        {
            this.disposableChild = disposableChild ?? throw new ArgumentNullException(nameof(disposableChild));
            this.disposeChild = disposeChild;
        }

        #endregion

        #region Properties

        private readonly T disposableChild;
        private readonly bool disposeChild;

        public T Item
        {
            get { return this.disposableChild; }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            if (this.disposeChild)
            {
                this.disposableChild.Dispose();
            }
        }

        #endregion
    }
}
