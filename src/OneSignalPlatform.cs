/*
 * Contract for a platform OneSignal backend covering log levels, push registration, tag changes
 * and queries, pause notices, id queries and received-notification events.
 */
using System.Collections.Generic;

public interface OneSignalPlatform {
    void SetLogLevel(OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);
    void RegisterForPushNotifications();
    void SendTag(string tagName, string tagValue);
    void SendTags(IDictionary<string, string> tags);
    void GetTags();
    void DeleteTag(string key);
    void DeleteTags(IList<string> keys);
    void OnApplicationPause(bool paused);
    void IdsAvailable();
    /// <summary>
    /// Takes the notification payload as a JSON string along with the delegate that receives it.
    /// </summary>
    void FireNotificationReceivedEvent(string jsonString, OneSignal.NotificationReceived notificationReceived);
}
