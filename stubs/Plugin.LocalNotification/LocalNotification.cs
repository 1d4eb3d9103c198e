// Stand-in for Plugin.LocalNotification (device notifications): there is no notification tray here, so it is not supported and shows nothing.
using System;
using System.Threading.Tasks;

namespace Plugin.LocalNotification
{
    public class NotificationRequestSchedule
    {
        public DateTime? NotifyTime { get; set; }
    }

    public class NotificationRequest
    {
        public int NotificationId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int BadgeNumber { get; set; }
        public NotificationRequestSchedule Schedule { get; set; }
    }

    public class NotificationCenter
    {
        /// <summary>
        /// Fixed at false here, and the methods below also give false without asking the device, as
        /// the library would.
        /// </summary>
        public bool IsSupported => false;

        public Task<bool> AreNotificationsEnabled()
        {
            return Task.FromResult(false);
        }

        public Task<bool> RequestNotificationPermission()
        {
            return Task.FromResult(false);
        }

        public Task<bool> Show(NotificationRequest request)
        {
            return Task.FromResult(false);
        }
    }

    public static class LocalNotificationCenter
    {
        public static NotificationCenter Current { get; } = new NotificationCenter();
    }
}
