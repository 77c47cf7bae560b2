using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Security.Permissions;

namespace AlneNo.SmartBatch.RemoteAgentConfig {
	internal class SbListBox : KryptonListBox {
		public SbListBox() {
			this.StateCommon.Border.Rounding = 4;
			this.StateCommon.Border.Width = 1;
		}
	}
}
