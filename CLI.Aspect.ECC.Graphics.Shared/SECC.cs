/*
 * Builds the graphics ECC aspect (named "GECC"): a GPU count, a Crossfire-changed flag and, for
 * each GPU, an adapter index list plus an ECC feature, all collected into the base Features array.
 * Constructors hand the caller out parameters (the Secured handles, grouped into dictionaries
 * keyed by GPU index) through which the caller writes current and default values later. One
 * constructor builds from a GPU count and an adapter map, one mirrors an existing cousin aspect,
 * and one copies another SECC. AddCFAdapters later appends adapter slave lists to Features. The
 * lookup methods map adapters to GPUs and back using the per-GPU adapter lists.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    /// <summary>
    /// Graphics Aspect for ECC
    /// </summary>
    [Serializable]
    public sealed class SECC : SAspect
    {
        /// <summary>
        /// Number of GPUs in the system
        /// </summary>
        public readonly IntegerImmutableFeature NumberOfGPUs;

        /// <summary>
        /// Crossfire state changed flag
        /// </summary>
        public readonly BooleanImmutableFeature CFStateChanged;


        /// <summary>
        /// GPU ECC Info: key - GPU Index, value - ECC feature.
        /// </summary>
        private Dictionary<int, ECCFeature> GPUECCInfo_ = new Dictionary<int, ECCFeature>();

        /// <summary>
        /// Table of the adapters for each GPU: key - GPU index, value - Adapter list
        /// </summary>
        private Dictionary<int, IntegerListImmutableFeature> GPUCousinAdapterIndexes_ = new Dictionary<int, IntegerListImmutableFeature>();

        /// <summary>
        /// Aspect name
        /// </summary>
        public static readonly string AspectName = "GECC";

        /// <summary>
        /// Adapter slave index list
        /// </summary>
        private Dictionary<int, IntegerListImmutableFeature> AdapterSlaveIndexList_ = new Dictionary<int, IntegerListImmutableFeature>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iAspect"></param>
        /// <param name="usabilityAspect"></param>
        /// <param name="hasChanges"></param>
        /// <param name="hasUpdated"></param>
        /// <param name="profileOptions"></param>
        /// <param name="nulldriver"></param>
        /// <param name="numOfGPUs"></param>
        /// <param name="gpuCousinAdapterIndexes_"></param>
        /// <param name="ECCType_Current"></param>
        /// <param name="ECCStatistics_Current"></param>
        /// <param name="RequestedECCEnable_Current"></param>
        /// <param name="RequestedECCEnable_Default"></param>
        /// <param name="CurrentECCEnable_Current"></param>
        /// <param name="Usability_ECC"></param>
        /// <param name="CFStateChanged_"></param>
        public SECC(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            bool nulldriver,
            int numOfGPUs,
            Dictionary<int, List<int>> gpuCousinAdapterIndexes_,
            out Dictionary<int, Secured<int, Value_int>> ECCType_Current,
            out Dictionary<int, Secured<ECCStatistics, Value_ECCStatistics>> ECCStatistics_Current,
            out Dictionary<int, Secured<bool, Value_bool>> RequestedECCEnable_Current,
            out Dictionary<int, Secured<bool, Value_bool>> RequestedECCEnable_Default,
            out Dictionary<int, Secured<bool, Value_bool>> CurrentECCEnable_Current,
            out Dictionary<int, Secured<Usability, Value_Usability>> Usability_ECC,
            out Secured<bool, Value_bool> CFStateChanged_)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // This flag sets the usability of the count, the Crossfire flag and each adapter list,
            // and decides whether the per-GPU loop runs; a count of zero or less gives no per-GPU
            // features.
            bool isNumOfGPUsGreaterThanZero = numOfGPUs > 0;

            List<Feature> features = new List<Feature>();

            // The count feature gets its own new Tracking, unlike the Crossfire flag and the
            // per-GPU features, which are tied to hasUpdated or hasChanges.
            this.NumberOfGPUs = new IntegerImmutableFeature(new Tracking(), out Secured<Usability, Value_Usability> numberOfGPUsUsability, out Secured<int, Value_int> numberOfGPUs, AspectName, null);

            // Set initial values
            numberOfGPUs.SetValue(numOfGPUs);
            numberOfGPUsUsability.SetValue(new Usability(isNumOfGPUsGreaterThanZero));
            features.Add(this.NumberOfGPUs);

            // Every out dictionary has to be assigned before the constructor returns, so they are
            // created here even when there are no GPUs; the caller then gets empty dictionaries
            // rather than unassigned ones.
            ECCStatistics_Current = new Dictionary<int, Secured<ECCStatistics, Value_ECCStatistics>>();
            RequestedECCEnable_Current = new Dictionary<int, Secured<bool, Value_bool>>();
            RequestedECCEnable_Default = new Dictionary<int, Secured<bool, Value_bool>>();
            CurrentECCEnable_Current = new Dictionary<int, Secured<bool, Value_bool>>();
            Usability_ECC = new Dictionary<int, Secured<Usability, Value_Usability>>();
            ECCType_Current = new Dictionary<int, Secured<int, Value_int>>();

            // The slave list starts empty and is only filled by AddCFAdapters.
            this.AdapterSlaveIndexList_ = new Dictionary<int, IntegerListImmutableFeature>();
            this.GPUCousinAdapterIndexes_ = new Dictionary<int, IntegerListImmutableFeature>();

            // CF State changed
            this.CFStateChanged = new BooleanImmutableFeature(hasUpdated, out Secured<Usability, Value_Usability> CFStateUsability, out CFStateChanged_, AspectName, null);
            CFStateUsability.SetValue(new Usability(isNumOfGPUsGreaterThanZero));
            features.Add(this.CFStateChanged);

            // now we can assign an ECC feature for each GPU
            if (isNumOfGPUsGreaterThanZero)
            {
                // Indexes run from 0 to numOfGPUs - 1, so gpuCousinAdapterIndexes_ must hold every
                // one of those keys or the indexer below throws KeyNotFoundException; with
                // numOfGPUs = 2, keys 0 and 1 are required and any other keys are ignored.
                for (int gpuIndex = 0; gpuIndex < numOfGPUs; gpuIndex++)
                {
                    // Adapter index
                    List<int> indexList = gpuCousinAdapterIndexes_[gpuIndex];

                    // Inside this loop the out variable GPUCousinAdapterIndexes_ is a local
                    // Secured handle that hides the field of the same name; the field is reached
                    // only through this.GPUCousinAdapterIndexes_.
                    this.GPUCousinAdapterIndexes_.Add(gpuIndex, new IntegerListImmutableFeature(hasUpdated, out Secured<Usability, Value_Usability> featureUsability, out Secured<List<int>, Value_intList> GPUCousinAdapterIndexes_));
                    GPUCousinAdapterIndexes_.SetValue(indexList);
                    // Inside the loop the flag is always true, so each adapter list is marked
                    // usable.
                    featureUsability.SetValue(new Usability(isNumOfGPUsGreaterThanZero));
                    features.Add(this.GPUCousinAdapterIndexes_[gpuIndex]);

                    // The ECC feature gets both trackers, and each of its six handles is filed
                    // under the same gpuIndex key in the matching out dictionary, so a caller can
                    // address one GPU's values by index.
                    this.GPUECCInfo_[gpuIndex] = new ECCFeature(hasChanges, hasUpdated, out Secured<Usability, Value_Usability> usability_ECC_, out Secured<int, Value_int> ECCType_Current_, out Secured<ECCStatistics, Value_ECCStatistics> ECCStatistics_Current_, out Secured<bool, Value_bool> RequestedECCEnable_Current_, out Secured<bool, Value_bool> RequestedECCEnable_Default_, out Secured<bool, Value_bool> CurrentECCEnable_Current_, AspectName, null);
                    ECCStatistics_Current[gpuIndex] = ECCStatistics_Current_;
                    RequestedECCEnable_Current[gpuIndex] = RequestedECCEnable_Current_;
                    RequestedECCEnable_Default[gpuIndex] = RequestedECCEnable_Default_;
                    CurrentECCEnable_Current[gpuIndex] = CurrentECCEnable_Current_;
                    Usability_ECC[gpuIndex] = usability_ECC_;
                    ECCType_Current[gpuIndex] = ECCType_Current_;
                    // For each GPU the adapter list is added before the ECC feature, so Features
                    // runs: count, Crossfire flag, then list and ECC for GPU 0, GPU 1, and so on.
                    features.Add(this.GPUECCInfo_[gpuIndex]);
                }
            }

            // Features is assigned only once every feature has been gathered.
            this.Features = features.ToArray();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iAspect"></param>
        /// <param name="usabilityAspect"></param>
        /// <param name="hasChanges"></param>
        /// <param name="hasUpdated"></param>
        /// <param name="profileOptions"></param>
        /// <param name="gpuCousinAdapterIndexes_"></param>
        /// <param name="ECCType_Current"></param>
        /// <param name="ECCStatistics_Current"></param>
        /// <param name="RequestedECCEnable_Current"></param>
        /// <param name="RequestedECCEnable_Default"></param>
        /// <param name="CurrentECCEnable_Current"></param>
        /// <param name="Usability_ECC"></param>
        /// <param name="CFStateChanged_"></param>
        /// <param name="cousin"></param>
        public SECC(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            Dictionary<int, List<int>> gpuCousinAdapterIndexes_,
            out Dictionary<int, Secured<int, Value_int>> ECCType_Current,
            out Dictionary<int, Secured<ECCStatistics, Value_ECCStatistics>> ECCStatistics_Current,
            out Dictionary<int, Secured<bool, Value_bool>> RequestedECCEnable_Current,
            out Dictionary<int, Secured<bool, Value_bool>> RequestedECCEnable_Default,
            out Dictionary<int, Secured<bool, Value_bool>> CurrentECCEnable_Current,
            out Dictionary<int, Secured<Usability, Value_Usability>> Usability_ECC,
            out Secured<bool, Value_bool> CFStateChanged_,
            SECC cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // Here the GPU count comes from the cousin's current value, not from the dictionary
            // argument, and that dictionary still needs a key for each index below the count.
            int numOfGPUs = cousin.NumberOfGPUs.Value.Current;
            bool isNumOfGPUsGreaterThanZero = numOfGPUs > 0;

            List<Feature> features = new List<Feature>();

            // Each feature here is built from the cousin's matching feature instead of from a new
            // tracker, with no aspect name passed.
            this.NumberOfGPUs = new IntegerImmutableFeature(cousin.NumberOfGPUs, out Secured<Usability, Value_Usability> numberOfGPUsUsability, out Secured<int, Value_int> numberOfGPUs);
            features.Add(this.NumberOfGPUs);

            // The count is written again through the new handle, set to the same value read from
            // the cousin.
            numberOfGPUs.SetValue(cousin.NumberOfGPUs.Value.Current);
            numberOfGPUsUsability.SetValue(new Usability(isNumOfGPUsGreaterThanZero));

            ECCStatistics_Current = new Dictionary<int, Secured<ECCStatistics, Value_ECCStatistics>>();
            RequestedECCEnable_Current = new Dictionary<int, Secured<bool, Value_bool>>();
            RequestedECCEnable_Default = new Dictionary<int, Secured<bool, Value_bool>>();
            CurrentECCEnable_Current = new Dictionary<int, Secured<bool, Value_bool>>();
            Usability_ECC = new Dictionary<int, Secured<Usability, Value_Usability>>();
            ECCType_Current = new Dictionary<int, Secured<int, Value_int>>();

            // The slave dictionary is shared by reference with the cousin, so a Clear or Add made
            // through either aspect is seen by both.
            this.AdapterSlaveIndexList_ = cousin.AdapterSlaveIndexList_;

            // CF State changed
            this.CFStateChanged = new BooleanImmutableFeature(cousin.CFStateChanged, out Secured<Usability, Value_Usability> CFStateUsability, out CFStateChanged_);
            // Usability follows this aspect's computed GPU count, as in the first constructor.
            CFStateUsability.SetValue(new Usability(isNumOfGPUsGreaterThanZero));
            features.Add(this.CFStateChanged);

            // With no GPUs, only the count and the Crossfire flag are in Features.
            if (isNumOfGPUsGreaterThanZero)
            {
                for (int gpuIndex = 0; gpuIndex < numOfGPUs; gpuIndex++)
                {
                    // The cousin must hold an adapter list for each index; the new feature is
                    // built from it, but its value is then taken from the gpuCousinAdapterIndexes_
                    // argument, so the two can differ.
                    this.GPUCousinAdapterIndexes_.Add(gpuIndex, new IntegerListImmutableFeature(cousin.GPUCousinAdapterIndexes_[gpuIndex], out Secured<Usability, Value_Usability> featureUsability, out Secured<List<int>, Value_intList> GPUCousinAdapterIndexes_));
                    GPUCousinAdapterIndexes_.SetValue(gpuCousinAdapterIndexes_[gpuIndex]);
                    featureUsability.SetValue(new Usability(isNumOfGPUsGreaterThanZero));
                    features.Add(this.GPUCousinAdapterIndexes_[gpuIndex]);

                    // Each ECC feature is built from the cousin's feature for the same GPU; its
                    // handles go to the out dictionaries in the same way as in the first
                    // constructor.
                    this.GPUECCInfo_[gpuIndex] = new ECCFeature(cousin.GPUECCInfo_[gpuIndex], out Secured<Usability, Value_Usability> usability_ECC_, out Secured<int, Value_int> ECCType_Current_, out Secured<ECCStatistics, Value_ECCStatistics> ECCStatistics_Current_, out Secured<bool, Value_bool> RequestedECCEnable_Current_, out Secured<bool, Value_bool> RequestedECCEnable_Default_, out Secured<bool, Value_bool> CurrentECCEnable_Current_);
                    ECCStatistics_Current[gpuIndex] = ECCStatistics_Current_;
                    RequestedECCEnable_Current[gpuIndex] = RequestedECCEnable_Current_;
                    RequestedECCEnable_Default[gpuIndex] = RequestedECCEnable_Default_;
                    CurrentECCEnable_Current[gpuIndex] = CurrentECCEnable_Current_;
                    Usability_ECC[gpuIndex] = usability_ECC_;
                    ECCType_Current[gpuIndex] = ECCType_Current_;
                    features.Add(this.GPUECCInfo_[gpuIndex]);
                }
            }

            // Feature order matches the first constructor.
            this.Features = features.ToArray();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="old"></param>
        public SECC(SECC old)
            : base(old)
        {
            // Features here are ordered count, Crossfire flag, then the ECC feature before the
            // adapter list for each GPU, which is the reverse of the constructors' per-GPU order.
            List<Feature> features = new List<Feature>();

            this.NumberOfGPUs = new IntegerImmutableFeature(old.NumberOfGPUs);
            features.Add(NumberOfGPUs);

            // The Crossfire flag is the very same instance as in old, not a copy, while the count
            // is copied.
            this.CFStateChanged = old.CFStateChanged;
            features.Add(this.CFStateChanged);

            // The loop runs off old's current GPU count, so old must have an ECC feature and an
            // adapter list for each index up to it.
            for (int i = 0; i < old.NumberOfGPUs.Value.Current; i++)
            {
                GPUECCInfo_[i] = new ECCFeature(old.GPUECCInfo_[i]);
                GPUCousinAdapterIndexes_.Add(i, new IntegerListImmutableFeature(old.GPUCousinAdapterIndexes_[i]));
                features.Add(GPUECCInfo_[i]);
                features.Add(this.GPUCousinAdapterIndexes_[i]);
            }
            // As in the cousin constructor, the slave dictionary is shared with old by reference.
            this.AdapterSlaveIndexList_ = old.AdapterSlaveIndexList_;
            this.Features = features.ToArray();
        }

        /// <summary>
        /// Public read only property for the adapter slave index list.
        /// </summary>
        public Dictionary<int, IntegerListImmutableFeature> AdapterSlaveIndexList
        {
            // Each read returns a new dictionary whose entries are passed through the
            // IntegerListImmutableFeature copy constructor, so adding or removing keys on the
            // result leaves this aspect unchanged.
            get { return GetClone(AdapterSlaveIndexList_); }
        }

        /// <summary>
        /// Public read only property for the GPU Adapter List
        /// </summary>
        public Dictionary<int, IntegerListImmutableFeature> GPUCousinAdapterIndexes
        {
            // Built the same way as AdapterSlaveIndexList, through GetClone.
            get { return GetClone(GPUCousinAdapterIndexes_); }
        }

        /// <summary>
        /// Return ECC feature for the given GPU index
        /// </summary>
        /// <param name="gpuIndex"></param>
        /// <returns></returns>
        public ECCFeature GetECCForGPU(int gpuIndex)
        {
            // Returns null for any index with no entry, such as a negative index or one at or
            // above the GPU count.
            ECCFeature eccFeature = null;
            if (GPUECCInfo_ != null && GPUECCInfo_.ContainsKey(gpuIndex))
            {
                eccFeature = GPUECCInfo_[gpuIndex];
            }
            return eccFeature;
        }

        /// <summary>
        /// For the given adapter index return the corresponding GPU index
        /// </summary>
        /// <param name="adapterIndex"></param>
        /// <returns></returns>
        public int GetGPUIndexOfTheAdapter(int adapterIndex)
        {
            // An adapter found in no list also gives 0, so a caller cannot tell it apart from an
            // adapter that belongs to GPU 0.
            int gpuIndex = 0;
            if (GPUCousinAdapterIndexes_ != null)
            {
                // The scan stops at the first list that holds the adapter in enumeration order;
                // with lists {0:[1,2], 1:[3]}, adapter 3 gives 1 and adapter 7 gives 0.
                foreach (KeyValuePair<int, IntegerListImmutableFeature> keyPair in GPUCousinAdapterIndexes_)
                {
                    if (keyPair.Value.Value.Current.Contains(adapterIndex))
                    {
                        gpuIndex = keyPair.Key;
                        break;
                    }
                }
            }
            return gpuIndex;
        }

        /// <summary>
        /// Return any one adapter index for the gpu index
        /// Return -1 if no adapter exists
        /// </summary>
        /// <param name="GPUIndex"></param>
        /// <returns></returns>
        public int GetOneAdapterIndexOfTheGPU(int GPUIndex)
        {
            // -1 marks "no adapter"; for lists {0:[3,5]}, GPU 0 gives 3, and GPU 1, which has no
            // key, gives -1, as does a GPU whose list is empty.
            int adapterIndex = -1;
            if (GPUCousinAdapterIndexes_ != null
                && GPUCousinAdapterIndexes_.Count > 0
                && GPUCousinAdapterIndexes_.ContainsKey(GPUIndex)
                && GPUCousinAdapterIndexes_[GPUIndex].Value.Current.Count > 0)
            {
                // Return the first adapter of the GPU
                adapterIndex = GPUCousinAdapterIndexes_[GPUIndex].Value.Current[0];
            }

            return adapterIndex;
        }

        /// <summary>
        /// Add CF adapter index(es)
        /// </summary>
        /// <param name="adapterSlaveIndexList"></param>
        public void AddCFAdapters(Dictionary<int, List<int>> adapterSlaveIndexList)
        {
            // The list starts from the current Features, so the new slave features are added after
            // the existing ones rather than replacing the array.
            List<Feature> features = new List<Feature>(Features);
            // Clearing affects every aspect sharing this dictionary by reference through the
            // cousin or copy constructor.
            AdapterSlaveIndexList_.Clear();
            // One fresh Tracking is shared by all slave features created in this call, and it is
            // separate from the aspect's hasChanges and hasUpdated.
            Tracking tracking = new Tracking();
            foreach (int key in adapterSlaveIndexList.Keys)
            {
                IntegerListImmutableFeature adapterSlaveIndex = new IntegerListImmutableFeature(tracking, out Secured<Usability, Value_Usability> adapterSlaveIndexUsability, out Secured<List<int>, Value_intList> adapterSlaveIndex_);
                adapterSlaveIndex_.SetValue(adapterSlaveIndexList[key]);
                // Each slave list is marked usable, even when its list is empty.
                adapterSlaveIndexUsability.SetValue(new Usability(true));
                // Keys come from the argument's own keys, which are unique, and the dictionary was
                // just cleared, so Add cannot meet a duplicate.
                AdapterSlaveIndexList_.Add(key, adapterSlaveIndex);
                features.Add(adapterSlaveIndex);
            }

            Features = features.ToArray();
        }

        /// <summary>
        /// Add CF adapter index(es)
        /// </summary>
        /// <param name="sECCCousin"></param>
        public void AddCFAdapters(SECC sECCCousin)
        {
            // A null cousin leaves the slave list and Features unchanged.
            if(sECCCousin != null)
            {
                List<Feature> features = new List<Feature>(Features);
                // The cousin's entries are copied first because the two aspects may share one
                // dictionary (see the cousin and copy constructors); clearing without this
                // snapshot would also empty the source before the loop reads it.
                Dictionary<int, IntegerListImmutableFeature> cousinSlaves = new Dictionary<int, IntegerListImmutableFeature>(sECCCousin.AdapterSlaveIndexList_);
                AdapterSlaveIndexList_.Clear();
                foreach (int key in cousinSlaves.Keys)
                {
                    // Each entry is rebuilt through the copy constructor rather than reusing the
                    // cousin's feature instance.
                    IntegerListImmutableFeature adapterSlaveIndex = new IntegerListImmutableFeature(cousinSlaves[key]);
                    AdapterSlaveIndexList_.Add(key, adapterSlaveIndex);
                    features.Add(adapterSlaveIndex);
                }

                Features = features.ToArray();
            }
        }

        /// <summary>
        /// Used by both public dictionary properties, so callers always get a new dictionary, never
        /// the private field.
        /// </summary>
        private Dictionary<int, IntegerListImmutableFeature> GetClone(Dictionary<int, IntegerListImmutableFeature> inputDictionary)
        {
            Dictionary<int, IntegerListImmutableFeature> cloneDictionary = new Dictionary<int, IntegerListImmutableFeature>();
            // An empty input skips the loop and returns an empty new dictionary.
            if (inputDictionary.Count > 0)
            {
                foreach (KeyValuePair<int, IntegerListImmutableFeature> keyPair in inputDictionary)
                {
                    IntegerListImmutableFeature cloneFeature = new IntegerListImmutableFeature(keyPair.Value);
                    cloneDictionary.Add(keyPair.Key, cloneFeature);
                }
            }

            return cloneDictionary;
        }
    }
}
