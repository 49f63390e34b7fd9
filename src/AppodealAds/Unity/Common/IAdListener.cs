/*
 * Callbacks for ad events, visible only inside their assembly: loaded, failed with a message,
 * opened, closing, closed, user left the app, and a reward amount.
 */
using UnityEngine;

namespace AppodealAds.Unity.Common
{
    internal interface IAdListener
    {

        void FireRewardUser(int amount);
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}
