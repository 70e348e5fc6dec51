/*
 * Holds the outcome of an update check and derives from it whether the check failed or a newer
 * version exists.
 */
using System;

namespace Chuletas.Update
{
    enum UpdateCheckResult
    {
        NewVersionAvailable,
        CurrentVersionIsUpdated,
        Error
    }

    class UpdateCheckCompletedEventArgs : EventArgs
    {
        public UpdateCheckCompletedEventArgs(UpdateManager updateManager)
        {
            this.Manager = updateManager;
        }

        public UpdateManager Manager { get; private set; }
        public UpdateInformation Information { get; set; }
        public Exception Error { get; set; }
        public UpdateCheckResult ResultType
        {
            get
            {
                // Error takes priority over any Information; otherwise Information must be set and
                // LatestVersion must parse as a Version, or this getter throws. "2.1.0" against
                // 2.0.5 gives NewVersionAvailable, and equal versions give
                // CurrentVersionIsUpdated.
                if (this.Error != null)
                {
                    return UpdateCheckResult.Error;
                }
                if (new Version(this.Information.LatestVersion) > this.Manager.CurrentVersion)
                {
                    return UpdateCheckResult.NewVersionAvailable;
                }
                return UpdateCheckResult.CurrentVersionIsUpdated;
            }
        }

    }
}
