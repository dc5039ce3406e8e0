/*
 * Builds the dashboard-side view of the platform caste. DB_PlatformCaste.Initialize gets the
 * runtime caste by its instance name and walks its adapters by index. For each adapter that is an
 * SPlatformAdapter with a non-blank name, it creates a DB_PlatformAdapter and adds it to
 * AdapterList if that adapter's own Initialize succeeds. Each DB_PlatformAdapter keeps its index
 * and looks up its SAdapter again through the caste's ICaste.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Caste.Platform.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Platform.Dashboard{
	internal sealed class DB_PlatformAdapter : DBAdapter{

		/// <summary>
		/// Position of this adapter in the caste's adapter list, used by Initialize to look up the
		/// matching SAdapter.
		/// </summary>
		int AdapterIndex;

		internal DB_PlatformAdapter(string name, int index, HCaste caste) : base(name, caste){

			AdapterIndex = index;
		}

		internal bool Initialize(){

			bool ret_bool = false;

			try{

				// The as-cast gives null for an adapter of another type, so Initialize returns
				// false instead of throwing.
				SAdapter = Caste.SCaste.ICaste.GetSAdapter(AdapterIndex) as SPlatformAdapter;

				if(SAdapter != null){

				ret_bool = true;
				}
		
			}catch(Exception ex){LogMessages.Exception(ex);}

			// Also false when the lookup throws, since the exception is only logged.
			return ret_bool;
		}

		public  override void Destroy(){
			
		}

		public sealed override void Cleanup(){

		}

		public override bool Supports(string aspectName){

			// Accepts every aspect name, including null or empty ones.
			return true;
		}

		public sealed override void Initialize_Client(){
			
		}

		public sealed override void Destroy_Client(){

		}

	}

	
	internal sealed class DB_PlatformCaste : DBCaste{
		
		public DB_PlatformCaste(HComponent comp) : base(SPlatformCaste.CasteName, comp){

		}

		public override bool Initialize(){

			// Starts true, so a null SCaste leaves the result true with no adapters; only zero
			// adapters or an exception caught below make it false.
			bool ret_bool = true;

			try{
				SCaste = _IDB.IRuntime.GetSCaste(InstanceName);
				if(SCaste != null){
						
					ICaste icaste = SCaste.ICaste;
						
					if(icaste != null){

						int adp_count = icaste.GetNumberOfAdapters();
						if(0 < adp_count){
						
							for(int index = 0; index < adp_count; index++){
								
								SAdapter sadapter = icaste.GetSAdapter(index);
								if(sadapter != null){
								
									SPlatformAdapter platform_adapter = sadapter as SPlatformAdapter;										if(platform_adapter != null){
										
										string adapter_instance_name = sadapter.InstanceName;
										if(adapter_instance_name != null && 0 < adapter_instance_name.Trim().Length){
											
											// With three adapters where index 1 fails, that
											// failure is logged, indexes 0 and 2 are still added,
											// and the result stays true.
											DB_PlatformAdapter db_adapter = new DB_PlatformAdapter(adapter_instance_name, index, this);
											if(db_adapter.Initialize()){
												AdapterList.Add(db_adapter as HAdapter);
											}
											else{
												
												LogMessages.LogError("Could not Initialize adapter " + index + " named " + adapter_instance_name + " in Caste " + InstanceName);												
											}
										}
										else{
											
											LogMessages.LogError("Adapter " + index + " has no name in Caste " + InstanceName);
										}
										
									}
									else{
										LogMessages.LogError("Could not get SPlatformAdpater for adapter " + index + " in Caste " + InstanceName);
									}
								}
								else{
									LogMessages.LogError("Could not get SAdpater for adapter " + index + " in Caste " + InstanceName);
								}
							}
						}
						else{
							ret_bool = false;
							LogMessages.LogError("No adapters for Runtime " + InstanceName);										}
						}
						else{
							LogMessages.ReportNullObjectAndThrowException("SCaste.ICaste");			
						}
					}
			}
			catch(Exception ex){ret_bool = false; LogMessages.Exception(ex);}

			return ret_bool;
		}

		public sealed override void Cleanup(){
			
		}

		public override void Initialize_Client(){

					
		}
		public override void Destroy_Client(){
			
			// The only override here that delegates to the base class.
			base.Destroy_Client();
		}
	}
}
