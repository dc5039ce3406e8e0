/*
 * Holds one persisted map set, made of a BDF value and a list of SLSMapInfo entries, and builds
 * copying, equality and hashing on both parts. The list is created lazily or copied in, and
 * Initialized_ records that it exists. CloneInfo and the copy constructor use that flag to tell an
 * untouched default value apart from one whose list was set up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    #region PersistMapInfo

    [Serializable]
    public struct PersistMapInfo
    {
        #region Private Members

        private Boolean Initialized_;
        private BDF BDFInfo_;
        /// <summary>
        /// Stays null in a default value until the getter, setter, copy constructor or Initialize
        /// assigns it. Each of those also sets Initialized_, so a false flag means this field is
        /// null.
        /// </summary>
        private System.Collections.Generic.List<SLSMapInfo> SLSMapList_;

        #endregion

        #region Public Properties

        public BDF BDFInfo
        {
            set
            {
                if (!this.BDFInfo_.Equals(value))
                {
                    this.BDFInfo_ = value;
                }
            }
            get
            {
                return this.BDFInfo_;
            }
        }

        public System.Collections.Generic.List<SLSMapInfo> SLSMapList
        {
            set
            {
                this.SLSMapList_ = new System.Collections.Generic.List<SLSMapInfo>(value);
                this.Initialized_ = true;
            }
            get
            {
                if (this.SLSMapList_ == null)
                {
                    this.SLSMapList_ = new System.Collections.Generic.List<SLSMapInfo>();
                    this.Initialized_ = true;
                }

                return this.SLSMapList_;
            }
        }

        #endregion

        public PersistMapInfo(PersistMapInfo input)
        {
            this.BDFInfo_ = input.BDFInfo_;
            // In a struct, every field has to be assigned before CloneInfo can be called.
            // Initialized_ is already true here, so CloneInfo's Initialize step does nothing and
            // the entries are copied into this fresh list.
            this.SLSMapList_ = new System.Collections.Generic.List<SLSMapInfo>();
            this.Initialized_ = true;
            CloneInfo(input);
        }

        #region Private Methods

        private void Initialize()
        {
            if (!this.Initialized_)
            {
                this.SLSMapList = new System.Collections.Generic.List<SLSMapInfo>();
                this.Initialized_ = true;
            }
        }

        #endregion

        #region Clone

        public void CloneInfo(PersistMapInfo input)
        {
            this.Initialize();
            // An uninitialized input has no list, so this value keeps its existing entries rather
            // than clearing them.
            if (input.Initialized_)
            {
                this.SLSMapList_.Clear();
                foreach (SLSMapInfo info in input.SLSMapList_)
                {
                    this.SLSMapList_.Add(info);
                }
            }
        }

        #endregion


        /// <summary>
        /// The hash is built from the BDF and the list's item count, so instances that are
        /// equal by Equals always hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            // Example: a BDF hash of 10 with three entries gives 10 * 31 + 3 = 313. A null list
            // adds 0, the same as an empty one.
            return(BDFInfo_.GetHashCode() * 31 + (SLSMapList_ == null ? 0 : SLSMapList_.Count));
        }

        public override bool Equals(Object other)
        {
            bool ret = false;

            if (other != null && GetType() == other.GetType())
            {
                PersistMapInfo info = (PersistMapInfo)other;
                ret = Equals(info);
            }

            return ret;
        }

        public bool Equals(PersistMapInfo other)
        {
            bool ret = false;

            if (this.BDFInfo_.Equals(other.BDFInfo_))
            {
                ret = true;

                // Both lists present means equal only with the same count and every position equal
                // by SLSMapInfo.Equals, and both null means equal. One null and one empty are not
                // equal, so a default value differs from one whose SLSMapList getter has run.
                if (other.SLSMapList_ != null && this.SLSMapList_ != null)
                {
                    if (this.SLSMapList_.Count == other.SLSMapList_.Count)
                    {
                        for (int index = 0; index < other.SLSMapList_.Count; index++)
                        {
                            if (!this.SLSMapList_[index].Equals(other.SLSMapList_[index]))
                            {
                                ret = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else if (other.SLSMapList_ == null && this.SLSMapList_ == null)
                {
                    ret = true;
                }

                else
                {
                    ret = false;
                }

            }
            return ret;
            
        }

    }
    #endregion

}
