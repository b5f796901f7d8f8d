using System;

namespace GoogleMobileAds.Api {
    // Arguments for ad failed to load event.
    public class AdFailedToLoadEventArgs : EventArgs {
        // The error message when ad fails to load.
        public string Message { get; set; }
    }
}
