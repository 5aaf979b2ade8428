/*
 * Describes one scheduled job and serializes itself field by field through ISerializable, so
 * BinaryFormatter can store it inside the persisted adapter file and rebuild it when the file is
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation
{
    /// <summary>
    /// Values are stored by key name in SerializationInfo, so each key must match between
    /// GetObjectData and the deserializing constructor.
    /// </summary>
    [Serializable]
    public class ScheduledJob : ISerializable
    {
        //Used for constructing the list from the GARRORIXAdapter.dat
        public ScheduledJob()
        {
        }

        //Used for constructing the list from the GARRORIXAdapter.dat
        public ScheduledJob(SerializationInfo info, StreamingContext context)
        {
            // Each property is read by the same key GetObjectData writes; when adding a property,
            // add it to both lists.
            Id = PersistenceUtility.GetStringPropertyValue(info, "Id");
            JobName = PersistenceUtility.GetStringPropertyValue(info, "JobName");
            InputFiles = (List<string>)PersistenceUtility.GetObjectPropertyValue(info, "InputFiles", typeof(List<string>));
            // ScheduledJobOptionType.OneTime is passed to the helper as the enum default.
            OptionType = (ScheduledJobOptionType)PersistenceUtility.GetEnumPropertyValue(info, "OptionType", typeof(ScheduledJobOptionType), ScheduledJobOptionType.OneTime);
            // Read through .Value, unlike the other properties, so this entry is expected to be
            // present in the stored data.
            StartDateTime = PersistenceUtility.GetDatePropertyValue(info, "StartDateTime").Value;
            // true is passed to SetSerializedBoolValue as the default argument.
            Enabled = PersistenceUtility.SetSerializedBoolValue(info, "Enabled", true);
            SelectedWeekDays = (Tuple < bool, bool,bool, bool, bool, bool, bool >)PersistenceUtility.GetObjectPropertyValue(info, "SelectedWeekDays", typeof(Tuple < bool, bool, bool, bool, bool, bool, bool>));
            LastUpdated = PersistenceUtility.GetDatePropertyValue(info, "LastUpdated").Value;
        }

        /// <summary>
        /// Implemented explicitly, so the formatter reaches it through the ISerializable interface;
        /// the demand requires the serialization-formatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            
            info.AddValue("Id", Id);
            info.AddValue("JobName", JobName);
            info.AddValue("InputFiles", InputFiles);
            info.AddValue("OptionType", OptionType);
            info.AddValue("StartDateTime", StartDateTime);
            info.AddValue("Enabled", Enabled);
            info.AddValue("SelectedWeekDays", SelectedWeekDays);
            info.AddValue("LastUpdated", LastUpdated);
        }

        public string Id { get; set; }
        public string JobName { get; set; }
        public List<string> InputFiles { get; set; }
        public ScheduledJobOptionType OptionType { get; set; }
        public DateTime StartDateTime { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Seven flags stored as one Tuple, so their order is fixed by position rather than by
        /// name.
        /// </summary>
        public Tuple<bool, bool, bool, bool, bool, bool, bool> SelectedWeekDays { get; set; }
        public DateTime LastUpdated { get; set; }

    }
}
