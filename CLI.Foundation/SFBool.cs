/*
 * Abstract feature base that wraps one boolean property, rejects null constructor arguments, and
 * registers the wrapped flag as the feature's only property.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public abstract class SFBool: SFeature
    {
        public readonly SPBool Flag;

        public SFBool(SProperty_Bool FlagIn, string featureName, string propertyName): base(featureName)
		{
			if (FlagIn == null || featureName == null || propertyName == null) {
				// Lists the null arguments between angle brackets; for example, if only
				// featureName is null the text is "<,featureName>".
				string nulls = "<" + ((FlagIn == null) ? "FlagIn" : ",") 
					+ ((featureName == null) ? "featureName" : ",") 
					+ ((propertyName == null) ? "propertyName" : "") + ">";
				Services.LogError("Null Parameters: " + nulls);
				throw new ArgumentNullException(nulls);
			}
			Flag = new SPBool(FlagIn, propertyName);
			_SProperties = new SProperty[]{Flag};
        }
    }

}
