/*
 * Starts WMI event watchers that report Win32_USBControllerDevice instances being created or
 * deleted, and stops them again on request. AddUSBEventWatcher builds one watcher for each
 * non-null handler, both over one shared root\CIMV2 scope. RemoveUSBEventWatcher stops whichever
 * watchers were made. Handlers can call WhoUSBControllerDevice to pull the Dependent path out of
 * the event they receive.
 */
using System;
using System.Management;

namespace TALNEVO
{
    /// <summary>
    /// Watches USB controller devices coming and going through WMI. Where there is no WMI (Mono
    /// throws NotImplementedException) no watcher is made and the program goes on without one.
    /// </summary>
    public class USB
    {
        private ManagementEventWatcher insertWatcher = null;
        private ManagementEventWatcher removeWatcher = null;

        /// <summary>
        /// withinInterval becomes the query's WITHIN polling interval. Any exception ends setup
        /// silently; if the insert watcher has already started when the remove setup throws, it
        /// keeps running and stays held for RemoveUSBEventWatcher.
        /// </summary>
        public void AddUSBEventWatcher(EventArrivedEventHandler usbInsertHandler, EventArrivedEventHandler usbRemoveHandler, TimeSpan withinInterval)
        {
            try
            {
                ManagementScope scope = new ManagementScope("root\\CIMV2");
                scope.Options.EnablePrivileges = true;

                if (usbInsertHandler != null)
                {
                    // The insert and remove queries share a condition and differ only in the
                    // intrinsic event class, creation or deletion.
                    WqlEventQuery insertQuery = new WqlEventQuery("__InstanceCreationEvent", withinInterval, "TargetInstance ISA 'Win32_USBControllerDevice'");
                    insertWatcher = new ManagementEventWatcher(scope, insertQuery);
                    insertWatcher.EventArrived += usbInsertHandler;
                    insertWatcher.Start();
                }

                if (usbRemoveHandler != null)
                {
                    WqlEventQuery removeQuery = new WqlEventQuery("__InstanceDeletionEvent", withinInterval, "TargetInstance ISA 'Win32_USBControllerDevice'");
                    removeWatcher = new ManagementEventWatcher(scope, removeQuery);
                    removeWatcher.EventArrived += usbRemoveHandler;
                    removeWatcher.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the watchers from the latest AddUSBEventWatcher call are held here. Clearing each
        /// field after Stop makes a second call do nothing.
        /// </summary>
        public void RemoveUSBEventWatcher()
        {
            if (insertWatcher != null)
            {
                insertWatcher.Stop();
                insertWatcher = null;
            }

            if (removeWatcher != null)
            {
                removeWatcher.Stop();
                removeWatcher = null;
            }
        }

        /// <summary>
        /// The Dependent of the event's Win32_USBControllerDevice, e.g.
        /// \\HOST\root\cimv2:Win32_PnPEntity.DeviceID="USB\\VID_0525&amp;PID_A4A7\\...".
        /// </summary>
        public static USBControllerDevice[] WhoUSBControllerDevice(EventArrivedEventArgs e)
        {
            // Returns an empty array when the event carries no TargetInstance object or one of
            // another class, so callers can loop over the result without a null check.
            ManagementBaseObject mbo = e.NewEvent["TargetInstance"] as ManagementBaseObject;
            if (mbo != null && mbo.ClassPath.ClassName == "Win32_USBControllerDevice")
            {
                USBControllerDevice device = new USBControllerDevice();
                device.Dependent = mbo["Dependent"] as string;
                return new USBControllerDevice[] { device };
            }
            return new USBControllerDevice[0];
        }
    }
}
