using System;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// The state of a component that its observers are sent: which operation, at which stage.
    /// </summary>
    [Serializable]
    public class SComponent
    {
        public OperationType OperationType;
        public OperationStage OperationStage;
        public int OperationID;

        /// <summary>
        /// The installation's configuration, by name (the LanviNex page asks for "GraphicsProductType"); empty where the
        /// install names none.
        /// </summary>
        public ConfigurationType ConfigurationType = new ConfigurationType();
    }

    [Serializable]
    public class ConfigurationType
    {
        public System.Collections.Generic.Dictionary<string, string> ConfigurationTypeList = new System.Collections.Generic.Dictionary<string, string>();
    }
}
