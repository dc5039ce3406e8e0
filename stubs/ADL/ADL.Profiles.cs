// Stand-in for the application-profile functions of the vendor's display library VELVIVEX.ADL (see
// ADL.cs): named profiles of driver properties per area, and the applications assigned to them, kept
// in SimulatedDevice.Device.Settings. A profile found for an application is handed out as a buffer
// that ADLPropertyRecords reads.
namespace VELVIVEX.ADL
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public static ADL_ApplicationProfiles_Applications_Get_Delegate ADL_ApplicationProfiles_Applications_Get = ApplicationsGet;
        public static ADL_ApplicationProfiles_ProfileOfAnApplicationX2_Search_Delegate ADL_ApplicationProfiles_ProfileOfAnApplicationX2_Search = ProfileOfApplicationSearch;
        public static ADL_ApplicationProfiles_Profile_Create_Delegate ADL_ApplicationProfiles_Profile_Create = ProfileCreate;
        public static ADL_ApplicationProfiles_ProfileApplication_Assign_Delegate ADL_ApplicationProfiles_ProfileApplication_Assign = ProfileApplicationAssign;
        public static ADL_ApplicationProfiles_RemoveApplication_Delegate ADL_ApplicationProfiles_RemoveApplication = RemoveApplication;
        public static ADL_ApplicationProfiles_Profile_Remove_Delegate ADL_ApplicationProfiles_Profile_Remove = ProfileRemove;

        private sealed class Profile
        {
            public string Area;
            public string Name;
            public List<ADLPropertyRecordCreate> Properties;
        }

        private sealed class Application
        {
            public string FileName;
            public string Path;
            public string Version;
            public string Area;
            public string ProfileName;
        }

        private sealed class ProfileStore
        {
            public readonly List<Profile> Profiles = new List<Profile>();
            public readonly List<Application> Applications = new List<Application>();
        }

        private static ProfileStore Profiles()
        {
            ProfileStore store = Device.Get<ProfileStore>(Device.Settings, "ApplicationProfiles", null);
            if (store == null)
            {
                store = new ProfileStore();
                Device.Set(Device.Settings, "ApplicationProfiles", store);
            }
            return store;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        private static Application FindApplication(ProfileStore store, string fileName, string path, string version, string area)
        {
            return store.Applications.Find(a => Same(a.FileName, fileName) && Same(a.Path, path) && Same(a.Version, version) && Same(a.Area, area));
        }

        /// <summary>The applications assigned to a profile of the area; every string of a record is a separate buffer.</summary>
        private static int ApplicationsGet(string area, ref int numApps, out IntPtr applications)
        {
            List<ADLApplicationRecord> records = new List<ADLApplicationRecord>();
            lock (Device.Sync)
            {
                foreach (Application application in Profiles().Applications)
                {
                    if (Same(application.Area, area))
                    {
                        ADLApplicationRecord record = new ADLApplicationRecord();
                        record.Title = ToUnicodeBuffer(System.IO.Path.GetFileNameWithoutExtension(application.FileName));
                        record.FileName = ToUnicodeBuffer(application.FileName);
                        record.PathName = ToUnicodeBuffer(application.Path);
                        record.Version = ToUnicodeBuffer(application.Version);
                        record.Area = ToUnicodeBuffer(application.Area);
                        record.ProfileName = ToUnicodeBuffer(application.ProfileName);
                        record.Notes = ToUnicodeBuffer(string.Empty);
                        records.Add(record);
                    }
                }
            }
            numApps = records.Count;
            applications = ToBuffer(records);
            return Result.ADL_OK;
        }

        private static int ProfileOfApplicationSearch(string fileName, string path, string version, string area, out IntPtr profile)
        {
            profile = IntPtr.Zero;
            lock (Device.Sync)
            {
                ProfileStore store = Profiles();
                Application application = FindApplication(store, fileName, path, version, area);
                Profile found = application == null ? null : store.Profiles.Find(p => Same(p.Area, area) && Same(p.Name, application.ProfileName));
                if (found == null)
                {
                    return Result.ADL_ERR_NOT_FOUND;
                }
                profile = ADLPropertyRecords.ToBuffer(found.Properties);
            }
            return Result.ADL_OK;
        }

        /// <summary>Creates (or replaces) a profile from numProperties consecutive ADLPropertyRecordCreate structures.</summary>
        private static int ProfileCreate(string area, string profileName, int numProperties, IntPtr properties)
        {
            if (string.IsNullOrEmpty(profileName) || numProperties < 0 || (numProperties > 0 && properties == IntPtr.Zero))
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            Profile profile = new Profile { Area = area, Name = profileName, Properties = new List<ADLPropertyRecordCreate>() };
            for (int i = 0; i < numProperties; i++)
            {
                profile.Properties.Add(FromBuffer<ADLPropertyRecordCreate>(properties, i));
            }
            lock (Device.Sync)
            {
                ProfileStore store = Profiles();
                store.Profiles.RemoveAll(p => Same(p.Area, area) && Same(p.Name, profileName));
                store.Profiles.Add(profile);
            }
            return Result.ADL_OK;
        }

        private static int ProfileApplicationAssign(string fileName, string path, string version, string area, string profileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            lock (Device.Sync)
            {
                ProfileStore store = Profiles();
                if (!store.Profiles.Exists(p => Same(p.Area, area) && Same(p.Name, profileName)))
                {
                    return Result.ADL_ERR_NOT_FOUND;
                }
                Application application = FindApplication(store, fileName, path, version, area);
                if (application == null)
                {
                    application = new Application { FileName = fileName, Path = path, Version = version, Area = area };
                    store.Applications.Add(application);
                }
                application.ProfileName = profileName;
            }
            return Result.ADL_OK;
        }

        private static int RemoveApplication(string fileName, string path, string version, string area)
        {
            lock (Device.Sync)
            {
                ProfileStore store = Profiles();
                Application application = FindApplication(store, fileName, path, version, area);
                if (application == null)
                {
                    return Result.ADL_ERR_NOT_FOUND;
                }
                store.Applications.Remove(application);
            }
            return Result.ADL_OK;
        }

        /// <summary>Removes a profile no application of its area is assigned to.</summary>
        private static int ProfileRemove(string area, string profileName)
        {
            lock (Device.Sync)
            {
                ProfileStore store = Profiles();
                if (store.Applications.Exists(a => Same(a.Area, area) && Same(a.ProfileName, profileName)))
                {
                    return Result.ADL_ERR;
                }
                if (store.Profiles.RemoveAll(p => Same(p.Area, area) && Same(p.Name, profileName)) == 0)
                {
                    return Result.ADL_ERR_NOT_FOUND;
                }
            }
            return Result.ADL_OK;
        }

        private static IntPtr ToUnicodeBuffer(string text)
        {
            byte[] bytes = Encoding.Unicode.GetBytes((text ?? string.Empty) + "\0");
            IntPtr buffer = Marshal.AllocCoTaskMem(bytes.Length);
            Marshal.Copy(bytes, 0, buffer, bytes.Length);
            return buffer;
        }
    }

    /// <summary>One property of a profile: its name, type and value bytes (UTF-16 for string properties).</summary>
    public sealed class ADLPropertyRecord
    {
        public string Name;
        public ADLProfilePropertyType Type;
        public int DataSize;
        public byte[] Data;
    }

    /// <summary>
    /// The properties of a profile buffer handed out by ADL_ApplicationProfiles_ProfileOfAnApplicationX2_Search.
    /// The buffer holds the count, then per property the name length and UTF-16 name, the type, the
    /// data size and the data.
    /// </summary>
    public sealed class ADLPropertyRecords : IEnumerable<ADLPropertyRecord>
    {
        private readonly List<ADLPropertyRecord> records = new List<ADLPropertyRecord>();

        public ADLPropertyRecords(IntPtr profile)
        {
            if (profile == IntPtr.Zero)
            {
                return;
            }
            int offset = 0;
            int count = ReadInt(profile, ref offset);
            for (int i = 0; i < count; i++)
            {
                ADLPropertyRecord record = new ADLPropertyRecord();
                record.Name = Encoding.Unicode.GetString(ReadBytes(profile, ref offset, ReadInt(profile, ref offset)));
                record.Type = (ADLProfilePropertyType)ReadInt(profile, ref offset);
                record.DataSize = ReadInt(profile, ref offset);
                record.Data = ReadBytes(profile, ref offset, record.DataSize);
                records.Add(record);
            }
        }

        internal static IntPtr ToBuffer(List<ADLPropertyRecordCreate> properties)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(properties.Count);
            foreach (ADLPropertyRecordCreate property in properties)
            {
                byte[] name = Encoding.Unicode.GetBytes(property.PropertyName ?? string.Empty);
                byte[] data = Encoding.Unicode.GetBytes(property.PropertyValue ?? string.Empty);
                writer.Write(name.Length);
                writer.Write(name);
                writer.Write((int)property.Type);
                writer.Write(data.Length);
                writer.Write(data);
            }
            byte[] bytes = stream.ToArray();
            IntPtr buffer = Marshal.AllocCoTaskMem(bytes.Length);
            Marshal.Copy(bytes, 0, buffer, bytes.Length);
            return buffer;
        }

        private static int ReadInt(IntPtr buffer, ref int offset)
        {
            int value = Marshal.ReadInt32(buffer, offset);
            offset += sizeof(int);
            return value;
        }

        private static byte[] ReadBytes(IntPtr buffer, ref int offset, int count)
        {
            byte[] bytes = new byte[count];
            Marshal.Copy(new IntPtr(buffer.ToInt64() + offset), bytes, 0, count);
            offset += count;
            return bytes;
        }

        public IEnumerator<ADLPropertyRecord> GetEnumerator()
        {
            return records.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
