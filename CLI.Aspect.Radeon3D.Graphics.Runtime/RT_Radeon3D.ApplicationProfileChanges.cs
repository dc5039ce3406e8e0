/*
 * Keeps per-application 3D profiles in the driver through ADL in step with the shared
 * Application3DList value. Creation flattens a settings table into ADLPropertyRecordCreate structs
 * packed into one unmanaged block, creates a GUID-named profile in User3DArea and assigns the
 * executable to it. On success it appends an Application3D record to the list and pushes the list
 * to the other aspects. Deletion finds the stored record by file name and path, removes the
 * assignment and the profile, then drops the record. Updates delete without syncing and then
 * create, so only a successful create propagates the list.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    using VELVIVEX.ADL;
    using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;

    public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
    {
        private void DoCreate3DApplicationProfileFromTable(string FullPath, Dictionary<string, Dictionary<string, string>> ProfileSettings)
        {
            // A fresh GUID names each profile, and the record keeps it so that deletion can later
            // remove that exact profile.
            string profileName = Guid.NewGuid().ToString();
            string path = string.Empty;
            string fileName = string.Empty;
            this.GetFileNameAndPath(FullPath, out fileName, out path);
            // A non-empty path gets a trailing '*' unless it already ends in one, so "C:\Games\"
            // becomes "C:\Games\*". An empty path stays empty.
            if (!string.IsNullOrEmpty(path) && ('*' != path[path.Length - 1]))
            {
                path = path + '*';
            }
            int num = -1;
            Dictionary<string, Dictionary<string, string>> d;
            // A null table means the settings are gathered by Collect3DAppProfileSettings.
            // Otherwise only the outer dictionary is copied, and the inner dictionaries stay
            // shared with the caller.
            if (ProfileSettings == null)
            {
                d = this.Collect3DAppProfileSettings();
            }
            else
            {
                d = new Dictionary<string, Dictionary<string, string>>(ProfileSettings);
            }
            // An empty table makes no ADL call and leaves the list unchanged.
            if (0 < d.Count)
            {
                StringBuilder builder = new StringBuilder();
                int sizeInBytes = 0;
                List<ADLPropertyRecordCreate> list = new List<ADLPropertyRecordCreate>(d.Keys.Count);
                foreach (KeyValuePair<string, Dictionary<string, string>> pair in d)
                {
                    StringBuilder builder2 = new StringBuilder();
                    string str4 = pair.Key;
                    // For CFM and CFM_EXE, only the first value in the inner dictionary's
                    // enumeration order is used, and the loop breaks after it.
                    if (str4.Equals("CFM"))
                    {
                        foreach (string str5 in pair.Value.Values)
                        {
                            builder2.Append(str5);
                            break;
                        }
                    }
                    else if (str4.Equals("CFM_EXE"))
                    {
                        foreach (string str6 in pair.Value.Values)
                        {
                            builder2.Append(str6);
                            break;
                        }
                    }
                    else
                    {
                        // Other keys flatten to "key::value;;" pairs, so {"A":"1","B":"2"} becomes
                        // "A::1;;B::2;;".
                        foreach (KeyValuePair<string, string> pair2 in pair.Value)
                        {
                            builder2.AppendFormat("{0}::{1};;", pair2.Key, pair2.Value);
                        }
                    }
                    ADLPropertyRecordCreate item = new ADLPropertyRecordCreate();
                    item.PropertyName = str4;
                    item.PropertyValue = builder2.ToString();
                    item.Type = ADLProfilePropertyType.ADL_PT_STRING;
                    list.Add(item);
                    // ProfileData stores every property as "name==value$$", for example
                    // "CFM==x$$OPT==A::1;;$$".
                    builder.AppendFormat("{0}=={1}$$", str4, builder2.ToString());
                    // The summed marshalled sizes give the block room for all records placed back
                    // to back.
                    sizeInBytes += Marshal.SizeOf(item);
                }
                long num4 = 0L;
                IntPtr zero = IntPtr.Zero;
                List<IntPtr> list2 = new List<IntPtr>(list.Count);
                try
                {
                    zero = Marshal.AllocCoTaskMem(sizeInBytes);
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Record i is written at offset i times the struct size. fDeleteOld is
                        // false because the block is freshly allocated.
                        IntPtr ptr2 = new IntPtr(zero.ToInt64() + num4);
                        Marshal.StructureToPtr(list[i], ptr2, false);
                        num4 += Marshal.SizeOf(list[i]);
                        list2.Add(ptr2);
                    }
                    // A nonzero result skips the assignment and the list update. The method
                    // returns no status to its caller.
                    num = ADL.ADL_ApplicationProfiles_Profile_Create(User3DArea, profileName, list.Count, zero);
                    if (num == 0)
                    {
                        num = ADL.ADL_ApplicationProfiles_ProfileApplication_Assign(fileName, path, string.Empty, User3DArea, profileName);
                    }
                    if (num == 0)
                    {
                        Application3D item = new Application3D {
                            FileName = fileName,
                            Path = path,
                            ProfileName = profileName,
                            ProfileData = builder.ToString()
                        };
                        // The list is copied, extended and replaced through SetValue rather than
                        // changed in place, and it is then synced to the other aspects.
                        List<Application3D> list3 = new List<Application3D>(this.Application3DList.Value.Value.Application3DProfiles);
                        list3.Add(item);
                        this.Application3DList.SetValue(new Application3DList(list3));
                        this.SyncApplication3DListToAll3DAspects();
                    }
                }
                catch (Exception exception)
                {
                    LogMessages.LogError("DoCreate3DApplicationProfileFromTable " + exception.ToString());
                }
                finally
                {
                    // Only records that were actually written are destroyed, which releases the
                    // unmanaged strings StructureToPtr allocated. Errors are ignored so that the
                    // block itself is always freed.
                    foreach (IntPtr ptr3 in list2)
                    {
                        try
                        {
                            Marshal.DestroyStructure(ptr3, typeof(ADLPropertyRecordCreate));
                        }
                        catch
                        {
                        }
                    }
                    Marshal.FreeCoTaskMem(zero);
                }
            }
        }

        /// <summary>
        /// Deletion runs without syncing, so the list is propagated only if the create that follows
        /// succeeds.
        /// </summary>
        private void DoUpdate3DApplicationProfile(string FullPath)
        {
            try
            {
                this.DoDelete3DApplicationProfile(FullPath, false);
                this.DoCreate3DApplicationProfile(FullPath);
            }
            catch (Exception exception)
            {
                LogMessages.LogError("Error Update3DApplicationProfile " + exception.ToString());
            }
        }

        /// <summary>
        /// If no record matches, the delete only logs an error and the create still runs.
        /// </summary>
        private void DoUpdate3DApplicationProfileFromTable(string FullPath, Dictionary<string, Dictionary<string, string>> ProfileSettings)
        {
            try
            {
                this.DoDelete3DApplicationProfile(FullPath, false);
                this.DoCreate3DApplicationProfileFromTable(FullPath, ProfileSettings);
            }
            catch (Exception exception)
            {
                LogMessages.LogError("Error Update3DApplicationProfileFromTable " + exception.ToString());
            }
        }

        /// <summary>
        /// The shared list is sorted in place, then each non-cousinable aspect gets an
        /// APPPROFILE_SYNC invoke carrying the list. Aspects without an IRTComponent are skipped.
        /// </summary>
        private void SyncApplication3DListToAll3DAspects()
        {
            Value_Application3DList value = this.Application3DList.Value;
            value.Value.Application3DProfiles.Sort();
            foreach (RT_Radeon3D radeond in this.GetNotCousinable3DAspects())
            {
                if (radeond.IRTComponent != null)
                {
                    radeond.IRTComponent.Invoke(radeond.Adapter.Caste.InstanceName, radeond.Adapter.SAdapter.Index, radeond.InstanceName, new RuntimeInvokeRoutine(radeond.RuntimeInvokeHandler), new object[] { APPPROFILE_SYNC, this.Application3DList.Value.Value });
                }
            }
        }

        /// <summary>
        /// The incoming list replaces this aspect's list without calling
        /// SyncApplication3DListToAll3DAspects.
        /// </summary>
        private void DoSyncApplication3DList(Application3DList newlist)
        {
            this.Application3DList.SetValue(newlist);
        }

        private void DoDelete3DApplicationProfile(string FullPath, bool SyncAspects)
        {
            int num = -1;
            string path = string.Empty;
            string fileName = string.Empty;
            this.GetFileNameAndPath(FullPath, out fileName, out path);
            Application3D rvalue = new Application3D();
            rvalue.FileName = fileName;
            rvalue.Path = path;
            bool flag = false;
            // The probe carries only FileName and Path, so CompareTo matches on them. The matched
            // record supplies the ProfileName to remove.
            foreach (Application3D local in this.Application3DList.Value.Value.Application3DProfiles)
            {
                if (local.CompareTo(rvalue) == 0)
                {
                    rvalue = local;
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                num = ADL.ADL_ApplicationProfiles_RemoveApplication(fileName, path, string.Empty, User3DArea);
                if (num == 0)
                {
                    num = ADL.ADL_ApplicationProfiles_Profile_Remove(User3DArea, rvalue.ProfileName);
                }
                // A result of -15 also removes the local record. When RemoveApplication returns
                // -15, Profile_Remove is not called.
                if ((num == 0) || (-15 == num))
                {
                    List<Application3D> list = new List<Application3D>(this.Application3DList.Value.Value.Application3DProfiles);
                    list.Remove(rvalue);
                    this.Application3DList.SetValue(new Application3DList(list));
                    if (SyncAspects)
                    {
                        this.SyncApplication3DListToAll3DAspects();
                    }
                }
            }
            else
            {
                // If no stored record matches, nothing is removed from the driver or from the
                // list.
                LogMessages.LogError("Update3DApplicationProfile called on an invalid application");
            }
        }
    }
}
