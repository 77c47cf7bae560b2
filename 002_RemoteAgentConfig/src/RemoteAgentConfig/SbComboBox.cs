using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using System.Security.Permissions;

namespace AlneNo.SmartBatch.RemoteAgentConfig {
	internal class SbComboBox : KryptonComboBox {
		public SbComboBox() {
			this.StateCommon.ComboBox.Border.Rounding = 4;
			this.StateCommon.ComboBox.Border.Width = 1;
		}
	}
}
