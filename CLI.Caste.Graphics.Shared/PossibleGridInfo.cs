/*
 * Holds a serializable pairing of a BDF with a list of XY entries, kept behind an Initialized_
 * flag. The getter creates the list on first read, the setter copies the given list, and CloneInfo
 * refills the list from a source that is initialized. The copy constructor takes the source's BDF
 * by plain assignment and its XY entries through CloneInfo.
 */
using VELVIVEX.CLI.Foundation;
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public struct PossibleGridInfo
    {
        private bool Initialized_;

        private BDF BDFInfo_;

        private List<XY> PossibleGridList_;


        public BDF BDFInfo
        {
            get
            {
                return this.BDFInfo_;
            }
            set
            {
                if (!this.BDFInfo_.Equals(value))
                {
                    this.BDFInfo_ = value;
                }
            }
        }

        public List<XY> PossibleGridList
        {
            get
            {
                if (this.PossibleGridList_ == null)
                {
                    this.PossibleGridList_ = new List<XY>();
                    this.Initialized_ = true;
                }
                return this.PossibleGridList_;
            }
            set
            {
                this.PossibleGridList_ = new List<XY>(value);
                this.Initialized_ = true;
            }
        }

        private void Initialize()
        {
            if (!this.Initialized_)
            {
                this.PossibleGridList_ = new List<XY>();
                this.Initialized_ = true;
            }
        }

        /// <summary>
        /// All fields are assigned before CloneInfo runs, as a struct constructor requires before
        /// using this.
        /// </summary>
        public PossibleGridInfo(PossibleGridInfo input)
        {
            this.BDFInfo_ = input.BDFInfo_;
            this.PossibleGridList_ = new List<XY>();
            this.Initialized_ = true;
            this.CloneInfo(input);
        }

        /// <summary>
        /// If input is a default value, its Initialized_ is false and the target keeps its existing
        /// entries. Otherwise the target is cleared and refilled in the same order, adding each XY
        /// as it is, without a copy constructor.
        /// </summary>
        public void CloneInfo(PossibleGridInfo input)
        {
            this.Initialize();
            if (input.Initialized_)
            {
                PossibleGridList_.Clear();
                foreach (XY grid in input.PossibleGridList_)
                {
                    this.PossibleGridList_.Add(grid);
                }
            }
        }

    }
}
