/*
 * Watches registry values through WMI and forwards each notification to handlers as
 * ManagementEventArgs. The constructors take a hive, as a name or a RegistryKey, and one or more
 * value names. BuildQuery turns these into the query text and maps one hive name to a
 * user-specific form. OnEventArrived wraps each arriving event for the handlers added through
 * AddEventArrived.
 */
using System;
using System.Management;
using System.Security.Principal;
using System.Text;
using JalvaNex;

namespace JalvaNex
{
    public sealed class WmiEventWatcher : ManagementEventWatcher
    {
        private EventHandler<ManagementEventArgs> eventArrived;

        public WmiEventWatcher(string hive, string[] valueNames)
        {
            // The query language and namespace are set before the query text, all on the base
            // watcher's own Query and Scope objects.
            this.Query.QueryLanguage = ResourceStrings.DecodeString(-1422696061);
            this.Scope.Path.NamespacePath = ResourceStrings.DecodeString(-1422696043);
            this.Query.QueryString = this.BuildQuery(hive, valueNames);
            this.EventArrived += new EventArrivedEventHandler(this.OnEventArrived);
        }

        public WmiEventWatcher(string hive, string valueName)
            : this(hive, new string[1] { valueName })
        {
        }

        public WmiEventWatcher(Microsoft.Win32.RegistryKey hive, string[] valueNames)
            : this(hive.Name, valueNames)
        {
        }

        public WmiEventWatcher(Microsoft.Win32.RegistryKey hive, string valueName)
            : this(hive.Name, new string[1] { valueName })
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void AddEventArrived(EventHandler<ManagementEventArgs> handler)
        {
            this.eventArrived += handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void RemoveEventArrived(EventHandler<ManagementEventArgs> handler)
        {
            this.eventArrived -= handler;
        }

        private string BuildQuery(string hive, string[] valueNames)
        {
            // MapCurrentUser may rewrite both the hive and the names before the condition is
            // built.
            this.MapCurrentUser(ref hive, ref valueNames);
            string conditionFormat = this.BuildCondition(valueNames);
            // The joined condition is itself used as a format string, so a value name containing a
            // brace makes string.Format throw FormatException.
            string condition = string.Format(conditionFormat, ResourceStrings.DecodeString(-1422696096));
            string query = string.Format(ResourceStrings.DecodeString(-1422696026), hive, condition);
            return query.Replace(ResourceStrings.DecodeString(-1422658153), ResourceStrings.DecodeString(-1422659470));
        }

        private void MapCurrentUser(ref string hive, ref string[] valueNames)
        {
            if (!hive.Equals(ResourceStrings.DecodeString(-1422695938)))
                return;
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            hive = ResourceStrings.DecodeString(-1422696442);
            // Each name is prefixed in place with the current user's SID string; with the array
            // constructors this overwrites the caller's array elements.
            for (int index = 0; index < valueNames.Length; ++index)
                valueNames[index] = current.User.Value + ResourceStrings.DecodeString(-1422658153) + valueNames[index];
        }

        private string BuildCondition(string[] valueNames)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (string str in valueNames)
                stringBuilder.Append(string.Format(ResourceStrings.DecodeString(-1422696431), str));
            // Removes the last four characters of the joined text; for an empty valueNames array
            // the length is 0 and Remove throws ArgumentOutOfRangeException.
            stringBuilder.Remove(stringBuilder.Length - 4, 4);
            return stringBuilder.ToString();
        }

        private void OnEventArrived(object sender, EventArrivedEventArgs args)
        {
            // The wrapper is built even when no handler is subscribed.
            ManagementEventArgs eventArgs = new ManagementEventArgs(args.NewEvent);
            if (this.eventArrived == null)
                return;
            this.eventArrived(this, eventArgs);
        }
    }
}
