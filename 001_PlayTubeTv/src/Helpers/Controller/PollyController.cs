using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PlayTubeTv.Helpers.Utils;
using Polly;

namespace PlayTubeTv.Helpers.Controller
{
    /// <summary>
    /// Starts the screens' loaders under a retry policy and does not wait for them: a loader that
    /// throws is started again, up to retryCount times, waiting delaySeconds between tries. Loaders
    /// start on the caller's thread, so their continuations come back to it.
    /// </summary>
    public static class PollyController
    {
        public static async void RunRetryPolicyFunction(List<Func<Task>> taskList, int? retryCount = 2, int? delaySeconds = 2)
        {
            try
            {
                var policy = Policy.Handle<Exception>().WaitAndRetryAsync(retryCount ?? 2, _ => TimeSpan.FromSeconds(delaySeconds ?? 2));
                await Task.WhenAll(taskList.Select(task => policy.ExecuteAsync(task)));
            }
            catch (Exception e)
            {
                Methods.DisplayReportResultTrack(e);
            }
        }
    }
}
