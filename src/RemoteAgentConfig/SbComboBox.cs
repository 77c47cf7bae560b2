/*
 * A combo box whose constructor gives it a rounded, one-pixel border.
 */
using ComponentFactory.Krypton.Toolkit;

namespace AlneNo.SmartBatch.RemoteAgentConfig {
	internal class SbComboBox : KryptonComboBox {
		public SbComboBox() {
			this.StateCommon.ComboBox.Border.Rounding = 4;
			this.StateCommon.ComboBox.Border.Width = 1;
		}
	}
}
