#region

using System;

#endregion

namespace GoogleMobileAds.Api
{
    // Extra info given for a failed ad request.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        #region Properties

        // Gets the associated message
        public string Message { get; set; }

        #endregion
    }
}
