/*
 * Names five database systems, each fixed to an explicit integer value.
 */
namespace AlneNo.SmartBatch.RemoteAgentConfig {
	using System;

	[Serializable]
	public enum DbmsName {
		SqlServer = 0,
		Access = 1,
		Oracle = 2,
		Db2 = 3,
		MySql = 4
	}
}
