/*
 * A list box whose constructor gives it a rounded, one-pixel border.
 */
using ComponentFactory.Krypton.Toolkit;

namespace AlneNo.SmartBatch.RemoteAgentConfig {
	internal class SbListBox : KryptonListBox {
		public SbListBox() {
			this.StateCommon.Border.Rounding = 4;
			this.StateCommon.Border.Width = 1;
		}
	}
}
