using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using FormsAndControls;

partial class RtfReportForm
{

	private System.ComponentModel.IContainer components;

	protected override void Dispose( bool disposing )
	{
		if ( disposing && components != null )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources =
			new System.ComponentModel.ComponentResourceManager(typeof(RtfReportForm));
		this.rtfTextBox = new RichTextBoxPrint();
		this.pnlOKCancel = new System.Windows.Forms.Panel();
		this.pnlRtfButtonField = new System.Windows.Forms.Panel();
		this.cbxSize = new System.Windows.Forms.ComboBox();
		this.bmpRight = new System.Windows.Forms.CheckBox();
		this.cbxFont = new System.Windows.Forms.ComboBox();
		this.bmpCenter = new System.Windows.Forms.CheckBox();
		this.bmpBold = new System.Windows.Forms.CheckBox();
		this.bmpLineLeft = new System.Windows.Forms.CheckBox();
		this.bmpItalic = new System.Windows.Forms.CheckBox();
		this.bmpUnderline = new System.Windows.Forms.CheckBox();
		this.lstvForms = new System.Windows.Forms.ListBox();
		this.pnlFormLays = new System.Windows.Forms.Panel();
		this.cmdDelete = new System.Windows.Forms.Button();
		this.cmdNew = new System.Windows.Forms.Button();
		this.pnlDescription = new System.Windows.Forms.Panel();
		this.pnlButtons = new System.Windows.Forms.Panel();
		this.btnUseFilteredTable = new System.Windows.Forms.CheckBox();
		this.cmdPrintDisplay = new System.Windows.Forms.Button();
		this.bmpEmail = new System.Windows.Forms.Button();
		this.cmdPageSetup = new System.Windows.Forms.Button();
		this.cmdPrintAll = new System.Windows.Forms.Button();
		this.cmdPrint = new System.Windows.Forms.Button();
		this.bmpNextRow = new System.Windows.Forms.Button();
		this.bmpPrevRow = new System.Windows.Forms.Button();
		this.lblFormName = new System.Windows.Forms.Label();
		this.lblForms = new System.Windows.Forms.Label();
		this.lblData = new System.Windows.Forms.Label();
		this.lstvData = new System.Windows.Forms.ListBox();
		this.dlgPrinterProperties = new System.Windows.Forms.PrintDialog();
		this.pdocument = new System.Drawing.Printing.PrintDocument();
		this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
		this.dlgPageSetup = new System.Windows.Forms.PageSetupDialog();
		this.cmdOk = new System.Windows.Forms.Button();
		this.cmdClose = new System.Windows.Forms.Button();
		this.cmdList = new System.Windows.Forms.Button();
		this.pnlRtfButtonField.SuspendLayout();
		this.pnlFormLays.SuspendLayout();
		this.pnlDescription.SuspendLayout();
		this.pnlButtons.SuspendLayout();
		this.SuspendLayout();
		// 
		// rtfTextBox
		// 
		this.rtfTextBox.AcceptsTab = true;
		this.rtfTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
		                                                                | System.Windows.Forms.AnchorStyles.Left)
		                                                               | System.Windows.Forms.AnchorStyles.Right)));
		this.rtfTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.rtfTextBox.Location = new System.Drawing.Point(30, 25);
		this.rtfTextBox.Name = "rtfTextBox";
		this.rtfTextBox.Size = new System.Drawing.Size(526, 541);
		this.rtfTextBox.TabIndex = 0;
		this.rtfTextBox.Text = "";
		// 
		// pnlOKCancel
		// 
		this.pnlOKCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
		                                                                  | System.Windows.Forms.AnchorStyles.Left)
		                                                                 | System.Windows.Forms.AnchorStyles.Right)));
		this.pnlOKCancel.BackColor = System.Drawing.Color.DimGray;
		this.pnlOKCancel.Location = new System.Drawing.Point(150, 86);
		this.pnlOKCancel.Name = "pnlOKCancel";
		this.pnlOKCancel.Size = new System.Drawing.Size(583, 589);
		this.pnlOKCancel.TabIndex = 1;
		// 
		// pnlRtfButtonField
		// 
		this.pnlRtfButtonField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
		                                                                      | System.Windows.Forms.AnchorStyles.Right)));
		this.pnlRtfButtonField.Controls.Add(this.cbxSize);
		this.pnlRtfButtonField.Controls.Add(this.bmpRight);
		this.pnlRtfButtonField.Controls.Add(this.cbxFont);
		this.pnlRtfButtonField.Controls.Add(this.bmpCenter);
		this.pnlRtfButtonField.Controls.Add(this.bmpBold);
		this.pnlRtfButtonField.Controls.Add(this.bmpLineLeft);
		this.pnlRtfButtonField.Controls.Add(this.bmpItalic);
		this.pnlRtfButtonField.Controls.Add(this.bmpUnderline);
		this.pnlRtfButtonField.Location = new System.Drawing.Point(142, 12);
		this.pnlRtfButtonField.Name = "pnlRtfButtonField";
		this.pnlRtfButtonField.Size = new System.Drawing.Size(589, 45);
		this.pnlRtfButtonField.TabIndex = 2;
		// 
		// cbxSize
		// 
		this.cbxSize.FormattingEnabled = true;
		this.cbxSize.Location = new System.Drawing.Point(446, 12);
		this.cbxSize.Name = "cbxSize";
		this.cbxSize.Size = new System.Drawing.Size(59, 24);
		this.cbxSize.TabIndex = 19;
		this.cbxSize.SelectedIndexChanged += new System.EventHandler(this.ComboBoxForSelect);
		// 
		// bmpRight
		// 
		this.bmpRight.Appearance = System.Windows.Forms.Appearance.Button;
		this.bmpRight.AutoSize = true;
		this.bmpRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bmpRight.Image = Resources.GetAlignRight();
		this.bmpRight.Location = new System.Drawing.Point(251, 4);
		this.bmpRight.Name = "bmpRight";
		this.bmpRight.Size = new System.Drawing.Size(38, 38);
		this.bmpRight.TabIndex = 5;
		this.bmpRight.UseVisualStyleBackColor = true;
		this.bmpRight.CheckedChanged += new System.EventHandler(this.Cbxline_CheckedChanged);
		// 
		// cbxFont
		// 
		this.cbxFont.FormattingEnabled = true;
		this.cbxFont.Location = new System.Drawing.Point(313, 12);
		this.cbxFont.Name = "cbxFont";
		this.cbxFont.Size = new System.Drawing.Size(127, 24);
		this.cbxFont.TabIndex = 18;
		this.cbxFont.SelectedIndexChanged += new System.EventHandler(this.ComboBoxForSelect);
		// 
		// bmpCenter
		// 
		this.bmpCenter.Appearance = System.Windows.Forms.Appearance.Button;
		this.bmpCenter.AutoSize = true;
		this.bmpCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bmpCenter.Image = Resources.GetCenter();
		this.bmpCenter.Location = new System.Drawing.Point(207, 4);
		this.bmpCenter.Name = "bmpCenter";
		this.bmpCenter.Size = new System.Drawing.Size(38, 38);
		this.bmpCenter.TabIndex = 4;
		this.bmpCenter.UseVisualStyleBackColor = true;
		this.bmpCenter.CheckedChanged += new System.EventHandler(this.Cbxline_CheckedChanged);
		// 
		// bmpBold
		// 
		this.bmpBold.Appearance = System.Windows.Forms.Appearance.Button;
		this.bmpBold.AutoSize = true;
		this.bmpBold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bmpBold.Image = Resources.GetBold();
		this.bmpBold.Location = new System.Drawing.Point(8, 4);
		this.bmpBold.Name = "bmpBold";
		this.bmpBold.Size = new System.Drawing.Size(38, 38);
		this.bmpBold.TabIndex = 0;
		this.bmpBold.UseVisualStyleBackColor = true;
		this.bmpBold.CheckedChanged += new System.EventHandler(this.Cbxrtf_CheckedChanged);
		// 
		// bmpLineLeft
		// 
		this.bmpLineLeft.Appearance = System.Windows.Forms.Appearance.Button;
		this.bmpLineLeft.AutoSize = true;
		this.bmpLineLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bmpLineLeft.Image = Resources.GetAlignLeft();
		this.bmpLineLeft.Location = new System.Drawing.Point(160, 4);
		this.bmpLineLeft.Name = "bmpLineLeft";
		this.bmpLineLeft.Size = new System.Drawing.Size(38, 38);
		this.bmpLineLeft.TabIndex = 3;
		this.bmpLineLeft.UseVisualStyleBackColor = true;
		this.bmpLineLeft.CheckedChanged += new System.EventHandler(this.Cbxline_CheckedChanged);
		// 
		// bmpItalic
		// 
		this.bmpItalic.Appearance = System.Windows.Forms.Appearance.Button;
		this.bmpItalic.AutoSize = true;
		this.bmpItalic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bmpItalic.Image = Resources.GetItalic();
		this.bmpItalic.Location = new System.Drawing.Point(52, 4);
		this.bmpItalic.Name = "bmpItalic";
		this.bmpItalic.Size = new System.Drawing.Size(38, 38);
		this.bmpItalic.TabIndex = 1;
		this.bmpItalic.UseVisualStyleBackColor = true;
		this.bmpItalic.CheckedChanged += new System.EventHandler(this.Cbxrtf_CheckedChanged);
		// 
		// bmpUnderline
		// 
		this.bmpUnderline.Appearance = System.Windows.Forms.Appearance.Button;
		this.bmpUnderline.AutoSize = true;
		this.bmpUnderline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bmpUnderline.Image = Resources.GetUnderline();
		this.bmpUnderline.Location = new System.Drawing.Point(96, 4);
		this.bmpUnderline.Name = "bmpUnderline";
		this.bmpUnderline.Size = new System.Drawing.Size(38, 38);
		this.bmpUnderline.TabIndex = 2;
		this.bmpUnderline.UseVisualStyleBackColor = true;
		this.bmpUnderline.CheckedChanged += new System.EventHandler(this.Cbxrtf_CheckedChanged);
		// 
		// lstvForms
		// 
		this.lstvForms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
		                                                               | System.Windows.Forms.AnchorStyles.Left)));
		this.lstvForms.FormattingEnabled = true;
		this.lstvForms.ItemHeight = 16;
		this.lstvForms.Location = new System.Drawing.Point(12, 79);
		this.lstvForms.Name = "lstvForms";
		this.lstvForms.Size = new System.Drawing.Size(120, 388);
		this.lstvForms.TabIndex = 3;
		this.lstvForms.SelectedIndexChanged += new System.EventHandler(this.LstvFormsSelectedIndexChanged);
		// 
		// pnlFormLays
		// 
		this.pnlFormLays.Controls.Add(this.cmdDelete);
		this.pnlFormLays.Controls.Add(this.cmdNew);
		this.pnlFormLays.Location = new System.Drawing.Point(12, 12);
		this.pnlFormLays.Name = "pnlFormLays";
		this.pnlFormLays.Size = new System.Drawing.Size(120, 45);
		this.pnlFormLays.TabIndex = 4;
		// 
		// cmdDelete
		// 
		this.cmdDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.cmdDelete.Cursor = System.Windows.Forms.Cursors.Hand;
		this.cmdDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cmdDelete.Image = Resources.GetDelete();
		this.cmdDelete.Location = new System.Drawing.Point(49, 3);
		this.cmdDelete.Name = "cmdDelete";
		this.cmdDelete.Size = new System.Drawing.Size(38, 38);
		this.cmdDelete.TabIndex = 14;
		this.cmdDelete.UseVisualStyleBackColor = true;
		this.cmdDelete.Click += new System.EventHandler(this.ControlButtonsClick);
		// 
		// cmdNew
		// 
		this.cmdNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.cmdNew.Cursor = System.Windows.Forms.Cursors.Hand;
		this.cmdNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cmdNew.Image = Resources.GetNew();
		this.cmdNew.Location = new System.Drawing.Point(3, 3);
		this.cmdNew.Name = "cmdNew";
		this.cmdNew.Size = new System.Drawing.Size(38, 38);
		this.cmdNew.TabIndex = 13;
		this.cmdNew.UseVisualStyleBackColor = true;
		this.cmdNew.Click += new System.EventHandler(this.ControlButtonsClick);
		// 
		// pnlDescription
		// 
		this.pnlDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
		                                                                     | System.Windows.Forms.AnchorStyles.Left)
		                                                                    | System.Windows.Forms.AnchorStyles.Right)));
		this.pnlDescription.BackColor = System.Drawing.Color.White;
		this.pnlDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pnlDescription.Controls.Add(this.rtfTextBox);
		this.pnlDescription.Location = new System.Drawing.Point(145, 79);
		this.pnlDescription.Name = "pnlDescription";
		this.pnlDescription.Size = new System.Drawing.Size(583, 590);
		this.pnlDescription.TabIndex = 6;
		// 
		// pnlButtons
		// 
		this.pnlButtons.Controls.Add(this.btnUseFilteredTable);
		this.pnlButtons.Controls.Add(this.cmdPrintDisplay);
		this.pnlButtons.Controls.Add(this.bmpEmail);
		this.pnlButtons.Controls.Add(this.cmdPageSetup);
		this.pnlButtons.Controls.Add(this.cmdPrintAll);
		this.pnlButtons.Controls.Add(this.cmdPrint);
		this.pnlButtons.Controls.Add(this.bmpNextRow);
		this.pnlButtons.Controls.Add(this.bmpPrevRow);
		this.pnlButtons.Location = new System.Drawing.Point(1, 105);
		this.pnlButtons.Name = "pnlButtons";
		this.pnlButtons.Size = new System.Drawing.Size(117, 234);
		this.pnlButtons.TabIndex = 16;
		this.pnlButtons.Visible = false;
		// 
		// btnUseFilteredTable
		// 
		this.btnUseFilteredTable.Location = new System.Drawing.Point(3, 178);
		this.btnUseFilteredTable.Name = "btnUseFilteredTable";
		this.btnUseFilteredTable.Size = new System.Drawing.Size(95, 53);
		this.btnUseFilteredTable.TabIndex = 23;
		this.btnUseFilteredTable.Text = "filtered data only";
		this.btnUseFilteredTable.UseVisualStyleBackColor = true;
		this.btnUseFilteredTable.CheckedChanged += new System.EventHandler(this.BmpUseFilteredTableCheckedChanged);
		// 
		// cmdPrintDisplay
		// 
		this.cmdPrintDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.cmdPrintDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
		this.cmdPrintDisplay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cmdPrintDisplay.Image = Resources.GetPrintPreview();
		this.cmdPrintDisplay.Location = new System.Drawing.Point(3, 90);
		this.cmdPrintDisplay.Name = "cmdPrintDisplay";
		this.cmdPrintDisplay.Size = new System.Drawing.Size(38, 38);
		this.cmdPrintDisplay.TabIndex = 22;
		this.cmdPrintDisplay.UseVisualStyleBackColor = true;
		this.cmdPrintDisplay.Click += new System.EventHandler(this.CmdPrintDisplayClick);
		// 
		// bmpEmail
		// 
		this.bmpEmail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.bmpEmail.Cursor = System.Windows.Forms.Cursors.Hand;
		this.bmpEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bmpEmail.Image = Resources.GetEmail();
		this.bmpEmail.Location = new System.Drawing.Point(3, 134);
		this.bmpEmail.Name = "bmpEmail";
		this.bmpEmail.Size = new System.Drawing.Size(38, 38);
		this.bmpEmail.TabIndex = 13;
		this.bmpEmail.UseVisualStyleBackColor = true;
		this.bmpEmail.Click += new System.EventHandler(this.BmpEmailClick);
		// 
		// cmdPageSetup
		// 
		this.cmdPageSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.cmdPageSetup.Cursor = System.Windows.Forms.Cursors.Hand;
		this.cmdPageSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cmdPageSetup.Image = Resources.GetPageSetup();
		this.cmdPageSetup.Location = new System.Drawing.Point(47, 90);
		this.cmdPageSetup.Name = "cmdPageSetup";
		this.cmdPageSetup.Size = new System.Drawing.Size(38, 38);
		this.cmdPageSetup.TabIndex = 21;
		this.cmdPageSetup.UseVisualStyleBackColor = true;
		this.cmdPageSetup.Click += new System.EventHandler(this.ButtonPageSetupClick);
		// 
		// cmdPrintAll
		// 
		this.cmdPrintAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.cmdPrintAll.Cursor = System.Windows.Forms.Cursors.Hand;
		this.cmdPrintAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cmdPrintAll.Image = Resources.GetPrintAll();
		this.cmdPrintAll.Location = new System.Drawing.Point(46, 46);
		this.cmdPrintAll.Name = "cmdPrintAll";
		this.cmdPrintAll.Size = new System.Drawing.Size(38, 38);
		this.cmdPrintAll.TabIndex = 18;
		this.cmdPrintAll.UseVisualStyleBackColor = true;
		this.cmdPrintAll.Click += new System.EventHandler(this.PrintMorePagesClick);
		// 
		// cmdPrint
		// 
		this.cmdPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.cmdPrint.Cursor = System.Windows.Forms.Cursors.Hand;
		this.cmdPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cmdPrint.Image = Resources.GetPrint();
		this.cmdPrint.Location = new System.Drawing.Point(3, 46);
		this.cmdPrint.Name = "cmdPrint";
		this.cmdPrint.Size = new System.Drawing.Size(38, 38);
		this.cmdPrint.TabIndex = 17;
		this.cmdPrint.UseVisualStyleBackColor = true;
		this.cmdPrint.Click += new System.EventHandler(this.ProtocollPrintClick);
		// 
		// bmpNextRow
		// 
		this.bmpNextRow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.bmpNextRow.Cursor = System.Windows.Forms.Cursors.Hand;
		this.bmpNextRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bmpNextRow.Image = Resources.GetNext();
		this.bmpNextRow.Location = new System.Drawing.Point(46, 3);
		this.bmpNextRow.Name = "bmpNextRow";
		this.bmpNextRow.Size = new System.Drawing.Size(38, 38);
		this.bmpNextRow.TabIndex = 16;
		this.bmpNextRow.UseVisualStyleBackColor = true;
		this.bmpNextRow.Click += new System.EventHandler(this.CmdRigthClick);
		// 
		// bmpPrevRow
		// 
		this.bmpPrevRow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.bmpPrevRow.Cursor = System.Windows.Forms.Cursors.Hand;
		this.bmpPrevRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bmpPrevRow.Image = Resources.GetPrevious();
		this.bmpPrevRow.Location = new System.Drawing.Point(3, 3);
		this.bmpPrevRow.Name = "bmpPrevRow";
		this.bmpPrevRow.Size = new System.Drawing.Size(38, 38);
		this.bmpPrevRow.TabIndex = 15;
		this.bmpPrevRow.UseVisualStyleBackColor = true;
		this.bmpPrevRow.Click += new System.EventHandler(this.CmdLeftClick);
		// 
		// lblFormName
		// 
		this.lblFormName.AutoSize = true;
		this.lblFormName.Location = new System.Drawing.Point(143, 60);
		this.lblFormName.Name = "lblFormName";
		this.lblFormName.Size = new System.Drawing.Size(89, 16);
		this.lblFormName.TabIndex = 17;
		this.lblFormName.Text = "Form-Name";
		this.lblFormName.Visible = false;
		// 
		// lblForms
		// 
		this.lblForms.AutoSize = true;
		this.lblForms.Location = new System.Drawing.Point(9, 60);
		this.lblForms.Name = "lblForms";
		this.lblForms.Size = new System.Drawing.Size(76, 16);
		this.lblForms.TabIndex = 18;
		this.lblForms.Text = "Form-Lays";
		// 
		// lblData
		// 
		this.lblData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.lblData.AutoSize = true;
		this.lblData.Location = new System.Drawing.Point(9, 490);
		this.lblData.Name = "lblData";
		this.lblData.Size = new System.Drawing.Size(135, 16);
		this.lblData.TabIndex = 20;
		this.lblData.Text = "Variable (Data-Field)";
		// 
		// lstvData
		// 
		this.lstvData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.lstvData.FormattingEnabled = true;
		this.lstvData.ItemHeight = 16;
		this.lstvData.Location = new System.Drawing.Point(12, 509);
		this.lstvData.Name = "lstvData";
		this.lstvData.Size = new System.Drawing.Size(120, 164);
		this.lstvData.TabIndex = 19;
		this.lstvData.SelectedIndexChanged += new System.EventHandler(this.OnClickFormTable);
		// 
		// dlgPrinterProperties
		// 
		this.dlgPrinterProperties.Document = this.pdocument;
		// 
		// pdocument
		// 
		this.pdocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintPage);
		this.pdocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.EndPrintEvent);
		this.pdocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.PdocumentBeginPrint);
		// 
		// printPreviewDialog
		// 
		this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
		this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
		this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
		this.printPreviewDialog.Document = this.pdocument;
		this.printPreviewDialog.Enabled = true;
		this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
		this.printPreviewDialog.Name = "printPreviewDialog";
		this.printPreviewDialog.Visible = false;
		// 
		// dlgPageSetup
		// 
		this.dlgPageSetup.Document = this.pdocument;
		// 
		// cmdOk
		// 
		this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cmdOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.cmdOk.Cursor = System.Windows.Forms.Cursors.Hand;
		this.cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cmdOk.Image = Resources.GetOk();
		this.cmdOk.Location = new System.Drawing.Point(605, 687);
		this.cmdOk.Name = "cmdOk";
		this.cmdOk.Size = new System.Drawing.Size(38, 38);
		this.cmdOk.TabIndex = 21;
		this.cmdOk.UseVisualStyleBackColor = true;
		this.cmdOk.Visible = false;
		this.cmdOk.Click += new System.EventHandler(this.CmdOkClick);
		// 
		// cmdClose
		// 
		this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cmdClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
		this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cmdClose.Image = Resources.GetClose();
		this.cmdClose.Location = new System.Drawing.Point(693, 687);
		this.cmdClose.Name = "cmdClose";
		this.cmdClose.Size = new System.Drawing.Size(38, 38);
		this.cmdClose.TabIndex = 15;
		this.cmdClose.UseVisualStyleBackColor = true;
		this.cmdClose.Click += new System.EventHandler(this.BtnOkClick);
		// 
		// cmdList
		// 
		this.cmdList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.cmdList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.cmdList.Cursor = System.Windows.Forms.Cursors.Hand;
		this.cmdList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cmdList.Image = Resources.GetList();
		this.cmdList.Location = new System.Drawing.Point(649, 687);
		this.cmdList.Name = "cmdList";
		this.cmdList.Size = new System.Drawing.Size(38, 38);
		this.cmdList.TabIndex = 14;
		this.cmdList.UseVisualStyleBackColor = true;
		this.cmdList.Click += new System.EventHandler(this.CmdListClick);
		// 
		// RtfReportForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(743, 733);
		this.Controls.Add(this.cmdList);
		this.Controls.Add(this.cmdOk);
		this.Controls.Add(this.lstvData);
		this.Controls.Add(this.lblForms);
		this.Controls.Add(this.lblData);
		this.Controls.Add(this.lblFormName);
		this.Controls.Add(this.pnlButtons);
		this.Controls.Add(this.cmdClose);
		this.Controls.Add(this.pnlDescription);
		this.Controls.Add(this.pnlFormLays);
		this.Controls.Add(this.lstvForms);
		this.Controls.Add(this.pnlRtfButtonField);
		this.Controls.Add(this.pnlOKCancel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.KeyPreview = false;
		this.Name = "RtfReportForm";
		this.Text = "Forms";
		this.Load += new System.EventHandler(this.EditFormTableLoad);
		this.pnlRtfButtonField.ResumeLayout(false);
		this.pnlRtfButtonField.PerformLayout();
		this.pnlFormLays.ResumeLayout(false);
		this.pnlDescription.ResumeLayout(false);
		this.pnlButtons.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	CheckBox bmpItalic;

	CheckBox bmpLineLeft;

	CheckBox bmpCenter;

	CheckBox bmpRight;

	CheckBox bmpBold;

	ComboBox cbxSize;

	CheckBox bmpUnderline;

	ComboBox cbxFont;
	Label lblData;
	RichTextBoxPrint rtfTextBox;
	Panel pnlOKCancel;
	Panel pnlRtfButtonField;
	ListBox lstvForms;
	Panel pnlFormLays;

	Button bmpNextRow;

	Button bmpPrevRow;
	Panel pnlDescription;
	Panel pnlButtons;
	Button cmdList;
	Button cmdPrint;
	Button cmdPrintAll;
	Label lblFormName;
	Label lblForms;
	ListBox lstvData;
	PrintDialog dlgPrinterProperties;
	PrintDocument pdocument;
	PrintPreviewDialog printPreviewDialog;
	Button bmpEmail;
	PageSetupDialog dlgPageSetup;
	Button cmdPageSetup;
	Button cmdNew;
	Button cmdPrintDisplay;
	Button cmdOk;
	Button cmdClose;
	Button cmdDelete;
	CheckBox btnUseFilteredTable;
}
