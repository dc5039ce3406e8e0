/*
 * Flesh names one skin by root, skin name, file name and a system flag, and its equality and hash
 * use only FileName, so a Flesh also equals a plain string holding that file name. SkinMolting
 * passes a new Flesh to an IObserveSkinMolting client. When it is built with a control, it moves
 * the call onto that control's thread with Invoke whenever the caller is on another thread.
 */
using System;
using VELVIVEX.LOG.Foundation;
using System.Xml.Serialization;


namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public class Flesh : IEquatable<Flesh>, IEquatable<string>
    {
        #region Public Fields

        public readonly string RootName;

        public readonly string SkinName;

        public readonly string FileName;

        public readonly bool IsSystemSkin;


        #endregion Public Fields

        #region Constructor

        public Flesh(string rootName, string skinName, string fileName, bool isSystemSkin)
        {
            // A non-null FileName matters beyond this check, because GetHashCode calls
            // FileName.GetHashCode directly.
            if (null == rootName)
                LogMessages.ReportNullArgumentAndThrowException("rootName");
            if (null == skinName)
                LogMessages.ReportNullArgumentAndThrowException("skinName");
            if (null == fileName)
                LogMessages.ReportNullArgumentAndThrowException("fileName");

            RootName = rootName;
            SkinName = skinName;
            FileName = fileName;
            IsSystemSkin = isSystemSkin;
        }

        #endregion Constructor

        #region Public Methods

        public override string ToString()
        {
            return SkinName;
        }

        /// <summary>
        /// Any object that is not a Flesh, including a string passed as object, becomes null
        /// through the as cast and compares false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return Equals(obj as Flesh);
        }

        public bool Equals(Flesh f)
        {
            if (f == null)
                return false;
            // Only file names are compared, so two skins with different SkinName or RootName but
            // the same FileName count as equal.
            return Equals(f.FileName);
        }

        public bool Equals(string s)
        {
            if (s == null)
                return false;
            // The string == operator makes this an ordinal, case-sensitive match on the file name.
            return s == FileName;
        }


        public override int GetHashCode()
        {
            // This hashes the same field Equals compares, so equal skins share a hash code in
            // dictionaries and sets.
            return FileName.GetHashCode();
        }

        #endregion Public Methods
    }
    #region SkinMolting

    public interface IObserveSkinMolting
    {
        void NotifyeeSkinMolting(Flesh newSkin);
    }

    #region NotifySkinMolting Delegate Declaration

    public delegate void NotifySkin(Flesh newSkin);

    public sealed class SkinMolting : SMBRO
    {
        #region Constructor

        public SkinMolting(IObserveSkinMolting client)
            : base()
        {
            if (null == client)
            {
                string str = "<client>";
                LogMessages.LogError("Null Parameters: " + str);
                throw new ArgumentNullException(str);
            }

            Client_ = client;

            // NotifySkinMolting hands this delegate to Invoke so that the client callback runs on
            // the control's thread.
            this.SkinMoltingDelegate = new NotifySkin(this.NotifySkinMolting_);
        }

        public SkinMolting(IObserveSkinMolting client, System.Windows.Forms.Control threadSwitch)
            : this(client)
        {
            if (null == threadSwitch)
            {
                string str = "<threadSwitch>";
                LogMessages.LogError("Null Parameters: " + str);
                throw new ArgumentNullException(str);
            }

            ThreadSwitch_ = threadSwitch;

            this.MyNotifySkinMolting = new NotifySkin(this.NotifySkinMolting);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// With no control, the client is called at once on the caller's thread. If the control is
        /// disposed or disposing, the notice is dropped. If the call comes from another thread,
        /// Invoke blocks until the control's thread has run NotifySkinMolting_.
        /// </summary>
        public void NotifySkinMolting(Flesh newSkin)
        {
            if (null != ThreadSwitch_)
            {
                // Calling Invoke on a disposed control fails, so the notice is dropped here
                // instead.
                if (ThreadSwitch_.IsDisposed || ThreadSwitch_.Disposing) { return; }
                if (ThreadSwitch_.InvokeRequired)
                {
                    ThreadSwitch_.Invoke(SkinMoltingDelegate, new object[] { newSkin });
                    return;
                }
            }

            this.NotifySkinMolting_(newSkin);
        }

        private void NotifySkinMolting_(Flesh newSkin)
        {
            Client_.NotifyeeSkinMolting(newSkin);
        }

        #endregion Public Methods

        #region Private Fields

        private IObserveSkinMolting Client_;

        private System.Windows.Forms.Control ThreadSwitch_;

        private NotifySkin MyNotifySkinMolting;

        private NotifySkin SkinMoltingDelegate;
        #endregion Private Fields
    }
    #endregion NotifySkinMolting Delegate Declaration
    #endregion SkinMolting
}
