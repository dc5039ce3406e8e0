// Stand-in for the frame lock / genlock (workstation) and multimedia-feature functions of the
// vendor's display library VELVIVEX.ADL (see ADL.cs). The simulated card has no GLSync module and no
// multimedia feature set, so these entry points are absent (null), which callers test for.
namespace VELVIVEX.ADL
{
    public static partial class ADL
    {
        public static ADL_MMD_List_Get_Delegate ADL_MMD_FeatureList_Get;
        public static ADL_MMD_List_Get_Delegate ADL_MMD_Features_Caps;
        public static ADL_MMD_List_Get_Delegate ADL_MMD_FeatureValues_Get;

        public static ADL_Workstation_AdapterNumOfGLSyncConnectors_Get_Delegate ADL_Workstation_AdapterNumOfGLSyncConnectors_Get;
        public static ADL_Workstation_DisplayGenlockCapable_Get_Delegate ADL_Workstation_DisplayGenlockCapable_Get;
        public static ADL_Workstation_DisplayGLSyncMode_Get_Delegate ADL_Workstation_DisplayGLSyncMode_Get;
        public static ADL_Workstation_DisplayGLSyncMode_Set_Delegate ADL_Workstation_DisplayGLSyncMode_Set;
        public static ADL_Workstation_GLSyncGenlockConfiguration_Get_Delegate ADL_Workstation_GLSyncGenlockConfiguration_Get;
        public static ADL_Workstation_GLSyncGenlockConfiguration_Set_Delegate ADL_Workstation_GLSyncGenlockConfiguration_Set;
        public static ADL_Workstation_GLSyncModuleDetect_Get_Delegate ADL_Workstation_GLSyncModuleDetect_Get;
        public static ADL_Workstation_GLSyncModuleInfo_Get_Delegate ADL_Workstation_GLSyncModuleInfo_Get;
        public static ADL_Workstation_GLSyncPortState_Get_Delegate ADL_Workstation_GLSyncPortState_Get;
        public static ADL_Workstation_GLSyncPortState_Set_Delegate ADL_Workstation_GLSyncPortState_Set;
        public static ADL_Workstation_GLSyncSupportedTopology_Get_Delegate ADL_Workstation_GLSyncSupportedTopology_Get;
    }
}
