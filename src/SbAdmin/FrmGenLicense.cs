/*
 * A registration dialog that collects customer and product details, checks them, and requests a
 * license from a web service, then writes the returned text to license.xml next to the executable.
 * Main stores an optional first command-line argument in a static field, and the constructor reads
 * it to preselect a product. Register runs ValidateFields, which uses CheckLicenseFile and
 * GetExpireDate on any existing license file. It then fills a customer data object and calls the
 * service asynchronously, up to twice, while pumping messages and animating the progress bar. The
 * finally block re-enables the buttons and resets the cursor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace AlneNo.SmartBatch.SbAdmin
{
	public class FrmGenLicense : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		private ComponentFactory.Krypton.Toolkit.KryptonButton btnClose;
		private GroupBox groupBox1;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtComputer;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtPhone;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtEmail;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtContactName;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtPassword;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtSupportId;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtCustomerName;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel label8;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel label7;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel label6;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel label5;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel label3;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel label2;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel label1;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbProductEdition;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel label11;
		private GroupBox groupBox2;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtInfo;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel label4;
		private ComponentFactory.Krypton.Toolkit.KryptonButton btnRegister;
		private ComponentFactory.Krypton.Toolkit.KryptonPalette kryptonPalette1;
		private ProgressBar pb;
		private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbProductName;
		private IContainer components;

        /// <summary>
        /// Set by Main from args[0] before the form is built; while empty, the constructor
        /// preselects the Enterprise entry instead.
        /// </summary>
        static string productName = string.Empty;

        /// <summary>
        /// Visual styles are enabled only on the NT platform with major version 5 or higher and a
        /// minor version above 0, and only when themes are present. For example, 5.1 passes and 5.0
        /// does not.
        /// </summary>
        static void InitThemes()
        {
             if (Environment.OSVersion.Platform == PlatformID.Win32NT &&
                Environment.OSVersion.Version.Major >= 5 &&
                Environment.OSVersion.Version.Minor > 0)
            {
                if (OSFeature.Feature.IsPresent(OSFeature.Themes))
                {
                    System.Windows.Forms.Application.EnableVisualStyles();
                }
            }
            Application.DoEvents();
        }

        public FrmGenLicense()
		{
            InitThemes();
            
			InitializeComponent();
            Application.EnableVisualStyles();
			
			// Index 0 is "<Select>", which ValidateFields rejects, so the user must choose an
			// edition.
			cbProductEdition.SelectedIndex = 0;
			txtComputer.Text = Environment.MachineName;
            txtInfo.Text = "Internet connectivity is required for registration.  If this computer does not have internet access, contact support." +
                            Environment.NewLine + Environment.NewLine +
                            "If you have been provided a Support ID and Password, enter the values above or contact support." + 
                            Environment.NewLine + Environment.NewLine +
                            "If you are evalutating " + Application.ProductName + " and you have not received the evaluation support id and password required for evaluation, contact support.";
			// The designer's product items are replaced here. The resulting order is <Select>,
			// Enterprise, Remote Agent, Standard, Lite, Web Administrator (client).
			cbProductName.Items.Clear();
			cbProductName.Items.Add("<Select>");
			
			string name = string.Empty;
            name = string.Format("{0} Enterprise", Application.ProductName);
            // Keeps the Enterprise name as the fallback search text when no argument was given.
            string pn = name;
            cbProductName.Items.Add(name);

            // The format string has no placeholder, so this item is exactly "Remote Agent".
            name = String.Format("Remote Agent", Application.ProductName);
			cbProductName.Items.Add(name);

            name = string.Format("{0} Standard", Application.ProductName);
            cbProductName.Items.Add(name);

            name = string.Format("{0} Lite", Application.ProductName);
			cbProductName.Items.Add(name);
           
            name = string.Format("{0} Web Administrator (client)", Application.ProductName);
			cbProductName.Items.Add(name);

          	// FindString matches a case-insensitive prefix and returns -1 when nothing matches,
          	// which falls back to index 0. For example, the argument "remote" selects index 2,
          	// "Remote Agent".
          	int ix = -1;
			if (productName.Length > 0)
			{
				ix = cbProductName.FindString(productName);
			}
			else
			{
				ix = cbProductName.FindString(pn);
			}

			if (ix >= 0)
			{
				cbProductName.SelectedIndex = ix;
			}
			else
			cbProductName.SelectedIndex = 0;
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGenLicense));
            this.btnRegister = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnClose = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.kryptonPalette1 = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
            this.label4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label11 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cbProductEdition = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.txtComputer = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtPhone = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtEmail = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtContactName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtPassword = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtSupportId = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.txtCustomerName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.label8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtInfo = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.pb = new System.Windows.Forms.ProgressBar();
            this.cbProductName = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(271, 485);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(75, 24);
            this.btnRegister.TabIndex = 1;
            this.btnRegister.Text = "Register";
            this.btnRegister.Values.ExtraText = "";
            this.btnRegister.Values.Image = null;
            this.btnRegister.Values.ImageStates.ImageCheckedNormal = null;
            this.btnRegister.Values.ImageStates.ImageCheckedPressed = null;
            this.btnRegister.Values.ImageStates.ImageCheckedTracking = null;
            this.btnRegister.Values.Text = "Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(347, 485);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Values.ExtraText = "";
            this.btnClose.Values.Image = null;
            this.btnClose.Values.ImageStates.ImageCheckedNormal = null;
            this.btnClose.Values.ImageStates.ImageCheckedPressed = null;
            this.btnClose.Values.ImageStates.ImageCheckedTracking = null;
            this.btnClose.Values.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbProductName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.cbProductEdition);
            this.groupBox1.Controls.Add(this.txtComputer);
            this.groupBox1.Controls.Add(this.txtPhone);
            this.groupBox1.Controls.Add(this.txtEmail);
            this.groupBox1.Controls.Add(this.txtContactName);
            this.groupBox1.Controls.Add(this.txtPassword);
            this.groupBox1.Controls.Add(this.txtSupportId);
            this.groupBox1.Controls.Add(this.txtCustomerName);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(7, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(415, 291);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Register";
            // 
            // kryptonPalette1
            // 
            this.kryptonPalette1.Common.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.kryptonPalette1.Common.StateCommon.Border.Rounding = 4;
            this.kryptonPalette1.Common.StateCommon.Border.Width = 1;
            this.kryptonPalette1.DragDrop.DropDockActive = System.Drawing.Color.Empty;
            this.kryptonPalette1.DragDrop.DropDockBack = System.Drawing.Color.Empty;
            this.kryptonPalette1.DragDrop.DropDockBorder = System.Drawing.Color.Empty;
            this.kryptonPalette1.DragDrop.DropDockInactive = System.Drawing.Color.Empty;
            this.kryptonPalette1.DragDrop.SolidBack = System.Drawing.Color.Empty;
            this.kryptonPalette1.DragDrop.SolidBorder = System.Drawing.Color.Empty;
            this.kryptonPalette1.GridStyles.GridCommon.StateCommon.BackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)((ComponentFactory.Krypton.Toolkit.PaletteBackStyle.CustomText | ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate)));
            this.kryptonPalette1.GridStyles.GridCustom1.StateCommon.BackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)((ComponentFactory.Krypton.Toolkit.PaletteBackStyle.CustomText | ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate)));
            this.kryptonPalette1.GridStyles.GridList.StateCommon.BackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)((ComponentFactory.Krypton.Toolkit.PaletteBackStyle.CustomText | ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate)));
            this.kryptonPalette1.GridStyles.GridSheet.StateCommon.BackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)((ComponentFactory.Krypton.Toolkit.PaletteBackStyle.CustomText | ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate)));
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StatePressed.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StatePressed.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StatePressed.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StatePressed.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StatePressed.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppButton.StateTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuDocs.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuDocs.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuDocs.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuDocs.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuDocs.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuDocsEntry.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuDocsTitle.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuInner.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuInner.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuInner.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuInner.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuInner.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuOuter.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuOuter.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuOuter.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuOuter.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonAppMenuOuter.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBack.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBack.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBack.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBack.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBack.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBorder.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBorder.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBorder.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBorder.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGalleryBorder.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.DisabledDark = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.DisabledLight = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.GroupDialogDark = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.GroupDialogLight = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.GroupSeparatorDark = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.GroupSeparatorLight = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.MinimizeBarDarkColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.MinimizeBarLightColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.QATButtonDarkColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.QATButtonLightColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.TabSeparatorColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGeneral.TabSeparatorContextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCheckedNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCheckedNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCheckedNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCheckedNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCheckedNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateContextCheckedNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateContextCheckedNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateContextCheckedNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateContextCheckedNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupArea.StateContextCheckedNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupButtonText.StateCommon.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupButtonText.StateDisabled.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupButtonText.StateNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCheckBoxText.StateCommon.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCheckBoxText.StateDisabled.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCheckBoxText.StateNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateContextTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBack.StateTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateContextTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedBorder.StateTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateContextTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBack.StateTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateContextTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedFrameBorder.StateTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedText.StateCommon.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedText.StateContextNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedText.StateContextTracking.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedText.StateNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupCollapsedText.StateTracking.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupLabelText.StateCommon.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupLabelText.StateDisabled.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupLabelText.StateNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateContextTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalBorder.StateTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateCommon.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateContextTracking.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupNormalTitle.StateTracking.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupRadioButtonText.StateCommon.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupRadioButtonText.StateDisabled.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonGroupRadioButtonText.StateNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATFullbar.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATFullbar.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATFullbar.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATFullbar.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATFullbar.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateActive.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateActive.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateActive.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateActive.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateActive.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateInactive.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateInactive.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateInactive.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateInactive.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATMinibar.StateInactive.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATOverflow.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATOverflow.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATOverflow.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATOverflow.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonQATOverflow.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.OverrideFocus.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.OverrideFocus.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.OverrideFocus.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.OverrideFocus.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.OverrideFocus.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.OverrideFocus.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCheckedTracking.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCommon.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCommon.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCommon.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCommon.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCommon.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateCommon.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextCheckedTracking.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateContextTracking.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateNormal.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateNormal.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateNormal.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateNormal.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateNormal.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateNormal.TextColor = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateTracking.BackColor1 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateTracking.BackColor2 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateTracking.BackColor3 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateTracking.BackColor4 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateTracking.BackColor5 = System.Drawing.Color.Empty;
            this.kryptonPalette1.Ribbon.RibbonTab.StateTracking.TextColor = System.Drawing.Color.Empty;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 222);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 20);
            this.label4.TabIndex = 49;
            this.label4.Text = "Product Name:";
            this.label4.Values.ExtraText = "";
            this.label4.Values.Image = null;
            this.label4.Values.Text = "Product Name:";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(13, 250);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(97, 20);
            this.label11.TabIndex = 48;
            this.label11.Text = "Product Edition:";
            this.label11.Values.ExtraText = "";
            this.label11.Values.Image = null;
            this.label11.Values.Text = "Product Edition:";
            // 
            // cbProductEdition
            // 
            this.cbProductEdition.DropDownWidth = 180;
            this.cbProductEdition.FormattingEnabled = false;
            this.cbProductEdition.Items.AddRange(new object[] {
            "<Select>",
            "Lite",
            "Standard",
            "Enterprise"});
            this.cbProductEdition.Location = new System.Drawing.Point(120, 250);
            this.cbProductEdition.Name = "cbProductEdition";
            this.cbProductEdition.Size = new System.Drawing.Size(283, 21);
            this.cbProductEdition.TabIndex = 8;
            // 
            // txtComputer
            // 
            this.txtComputer.Location = new System.Drawing.Point(120, 194);
            this.txtComputer.MaxLength = 50;
            this.txtComputer.Name = "txtComputer";
            this.txtComputer.Palette = this.kryptonPalette1;
            this.txtComputer.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.txtComputer.Size = new System.Drawing.Size(283, 22);
            this.txtComputer.TabIndex = 6;
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(120, 166);
            this.txtPhone.MaxLength = 50;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Palette = this.kryptonPalette1;
            this.txtPhone.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.txtPhone.Size = new System.Drawing.Size(283, 22);
            this.txtPhone.TabIndex = 5;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(120, 139);
            this.txtEmail.MaxLength = 50;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Palette = this.kryptonPalette1;
            this.txtEmail.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.txtEmail.Size = new System.Drawing.Size(283, 22);
            this.txtEmail.TabIndex = 4;
            // 
            // txtContactName
            // 
            this.txtContactName.Location = new System.Drawing.Point(120, 111);
            this.txtContactName.MaxLength = 32;
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Palette = this.kryptonPalette1;
            this.txtContactName.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.txtContactName.Size = new System.Drawing.Size(283, 22);
            this.txtContactName.TabIndex = 3;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(120, 83);
            this.txtPassword.MaxLength = 50;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Palette = this.kryptonPalette1;
            this.txtPassword.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(283, 22);
            this.txtPassword.TabIndex = 2;
            // 
            // txtSupportId
            // 
            this.txtSupportId.Location = new System.Drawing.Point(120, 55);
            this.txtSupportId.MaxLength = 50;
            this.txtSupportId.Name = "txtSupportId";
            this.txtSupportId.Palette = this.kryptonPalette1;
            this.txtSupportId.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.txtSupportId.Size = new System.Drawing.Size(283, 22);
            this.txtSupportId.TabIndex = 1;
            // 
            // txtCustomerName
            // 
            this.txtCustomerName.Location = new System.Drawing.Point(120, 28);
            this.txtCustomerName.MaxLength = 32;
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.Palette = this.kryptonPalette1;
            this.txtCustomerName.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.txtCustomerName.Size = new System.Drawing.Size(283, 22);
            this.txtCustomerName.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(13, 194);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 20);
            this.label8.TabIndex = 39;
            this.label8.Text = "Computer:";
            this.label8.Values.ExtraText = "";
            this.label8.Values.Image = null;
            this.label8.Values.Text = "Computer:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(13, 166);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 20);
            this.label7.TabIndex = 38;
            this.label7.Text = "Contact Phone:";
            this.label7.Values.ExtraText = "";
            this.label7.Values.Image = null;
            this.label7.Values.Text = "Contact Phone:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(13, 139);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 20);
            this.label6.TabIndex = 35;
            this.label6.Text = "Contact Email:";
            this.label6.Values.ExtraText = "";
            this.label6.Values.Image = null;
            this.label6.Values.Text = "Contact Email:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(13, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 20);
            this.label5.TabIndex = 33;
            this.label5.Text = "Contact Name:";
            this.label5.Values.ExtraText = "";
            this.label5.Values.Image = null;
            this.label5.Values.Text = "Contact Name:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 20);
            this.label3.TabIndex = 29;
            this.label3.Text = "Password:";
            this.label3.Values.ExtraText = "";
            this.label3.Values.Image = null;
            this.label3.Values.Text = "Password:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 20);
            this.label2.TabIndex = 28;
            this.label2.Text = "Support ID:";
            this.label2.Values.ExtraText = "";
            this.label2.Values.Image = null;
            this.label2.Values.Text = "Support ID:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 20);
            this.label1.TabIndex = 26;
            this.label1.Text = "Company Name:";
            this.label1.Values.ExtraText = "";
            this.label1.Values.Image = null;
            this.label1.Values.Text = "Company Name:";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.txtInfo);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(7, 298);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(415, 181);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Note";
            // 
            // txtInfo
            // 
            this.txtInfo.BackColor = System.Drawing.Color.LightSteelBlue;
            this.txtInfo.Location = new System.Drawing.Point(7, 15);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Palette = this.kryptonPalette1;
            this.txtInfo.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(396, 160);
            this.txtInfo.TabIndex = 0;
            // 
            // pb
            // 
            this.pb.Location = new System.Drawing.Point(12, 485);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(253, 21);
            this.pb.TabIndex = 53;
            // 
            // cbProductName
            // 
            this.cbProductName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProductName.DropDownWidth = 180;
            this.cbProductName.FormattingEnabled = false;
            this.cbProductName.Items.AddRange(new object[] {
            "<Select>",
            "{0} Administrator (client)",
            "{0} Enterprise Edition",
            "{0} Remote Agent",
            "{0} Web Administrator (client)"});
            this.cbProductName.Location = new System.Drawing.Point(120, 223);
            this.cbProductName.Name = "cbProductName";
            this.cbProductName.Size = new System.Drawing.Size(283, 21);
            this.cbProductName.TabIndex = 7;
            // 
            // FrmGenLicense
            // 
            this.AcceptButton = this.btnRegister;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(429, 515);
            this.Controls.Add(this.pb);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRegister);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmGenLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Register";
            this.Load += new System.EventHandler(this.FrmGenLicense_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{
			// Must run before the form is constructed, because the constructor reads productName.
			if (args.Length > 0)
			{
				productName = args[0];
			}
			
			Application.Run(new FrmGenLicense());
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Loads the file with no XML resolver and reads the first ExpireDate element anywhere in
		/// the document. A missing element returns DateTime.MinValue. Any load or parse error shows
		/// a message and returns a date 31 days in the past, so callers treat it as expired.
		/// </summary>
		public DateTime GetExpireDate(string fileName)
		{
			XmlNode expireNode = null;
			try
			{
				XmlDocument xd = new XmlDocument();
				xd.XmlResolver = null;
				xd.Load(fileName);
				expireNode = xd.SelectSingleNode("descendant::ExpireDate");
                if (expireNode == null)
                    return DateTime.MinValue;
				return Convert.ToDateTime(expireNode.InnerText);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to get expiration date from license file. " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return DateTime.Now.AddDays(-31);
			}
		}

		/// <summary>
		/// The license path is the executable's directory plus license.xml. No file, or an expiry
		/// year of 9999, lets registration proceed. A support ID containing "sbdemo" in any letter
		/// case is refused in both remaining cases: with a future expiry it is refused because
		/// evaluation is still active, otherwise because evaluation has expired. A missing
		/// ExpireDate yields MinValue, which counts as expired.
		/// </summary>
		private bool CheckLicenseFile()
		{
			string file = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
			file = System.IO.Path.Combine(file,"license.xml");
			if (System.IO.File.Exists(file) == false)
			{
				return true;
			}

			DateTime expireDate = GetExpireDate(file);
			if (expireDate.Year == 9999)
				return true;
            if (expireDate.CompareTo(DateTime.Now) > 0 && this.txtSupportId.Text.ToLower().IndexOf("sbdemo") >= 0)
            {
                MessageBox.Show("You do not need to register as the evaluation expiration date is " + expireDate.ToLongDateString() + ".", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (expireDate.CompareTo(DateTime.Now) <= 0 && this.txtSupportId.Text.ToLower().LastIndexOf("sbdemo") >= 0)
            {
                MessageBox.Show(string.Format("The evaluation period has expired as of {0}.  You must contact your software vendor to purchase a license.", expireDate), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
		}

		/// <summary>
		/// Whitespace-only text counts as empty. The box gets focus so the user lands on the
		/// missing field.
		/// </summary>
		private bool MustEnter(ComponentFactory.Krypton.Toolkit.KryptonTextBox tb, string fieldName)
		{
			if (tb.Text.Trim().Length == 0)
			{
				MessageBox.Show(string.Format("You must enter a value for {0}.",fieldName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				tb.Focus();
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Checks run in this order and stop at the first failure, so the user sees one message at
		/// a time. The product check comes before the license-file check. Company name and password
		/// are not required here.
		/// </summary>
		private bool ValidateFields()
		{
			if (cbProductName.Text == "<Select>")
			{
				MessageBox.Show("You must select a product name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				cbProductName.Focus();
				return false;
			}
		

			if (CheckLicenseFile() == false)
			{
				return false;
			}

			if ( MustEnter( txtComputer, "Computer Name" ) == false ) return false;
			if ( MustEnter( txtSupportId, "Support Id" ) == false ) return false;
			if ( MustEnter( txtContactName, "Contact Name" ) == false ) return false;
			if ( MustEnter( txtEmail, "Contact Email" ) == false ) return false;
			// The address must pass EmailAddress.IsValid after MustEnter has confirmed it is
			// non-blank.
			EmailAddress emailAddress = new EmailAddress(txtEmail.Text);
			if (emailAddress.IsValid == false)
			{
				MessageBox.Show("The email address is invalid.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			
			if ( MustEnter( txtPhone, "Contact Phone" ) == false ) return false;
			if ( MustEnter( txtComputer, "Computer" ) == false ) return false;
			
			if (cbProductEdition.Text == "<Select>")
			{
				MessageBox.Show(string.Format("You must enter a value for {0}.", "Product Edition"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				cbProductEdition.Focus();
				return false;
			}
				

			return true;
		}
		
		private void FailedMsg(string msg)
		{
			// Placeholders {0}, {1}, {3}, {4}, {6} and {7} are line breaks, {2} is the caller's
			// detail text, and {5} is the chosen product name.
			MessageBox.Show(string.Format("Registration was not successful.{0}{1}{2}{3}{4}Make sure you have access to the internet from this computer.  Internet access is required to register {5}.  You may want to try your request again or try later.  {6}{7}Contact your software vendor to obtain a license file.", Environment.NewLine, Environment.NewLine, msg, Environment.NewLine, Environment.NewLine, cbProductName.Text, Environment.NewLine, Environment.NewLine), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		private void btnRegister_Click(object sender, System.EventArgs e)
		{

			if (ValidateFields() == false)
			{
				return;
			}

			SmartBatch.SbAdmin.FenvezaLicense l = new SmartBatch.SbAdmin.FenvezaLicense();
			l.Url = "http://licensing.example/license.asmx";
			SmartBatch.SbAdmin.CustomerDataV6 customerData = new SmartBatch.SbAdmin.CustomerDataV6();
			customerData.Computer = txtComputer.Text;
			// Unless the support ID is "sbeval" in any case, the company name box is overwritten
			// with the support ID whenever the lowercased name differs from it. For example, ID
			// "ABC" with name "abc" compares "abc" to "ABC", so the box becomes "ABC".
			if (txtSupportId.Text.ToLower() != "sbeval" )
			{
				if (txtCustomerName.Text.ToLower() != txtSupportId.Text)
				{
					txtCustomerName.Text = txtSupportId.Text;
					customerData.CustomerName = txtCustomerName.Text;
				}
			}
			else
				customerData.CustomerName = txtCustomerName.Text;
			
			customerData.ContactName = this.txtContactName.Text;
			customerData.ContactEmail = this.txtEmail.Text;
			customerData.Phone = this.txtPhone.Text;
			customerData.ProductEdition = cbProductEdition.Text;
			customerData.SupportId = this.txtSupportId.Text;
			customerData.Password = this.txtPassword.Text;
			// ValidateFields has already rejected "<Select>", so a real product entry is selected
			// here.
			customerData.ProductName = cbProductName.SelectedItem.ToString();
            // Whatever the branch above did, CustomerName ends up as the box's current text.
            customerData.CustomerName = txtCustomerName.Text;

			string licenseStr = string.Empty;
			try
			{
				// The buttons stay disabled while Application.DoEvents pumps messages below, so
				// neither handler can run again mid-request.
				btnRegister.Enabled = false;
				btnClose.Enabled = false;
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				bool rc = false;

				// Up to two attempts. On completion, i is set to 2 so the outer loop ends after
				// this pass.
				for (int i = 0; i < 2; i++)
				{
					try
					{
						System.IAsyncResult ar = l.BeginLicenseV6(customerData, licenseStr, null, null);
						
						// The wait handle is polled in 100 ms slices instead of a blocking
						// EndLicenseV6, so the form keeps repainting.
						System.Threading.WaitHandle [] whs = {ar.AsyncWaitHandle };
                        
						// j counts polls. Because the break happens before j++, a completed call
						// leaves j below 360, while a timeout ends with j at 361.
						int j = 0;
						do 
						{
							// The return value is ignored; completion is read from ar.IsCompleted
							// below.
							System.Threading.WaitHandle.WaitAll(whs, 100, true);
							Application.DoEvents();
							// The bar advances 10 per poll and wraps to 0 at 100, giving a looping
							// animation.
							pb.Increment(10);
							if (pb.Value >= 100)
								pb.Value = 0;
							if (ar.IsCompleted)
							{
								pb.Increment(100);
								i = 2;
								break;
							}
						} 
						while (j++ < 360);	//Wait for up to 360 * 100 ms = 36 seconds

						// EndLicenseV6 returns the success flag and puts the license text, or the
						// service's message, into licenseStr.
						if (ar.IsCompleted == true && j < 360)
							rc = l.EndLicenseV6(ar, out licenseStr);
						else
							rc = false;
					}
					catch (Exception ex)
					{
						// An exception on the first attempt is swallowed and the loop retries. On
						// the second attempt it propagates to the outer catch, which reports it
						// through FailedMsg.
						if (i == 1)
							throw ex;
					}
				}
				
				
				if (rc == true)
				{
					string path = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
					path = System.IO.Path.Combine(path,"license.xml");
					// Any existing license.xml is overwritten with the service's text.
					System.IO.StreamWriter sw = new System.IO.StreamWriter( path );
					sw.Write( licenseStr );
					sw.Flush();
					sw.Close();

                    MessageBox.Show("Registered sucessfully.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// On failure, the text the service returned in licenseStr becomes the detail
					// line of the message.
					FailedMsg(licenseStr);
				}
			}
			catch (Exception ex)
			{
				FailedMsg(ex.Message);
				return;
			}
			finally
			{
				// Runs after success, after failure, and after the early return in the catch, so
				// the form is always usable again.
				pb.Increment(0);
				btnRegister.Enabled = true;
				btnClose.Enabled = true;
				Cursor.Current = System.Windows.Forms.Cursors.Default;
				this.txtInfo.SelectionLength = 0;
			}
		}

		private void FrmGenLicense_Load(object sender, System.EventArgs e)
		{
			
		}

	}
}
