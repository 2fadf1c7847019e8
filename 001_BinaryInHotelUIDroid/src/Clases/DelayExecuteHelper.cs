/*
 * Debounces actions. Each DelayExecute call cancels the delayed action from the previous call and
 * starts a new delay, so when calls come closer together than the delay only the last delegate
 * runs. Both overloads share one CancellationTokenSource, which CreateNewCancellationTokenSource
 * replaces and Dispose cancels.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Binary.InHotel.UI.Droid.Clases
{
    public class DelayExecuteHelper : IDisposable
    {
        private CancellationTokenSource cancelTokenSource;

        public DelayExecuteHelper()
        {
        }

        public Task DelayExecute(Action delayExecuteDelegate, int milliseconds = 350)
        {
            if (delayExecuteDelegate == null)
            {
                throw new ArgumentNullException("delayExecuteDelegate");
            }

            CreateNewCancellationTokenSource();

            // The same token guards the delay and the continuation. A cancel during the wait
            // leaves the returned task Canceled and the delegate is never called. For example,
            // with 350 ms, calls at 0 and 200 ms run only the second delegate, at 550 ms.
            return Task.Delay(milliseconds, cancelTokenSource.Token).ContinueWith((t) =>
                {
                    delayExecuteDelegate();
                }, cancelTokenSource.Token);
        }

        public Task<TResult> DelayExecute<TResult>(Func<TResult> delayExecuteDelegate, int milliseconds = 350)
        {
            if (delayExecuteDelegate == null)
            {
                throw new ArgumentNullException("delayExecuteDelegate");
            }

            CreateNewCancellationTokenSource();

            return Task.Delay(milliseconds, cancelTokenSource.Token).ContinueWith((t) =>
                {
                    return delayExecuteDelegate();
                }, cancelTokenSource.Token);
        }

        private void CreateNewCancellationTokenSource()
        {
            if (cancelTokenSource != null)
            {
                cancelTokenSource.Cancel();
                cancelTokenSource.Dispose();
            }

            cancelTokenSource = new CancellationTokenSource();
        }

        public void Dispose()
        {
            if (cancelTokenSource != null)
            {
                // Cancelled before it is disposed, so a pending action does not run after Dispose.
                cancelTokenSource.Cancel();
                cancelTokenSource.Dispose();
            }
            cancelTokenSource = null;
        }
    }
}
