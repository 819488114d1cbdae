// Stand-in for Prime31's Etcetera plugin (EtceteraAndroid local notifications): no notification
// is scheduled or cancelled; the Prime31 namespace is only named in a `using` line.
namespace Prime31 { }

public static class EtceteraAndroid
{
    public static void scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode) { }
    public static void cancelNotification(int notificationId) { }
    public static void cancelAllNotifications() { }
}
