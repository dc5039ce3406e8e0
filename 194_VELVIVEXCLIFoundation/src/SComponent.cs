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
    }
}
