namespace Monster.Engine
{
    /// <summary>
    /// Base class for any object that requires internal resource management.
    /// </summary>
    public abstract class InternalDisposableResource : System.IDisposable
    {
        private bool isDisposed;

		/// <summary>
		/// Override this method to clean up managed resources.
		/// </summary>
		protected virtual void DisposeManaged() {}

		/// <summary>
		/// Override this method to clean up unmanaged resources.
		/// </summary>
        protected virtual void DisposeUnmanaged() {}

		/// <summary>
		/// The Dispose(bool) method, called by the Dispose() and destructor.
		/// </summary>
		/// <param name="disposeManaged">if set to <c>true</c>, [dispose managed].</param>
		/// <remarks>
		/// <para>
		/// The disposeManaged parameter indicates whether the method was called
		/// directly or indirectly from a user's code. If disposeManaged is true,
		/// then the call was direct or indirect; disposable and finalizable resources
		/// may both be disposed, since all references are valid.
		/// </para>
		/// <para>
		/// If disposeManaged is false, then the call is coming through the object's 
		/// finalizer and only the finalizable resources may be disposed; disposable 
		/// references to resources may or may not still be valid.
		/// </para>
		/// </remarks>
        private void Dispose(bool disposeManaged)
        {
			// Don't attempt multiple dispositions
			if (isDisposed)
				return;

			// Skipped on the finalizer path, where other managed objects may already be finalized.
			if (disposeManaged)
				DisposeManaged();

			// Runs on both paths, after managed cleanup.
			DisposeUnmanaged();
			// Set only after both cleanup steps return, so a throw leaves the object open to
			// another attempt.
			isDisposed = true;
        }

		/// <summary>
		/// Finalizes an instance of the <see cref="InternalDisposableResource"/> class.
		/// </summary>
        ~InternalDisposableResource()
		{
			Dispose(false);
		}

		/// <summary>
		/// Disposes the resource managed resources.
		/// </summary>
        public void Dispose()
        {
			// Block any repeat call to finalize
			Dispose(true);
			// Runs only if Dispose(true) returned without throwing; otherwise the finalizer still
			// runs later and retries unmanaged cleanup.
			System.GC.SuppressFinalize(this);
        }
    }
}
