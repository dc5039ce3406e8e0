/*
 * Defines a serializable aspect that holds one feature, which in turn holds one integer property
 * setting. Each type can be built three ways: fresh from a name and change flags, linked to a
 * "cousin" instance, or copied from an "old" instance. The out parameters pass outward the values
 * that the base constructors assign, so a caller can keep them. The aspect also carries an
 * ArrayList of integers, which it hands to the caller on construction and exposes as an int array.
 */
using System;
using System.Collections;
namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
    using _boolean_ = Foundation._boolean_;
    using _int_     = Foundation._int_;
    using Foundation;

    [Serializable]
    public sealed class SUMA_Control : SPropertySetting_int
    {
        internal SUMA_Control(  out _int_ C_, out _int_ D_,
                                _boolean_ hasChanges_,
                                _boolean_ hasUpdated_,
                                string name_) : base(out C_, out D_, hasChanges_, hasUpdated_, name_) { }
        internal SUMA_Control(  out _int_ C_, out _int_ D_,
                                SUMA_Control cousin_) : base(out C_, out D_, cousin_) { }
        internal SUMA_Control(SUMA_Control old_) : base(old_) { }
    }
    [Serializable]
    public sealed class SUMA : SFeature
    {
        public static readonly string FeatureName = "UMA";
        public readonly SUMA_Control Control;

        internal SUMA(  out _int_ C_, out _int_ D_,
                        out _bool_ available_, out _bool_ supported_,
                        _boolean_ hasChanges_,
                        _boolean_ hasUpdated_,
                        string name_)
            : base(name_, out available_, out supported_, hasChanges_, hasUpdated_)
        {
            // This passes the inherited hasChanges and hasUpdated members, not the parameters, so
            // the control gets whatever the base constructor stored.
            this.Control = new SUMA_Control(    out C_, out D_,
                                                hasChanges,
                                                hasUpdated,
                                                name_);
            // Registers Control as the only entry in the inherited property array.
            this._SProperties = new SProperty[1] { Control };
        }

        internal SUMA(  out _int_ C_, out _int_ D_,
                        out _bool_ available_, out _bool_ supported_,
                        SUMA cousin_)
            : base(out available_, out supported_, cousin_)
        {
            this.Control = new SUMA_Control(    out C_, out D_,
                                                cousin_.Control);
            // Like the fresh path, the linked control is the only property, built from the
            // cousin's control.
            this._SProperties = new SProperty[1] { Control };
        }

        internal SUMA(SUMA old_)
            : base(old_)
        {
            this.Control = new SUMA_Control(old_.Control);
            this._SProperties = new SProperty[1] { Control };
        }
    }
    [Serializable]
    public sealed class SIntegratedUMAFrameBuffer : SAspect
    {
        public static readonly string AspectName = "IntegratedUMAFrameBuffer";
        public readonly SUMA UMAFeature;

        private ArrayList _UMAList;
        /// <summary>
        /// Returns null when no list exists, otherwise a new int array copied from the list. For
        /// example, a list holding 3 and 5 gives {3, 5}, and an empty list gives an empty array.
        /// ArrayList.ToArray throws InvalidCastException if any element is not an int. Writing to
        /// the returned array leaves the list unchanged.
        /// </summary>
        public int[] UMAList
        {
            get
            {
                int[] array = null;
                if (null != _UMAList)
                {
                    array = _UMAList.ToArray(typeof(int)) as int[];
                }
                return array;
            }
        }

        public SIntegratedUMAFrameBuffer(IAspect iAspect,
                                            out _bool_ availableAspect_, out _bool_ supportedAspect_,
                                            out _int_ uma_C_, out _int_ uma_D_,
                                            out _bool_ umaAvailable_, out _bool_ umaSupported_,
                                            out _boolean_ hasChanges_, out _boolean_ hasUpdated_,
                                            out ArrayList UMAList_)
            : base(AspectName, iAspect, out availableAspect_, out supportedAspect_, out hasChanges_, out hasUpdated_)
        {
            // hasChanges_ and hasUpdated_ can be read here because the base constructor has
            // already assigned them as out parameters.
            UMAFeature = new SUMA(  out uma_C_, out uma_D_,
                                    out umaAvailable_, out umaSupported_,
                                    hasChanges_, hasUpdated_,
                                    SUMA.FeatureName);
            // The caller receives the same new list through UMAList_, so items it adds later show
            // up in UMAList.
            _UMAList = (UMAList_ = new ArrayList());
            this._SFeatures = new SFeature[1] { UMAFeature };
            // A freshly built aspect starts without profile support.
            _supportProfile = false;
        }

        public SIntegratedUMAFrameBuffer(IAspect iAspect,
                                            out _bool_ availableAspect_, out _bool_ supportedAspect_,
                                            out _int_ uma_C_, out _int_ uma_D_,
                                            out _bool_ umaAvailable_, out _bool_ umaSupported_,
                                            out _boolean_ hasChanges_, out _boolean_ hasUpdated_,
                                            out ArrayList UMAList_,
                                            SIntegratedUMAFrameBuffer cousin_)
            : base(AspectName, iAspect, 
                    out availableAspect_, out supportedAspect_, out hasChanges_, out hasUpdated_, 
                    cousin_)
        {
            UMAFeature = new SUMA(  out uma_C_, out uma_D_,
                                    out umaAvailable_, out umaSupported_,
                                    cousin_.UMAFeature);
            // The cousin's list object itself is reused, not copied, so additions through either
            // instance appear in both.
            _UMAList = (UMAList_ = cousin_._UMAList);
            this._SFeatures = new SFeature[1] { UMAFeature };
            // Profile support follows the cousin's current value.
            _supportProfile = cousin_.supportProfile;
        }

        public SIntegratedUMAFrameBuffer(SIntegratedUMAFrameBuffer old_)
            : base(old_)
        {
            UMAFeature = new SUMA(old_.UMAFeature);
            this._SFeatures = new SFeature[1] { UMAFeature };
            // As with a cousin, the list reference is shared with the old instance, while the
            // feature is rebuilt by its own copy constructor.
            _UMAList = old_._UMAList;
            _supportProfile = old_.supportProfile;
        }
    }
}
