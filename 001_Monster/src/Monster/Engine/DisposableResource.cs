/*
 * Base for disposable objects. Subclasses override the two cleanup hooks, and Dispose(bool) runs
 * them at most once, called from either Dispose() or the finalizer.
 */
using System;

namespace Monster.Engine {
    public abstract class DisposableResource : IDisposable {
        private bool isDisposed;

        protected virtual void DisposeManaged() {
        }

        protected virtual void DisposeUnmanaged() {
        }

        private void Dispose(bool disposeManaged) {
            if (isDisposed) {
                return;
            }

            // From the finalizer, managed cleanup is skipped, because other managed objects may
            // already have been finalized.
            if (disposeManaged) {
                DisposeManaged();
            }

            DisposeUnmanaged();
            isDisposed = true;
        }

        ~DisposableResource() {
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
