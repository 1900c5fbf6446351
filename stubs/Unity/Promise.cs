// Stand-in for RSG's Promise library (not served here): only what the SDK and its callers use.
using System;
using System.Collections.Generic;

namespace RSG
{
    public class Promise<T>
    {
        private readonly List<Action<T>> resolveHandlers = new List<Action<T>>();
        private readonly List<Action<Exception>> rejectHandlers = new List<Action<Exception>>();
        private bool isResolved;
        private T value;
        private Exception rejection;

        /// <summary>
        /// Resolving twice runs the handlers again here, unlike RSG, which throws.
        /// </summary>
        public void Resolve(T value)
        {
            this.value = value;
            isResolved = true;
            resolveHandlers.ForEach(handler => handler(value));
        }

        public void Reject(Exception ex)
        {
            rejection = ex;
            rejectHandlers.ForEach(handler => handler(ex));
        }

        // The handlers run when the promise settles, or at once if it already has.
        public void Done(Action<T> onResolved, Action<Exception> onRejected)
        {
            if (isResolved)
            {
                onResolved(value);
            }
            else if (rejection != null)
            {
                onRejected(rejection);
            }
            else
            {
                resolveHandlers.Add(onResolved);
                rejectHandlers.Add(onRejected);
            }
        }
    }
}
