using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{

    /// <summary>
    /// A CCAAFP is a Caste (Configurable Class), Aspect (Configurable Function), or Adapter (Configurable Facilitator)
    /// object.
    /// </summary>
    public abstract class CCAAFP : NamedMBRO, CCAAFPI
    {

        /// <summary>
        /// Initializes a CCAAFP.
        /// </summary>
        /// <param name="inName">The name of the CCAAFP.</param>
        protected CCAAFP(String inName)
            : base(inName)
        {
        }

    }

}
