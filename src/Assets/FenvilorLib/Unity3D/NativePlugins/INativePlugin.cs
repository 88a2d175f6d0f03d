/*
 * Declares the device services reached through a platform plugin. These are vibration, the rate
 * dialog, running or showing another app by id, and publisher app listings. They also cover
 * counting or checking installed apps, the device's country and language codes, and subscription,
 * promo-code and full-version actions. Nine members return void. Only CountInstalledApps,
 * IsAppInstalled, Country, Language and IsActivatedByPromoCode give a result back, so the dialog
 * and purchase calls report no outcome through their own return value.
 */
using System.Collections.Generic;

namespace Assets.FenvilorLib.Unity3D.NativePlugins
{
    /// <summary>
    /// Interface for native plugin.
    /// </summary>
    public interface INativePlugin
    {
        /// <summary>
        /// Make the device vibrate for the specfied number of milliseconds.
        /// </summary>
        /// <param name="milliseconds">The length of time in milliseconds.</param>
        void Vibrate(long milliseconds);

        /// <summary>
        /// Shows a rate this app dialog.
        /// </summary>
        void RateThisApp();

        /// <summary>
        /// Runs application with specify id.
        /// </summary>
        /// <param name="appId">The application id how iOS and Android.</param>
        void RunOtherApp(string appId);

        /// <summary>
        /// Shows a other app dialog.
        /// </summary>
        /// <param name="appId">The application id how iOS and Android.</param>
        void ShowOtherApp(string appId);

        /// <summary>
        /// Shows a publisher apps dialog.
        /// </summary>
        /// <remarks>
        /// iOS only
        /// </remarks>
        void ShowPublisherApps();

        /// <summary>
        /// Shows a publisher apps dialog.
        /// </summary>
        /// <param name="publisherName">The publisher name.</param>
        /// <remarks>
        /// iOS only
        /// </remarks>
        void ShowPublisherApps(string publisherName);

        /// <summary>
        /// Returns the number of installed apps.
        /// </summary>
        /// <param name="appIds">The app ids.</param>
        /// <returns>The number of installed apps</returns>
        uint CountInstalledApps(IEnumerable<string> appIds);

        /// <summary>
        /// Determines whether the specified app id is installed.
        /// </summary>
        /// <param name="appId">The app id.</param>
        /// <returns>
        ///   <c>true</c> if the specified app id is installed; otherwise, <c>false</c>.
        /// </returns>
        bool IsAppInstalled(string appId);

        /// <summary>
        /// The device's current country region (2-digit).
        /// </summary>
        /// <returns>The country CODE.</returns>
        string Country();

        /// <summary>
        /// The device's current language (2-digit ISO 3166-1).
        /// </summary>
        /// <returns>The language code.</returns>
        string Language();

        /// <summary>
        /// Check subscription status
        /// </summary>
        void CheckSubscriptionStatus();

        /// <summary>
        /// Check subscription status
        /// </summary>
        bool IsActivatedByPromoCode();

        /// <summary>
        /// Returns nothing; in this interface, the member that returns a promo-code result is
        /// IsActivatedByPromoCode.
        /// </summary>
        void ShowPromoCodeActivationDialog();

        /// <summary>
        /// Returns nothing, so the purchase result cannot be read from this call.
        /// </summary>
        void BuyFullVersion();
    }
}
