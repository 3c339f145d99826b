using System;

namespace GoogleMobileAds.Api{
    /// <summary>
    /// Carries the failure message passed when an ad fails to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// A string representing the message that describes the CreateBannerviewFailed event.
        /// </summary>
        public string Message{ get; set; }
    }
}
