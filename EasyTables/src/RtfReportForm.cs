/*
 * Edits RTF templates kept as files in the forms folder and fills them with grid rows. The left
 * list holds template names; picking one loads its file into the rich text box, and the lower list
 * inserts column placeholders at the caret. CmdListClick switches to row mode: the template text
 * is kept in sCurRtf, and every row shown, printed or mailed is built from that copy by replacing
 * each placeholder with the row's cell values. The flags fProgChangeListboxSel and bStart stop
 * selection and font handlers that code itself triggers from loading files, applying fonts or
 * prompting about unsaved edits again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

using EasyTables.Properties;
using FormsAndControls;
using Itenso.Rtf;
using Itenso.Rtf.Converter.Html;
using Itenso.Rtf.Support;

public sealed partial class RtfReportForm : FormStandard
{
	#region class members

	/// <summary>
	/// While true, LstvFormsSelectedIndexChanged and ComboBoxForSelect return at once, so selection
	/// changes made in code neither load a file nor change the selection font.
	/// </summary>
	bool fProgChangeListboxSel = false;
	/// <summary>
	/// BuildRtfFilePath turns this into the full file path; an empty value means no template is
	/// current.
	/// </summary>
	string sCurFileName = string.Empty; // without path
	/// <summary>
	/// The unfilled template, captured when row mode starts; each row fill starts from this copy,
	/// so placeholders are never lost to a previous row's values.
	/// </summary>
	string sCurRtf = string.Empty;
	/// <summary>
	/// Rows are read from here; it is either the main grid or the filtered grid, following the
	/// checkbox.
	/// </summary>
	EasyDataGridView gridTable;
	/// <summary>
	/// Zero-based row shown in row mode; the label displays it plus one.
	/// </summary>
	int nCurFormRow;
	/// <summary>
	/// Set on entering row mode, so closing skips the unsaved-changes prompt while the box holds
	/// filled text rather than the template.
	/// </summary>
	bool bWfForRows = false;
	/// <summary>
	/// Character index where the next printed page starts; reset in BeginPrint and advanced by
	/// PrintPage.
	/// </summary>
	int nCurRtfChar;

	Registry dbFiles = new Registry();
	/// <summary>
	/// While false, CheckChanged returns true at once; it is cleared around calls that would
	/// otherwise prompt again or re-enter CheckChanged through a list selection.
	/// </summary>
	bool bStart = true;

	// Tooltip
	ToolTip tt = new ToolTip();
	#endregion

	public RtfReportForm()
	{	
		InitializeComponent();
		this.Resizable = true;
	}

	#region events

	///<summary> Alignement</summary>
	void Cbxline_CheckedChanged( object sender, EventArgs e )
	{
		// CheckedChanged fires on both check and uncheck, so clicking the same button twice
		// applies its alignment twice.
		if ( sender == bmpLineLeft )
		{
			rtfTextBox.SelectionAlignment = HorizontalAlignment.Left;
		}
		else if ( sender == bmpCenter )
		{
			rtfTextBox.SelectionAlignment = HorizontalAlignment.Center;
		}
		else if ( sender == bmpRight )
		{
			rtfTextBox.SelectionAlignment = HorizontalAlignment.Right;
		}
	}

	/// <summary> Tooltip </summary>
	void SetTooltip()
	{
		// The shared ToolTip is passed by ref, so the helper may set up or replace it before texts
		// are attached.
		FormsAndControls.Controls.SetStandardTooltip( ref tt );
		tt.SetToolTip( cmdNew, ResourceStrings.Get( -121385501 ) );
		tt.SetToolTip( cmdClose, ResourceStrings.Get( -121385830 ) );
		tt.SetToolTip( cmdDelete, ResourceStrings.Get( -121385512 ) );
		tt.SetToolTip( bmpEmail, ResourceStrings.Get( -121385585 ) );
		tt.SetToolTip( cmdList, ResourceStrings.Get( -121386381 ) );
		tt.SetToolTip( bmpNextRow, ResourceStrings.Get( -121386483 ) );
		tt.SetToolTip( bmpPrevRow, ResourceStrings.Get( -121386469 ) );
		tt.SetToolTip( cmdPrint, ResourceStrings.Get( -121386243 ) );
		tt.SetToolTip( cmdPrintAll, ResourceStrings.Get( -121386300 ) );
		tt.SetToolTip( cmdPrintDisplay, ResourceStrings.Get( -121386321 ) );
		tt.SetToolTip( cmdPageSetup, ResourceStrings.Get( -121386310 ) );
		tt.SetToolTip( cmdOk, ResourceStrings.Get( -121386345 ) );
	}

	/// <summary> Fromatting buttons </summary>
	void Cbxrtf_CheckedChanged( object sender, EventArgs e )
	{
		// with try-catch statement, possibly the user can produce an error-message
		try
		{
			// RichTextBox returns a null SelectionFont when the selection mixes fonts; then no
			// style is changed.
			if ( rtfTextBox.SelectionFont != null )
			{
				Font oldFont = rtfTextBox.SelectionFont;
				FontStyle newStyle;

				if ( sender == bmpBold )
				{
					// XOR flips only this style bit and keeps the others, e.g. Bold|Italic ^ Bold
					// gives Italic.
					newStyle = rtfTextBox.SelectionFont.Style ^ FontStyle.Bold;
				}
				else if ( sender == bmpItalic )
				{
					newStyle = rtfTextBox.SelectionFont.Style ^ FontStyle.Italic;
				}
				else
				{
					newStyle = rtfTextBox.SelectionFont.Style ^ FontStyle.Underline;
				}

				// Font objects are immutable, so a new one is built with the same family and size.
				rtfTextBox.SelectionFont = new Font( oldFont.FontFamily, oldFont.Size, newStyle );
			}
		}
		catch ( Exception ex )
		{
			MessageBox.Show( this, ex.Message.ToString(), ResourceStrings.Get( -121386124 ) );
		}
	}

	/// <summary> New or delete </summary>
	void ControlButtonsClick( object sender, EventArgs e )
	{
		if ( sender == cmdNew )
		{

			NewForm();


		}
		else
		{
			// Any sender other than cmdNew is treated as the delete button.
			DeleteForm();
		}
	}

	void DeleteForm()
	{
		if ( lstvForms.Items.Count == 0 )
		{
			return;
		}
		DialogResult result = MessageBox.Show( this, 
		                                      string.Format( ResourceStrings.Get( -121386168 ), sCurFileName ), 
		                                      ResourceStrings.Get( -121386179 ), 
		                                      MessageBoxButtons.YesNo,                                        
		                                      MessageBoxIcon.Question );
		if ( result == DialogResult.No )
		{
			return;
		}

		// The file is deleted before the list entry, so the path still comes from the name being
		// removed.
		string Filepath = GetCurFormTableRtfFileName();
		File.Delete( Filepath );

		// Removing the item changes the selection; the flag keeps the handler from loading a file
		// meanwhile.
		fProgChangeListboxSel = true;
		int nTemp = lstvForms.SelectedIndex;
		if ( nTemp < lstvForms.Items.Count )
		{
			lstvForms.Items.RemoveAt( nTemp );
		}
		fProgChangeListboxSel = false;
		// After removal nTemp points at the item that slid into the gap, or one back if the last
		// item went. Example: three items, delete index 2, Count becomes 2, so nTemp steps to 1;
		// delete index 0 and the former item 1 is selected at 0.
		if ( nTemp == lstvForms.Items.Count )
		{
			nTemp--;
		}
		if ( lstvForms.Items.Count == 0 )
		{

			sCurFileName = string.Empty;
			rtfTextBox.Clear();
		}
		else
		{

			// bStart off keeps CheckChanged from asking about the deleted template's text while
			// the next one is selected and loaded.
			bStart = false;
			LstvFormsSelIndexInner( lstvForms, nTemp );
			bStart = true;
		}
	}

	/// <summary>
	/// Ignores an empty list or an index past the end; setting SelectedIndex raises
	/// SelectedIndexChanged unless the flags stop it.
	/// </summary>
	void LstvFormsSelIndexInner( ListBox lstBox, int nIndex )
	{
		if ( lstBox.Items.Count == 0 )
		{
			return;
		}
		else if ( nIndex >= lstBox.Items.Count )
		{
			return;
		}
		else
		{
			lstBox.SelectedIndex = nIndex;
		}
	}

	void LstvSelectedIndexInner( ComboBox lstBox, int nIndex )
	{
		if ( lstBox.Items.Count == 0 )
		{
			return;
		}
		else if ( nIndex >= lstBox.Items.Count )
		{
			return;
		}
		else
		{
			lstBox.SelectedIndex = nIndex;
		}
	}

	///<summary> Show an inputBox for directory-name.
	/// If all right, it does a normal NewFile </summary>
	void NewForm()
	{		

		// Unsaved edits are resolved first; a cancel there aborts the new template.
		if ( !CheckChanged() )
		{
			return;
		}
		DoNewForm( false );
	}

	/// <summary>
	/// With fNew true (unnamed edited text from CheckChanged) the text is saved under the new name
	/// before the item is selected, so the selection handler loads that saved text back. With fNew
	/// false, selecting the new item loads a missing file, which LoadFormRtfTable creates empty,
	/// and the empty box is then saved under the new name.
	/// </summary>
	void DoNewForm( bool fNew )
	{
		string SNewName;

		// Cancelling the name prompt leaves the list and the current file unchanged.
		if ( !ShowInputBox( out SNewName ) )
		{
			return;
		}

		if ( fNew )
		{
			sCurFileName = SNewName;
			SaveFormRtfTable();
		}
		lstvForms.Items.Add( SNewName ); 
		lstvForms.SetSelected( lstvForms.Items.Count - 1, true );

		if ( !fNew )
		{
			sCurFileName = SNewName;
			SaveFormRtfTable();
		}
	}

	/// <summary>
	/// Returns false with an empty name on Cancel; otherwise the name is taken as typed.
	/// </summary>
	bool ShowInputBox( out string name )
	{
		FormUserInput frmInput = new FormUserInput();

		name = string.Empty;
		frmInput.InputType = FormUserInput.InputTypes.SaveListName;
		if ( frmInput.ShowDialog( 
			this, ResourceStrings.Get( -121386230 ), ResourceStrings.Get( -121386217 ), ResourceStrings.Get( -121386013 ) ) == DialogResult.Cancel )
		{
			return false;
		}
		name = frmInput.UserInput;
		return true;
	}

	/// <summary> Execption of try-catch-statement can be an empty textbox!</summary>
	void ChangeFontAndSize( string sFont, string sSizeText )
	{
		float fSize;
		// A failed parse leaves fSize at 0. Font rejects sizes of 0 or less, so an empty size, or
		// the "0" entry of the size list, ends in the message box below.
		float.TryParse( sSizeText, out fSize );

		try
		{
			if ( rtfTextBox.SelectionFont != null )
			{
				Font oldFont = rtfTextBox.SelectionFont;
				// This Font constructor gives the regular style, so bold, italic and underline on
				// the selection are dropped.
				rtfTextBox.SelectionFont = new Font( sFont, fSize ); // switch
			}
		}
		catch ( Exception err  )
		{
			MessageBox.Show( this, err.Message.ToString(), ResourceStrings.Get( -121386124 ) );
		}
	}

	/// <summary>
	/// Load selected table
	/// </summary>
	void LstvFormsSelectedIndexChanged( object sender, EventArgs e )
	{
		if ( fProgChangeListboxSel )
		{
			return;
		}
		// Unsaved edits are resolved before another file replaces the box contents.
		if ( !CheckChanged() )
		{
			return;
		}
		// A cleared selection gives an empty name and the load is still attempted.
		if ( lstvForms.SelectedItem == null )
		{
			sCurFileName = string.Empty;
		}
		else
		{
			sCurFileName = lstvForms.SelectedItem.ToString();
		}
		LoadFormRtfTable();
	}

	void LoadFormRtfTable()
	{
		string Filepath = GetCurFormTableRtfFileName();
		if ( Filepath == string.Empty )
		{
			return;
		}
		// A missing file is first written from the cleared box, so LoadFile always has a file to
		// read.
		if ( !File.Exists( Filepath ) )
		{
			rtfTextBox.Clear();
			rtfTextBox.SaveFile( Filepath );
		}
		rtfTextBox.LoadFile( Filepath );
		// Text that was just loaded must not count as a user edit.
		rtfTextBox.Modified = false;
	}

	/// <summary> All checked, ok </summary>
	bool CheckChanged()
	{
		// Returns true when the caller may go on and false when the user cancelled.
		if ( !bStart )
		{
			return true;
		}
		if ( rtfTextBox.Modified )
		{
			// Edited text without a name is first named and saved through DoNewForm(true).
			if ( sCurFileName == string.Empty )
			{
				bStart = false;
				DoNewForm( true );
				bStart = true;
			}
			DialogResult dlgResult = MessageBox.Show( this,
			                                         ResourceStrings.Get( -121386065 ),
			                                         ResourceStrings.Get( -121382067 ),
			                                         MessageBoxButtons.YesNoCancel,
			                                         MessageBoxIcon.Question );

			// Cancel stops the caller; No lets the caller go on and discard the edits; Yes saves,
			// and a failed save the user won't ignore also stops the caller.
			if ( dlgResult == DialogResult.Cancel )
			{
				return false;
			}
			// if yes - true/no - false
			if ( dlgResult == DialogResult.Yes && !SaveFormRtfTable() )
			{
				return false;
			}
			// Cleared so the same edits are not asked about twice.
			rtfTextBox.Modified = false;
		}
		return true;
	}

	string GetCurFormTableRtfFileName()
	{
		return BuildRtfFilePath( sCurFileName );
	}

	string BuildRtfFilePath( string sName )
	{
		string sPath;
		string sAppdataPath = global::Container.GetFormsFolder();
		sPath = Path.Combine( sAppdataPath, sName );
		// Any extension in the typed name is replaced, e.g. "Invoice.old" and "Invoice" map to the
		// same file.
		sPath = Path.ChangeExtension( sPath, ResourceStrings.Get( -121386087 ) );
		return sPath;
	}

	bool SaveFormRtfTable()
	{
		string Filepath = GetCurFormTableRtfFileName();
		try
		{
			// Returns true after a successful save. On failure the user chooses: Yes goes on as if
			// saved, No returns false.
			rtfTextBox.SaveFile( Filepath );
		}
		catch ( Exception )
		{
			DialogResult dlgresultMsg = MessageBox.Show( this, 
			                                            ResourceStrings.Get( -121386094 ), 
			                                            ResourceStrings.Get( -121386970 ), 
			                                            MessageBoxButtons.YesNo, 
			                                            MessageBoxIcon.Exclamation );

			if ( dlgresultMsg == DialogResult.No )
			{
				return false;
			}
		}
		return true;
	}

	void BtnOkClick( object sender, EventArgs e )
	{
		// In row mode the box holds filled text, not the template, so the save prompt is skipped.
		if ( !bWfForRows && !CheckChanged() )
		{
			return;
		}
		Close();
	}

	/// <summary> loading linking form for rows</summary>
	void CmdListClick( object sender, EventArgs e )
	{
		if ( !CheckChanged() )
		{
			return;
		}
		// The total passed is RowCount - 1, matching the navigation limits; with RowCount 5, rows
		// 0 to 3 are reachable and shown as 1 to 4.
		LabelShowRow( nCurFormRow, gridTable.RowCount - 1 );
		LstNameButtonsClicked( true );
		// The template must be captured before the box is overwritten with the filled first row.
		sCurRtf = rtfTextBox.Rtf;
		string sRtfStr;
		GetRtfTextForFormTable( nCurFormRow, out sRtfStr );
		rtfTextBox.Rtf = sRtfStr;
		bWfForRows = true;
	}

	/// <summary>
	/// True enters row mode, hiding the editing controls and showing the navigation panel, cmdOk
	/// and the row label; false reverses this and reloads the template from disk, dropping the
	/// filled text.
	/// </summary>
	void LstNameButtonsClicked( bool bShow )
	{
		pnlFormLays.Visible = !bShow;
		pnlRtfButtonField.Visible = !bShow;
		cmdList.Visible = !bShow;
		lstvForms.Visible = !bShow;
		lstvData.Visible = !bShow;
		lblForms.Visible = !bShow;
		lblData.Visible = !bShow;
		cmdOk.Visible = bShow;
		pnlButtons.Visible = bShow;
		lblFormName.Visible = bShow;
		if ( !bShow )
		{
			LoadFormRtfTable();
		}
	}

	void LabelShowRow( int nRow, int nTotalRows )
	{
		// Adds one so the first row is shown as number 1.
		lblFormName.Text = string.Format( ResourceStrings.Get( -121386960 ), nRow + 1, nTotalRows );
	}

	/// <summary>Get and Set the RTF text for each row</summary>
	void GetRtfTextForFormTable( int nRow, out string sRtf )
	{
		sRtf = string.Empty;
		// Always starts from the captured template, so a fill only yields values after
		// CmdListClick has set sCurRtf.
		sRtf = sCurRtf;
		List<string> rfdata;
		gridTable.GetColumnNames( out rfdata );

		// A row past the end returns the unfilled template.
		if ( nRow > ( gridTable.RowCount - 1 ) )
		{
			return;
		}

		string sValue;
		for ( int nCol = 0; nCol < gridTable.ColumnCount; nCol++ )
		{
			sValue = gridTable.GetCellValue( nRow, nCol );
			// Each column name goes through AppState.GetFormField, the same mapping
			// OnClickFormTable uses when inserting placeholders, so inserted fields match here.
			SetRtfForField( AppState.GetFormField( gridTable.GetColumnName( nCol ) ), sValue, ref sRtf );
		}
	}

	void SetRtfForField( string sField, string sValue, ref string sRtf )
	{
		// Replaces every occurrence of the placeholder text with the cell value.
		while ( sRtf.IndexOf( sField ) != -1 )
		{
			sRtf = sRtf.Replace( sField, sValue );
		}
	}

	void CmdLeftClick( object sender, EventArgs e )
	{
		nCurFormRow--;
		// Clamps at the first row.
		if ( nCurFormRow < 0 )
		{
			nCurFormRow = 0;
		}
		string sRtf;
		GetRtfTextForFormTable( nCurFormRow, out sRtf );
		rtfTextBox.Rtf = sRtf;
		LabelShowRow( nCurFormRow, gridTable.RowCount - 1 );
	}

	void CmdRigthClick( object sender, EventArgs e )
	{
		nCurFormRow++;
		// Clamps the last reachable row to RowCount - 2, then floors at 0; with RowCount 5 the
		// maximum is 3, and with RowCount 2 or less it stays 0.
		if ( nCurFormRow >= ( gridTable.RowCount - 1 ) )
		{
			nCurFormRow = gridTable.RowCount - 2;
		}
		if ( nCurFormRow < 0 )
		{
			nCurFormRow = 0;
		}
		if ( nCurFormRow > ( gridTable.RowCount - 1 ) )
		{
			return;
		}

		ShowRtfFormRow( nCurFormRow );
	}

	void ShowRtfFormRow( int nRow )
	{
		string sRtfNew;
		GetRtfTextForFormTable( nRow, out sRtfNew );
		rtfTextBox.Rtf = sRtfNew;
		LabelShowRow( nRow, gridTable.RowCount - 1 );
	}

	///<summary>Formating for the print-dialog</summary>
	void PdocumentBeginPrint( object sender, PrintEventArgs e )
	{
		// Each print job or preview starts at the first character.
		nCurRtfChar = 0;
	}

	void PrintPage( object sender, PrintPageEventArgs e )
	{
		// The returned index becomes the start of the next page; while it is below TextLength
		// another page is requested.
		nCurRtfChar = rtfTextBox.Print( 
			nCurRtfChar, 
			rtfTextBox.TextLength, e );
		if ( nCurRtfChar < rtfTextBox.TextLength )
		{
			e.HasMorePages = true;
		}

		else
		{
			e.HasMorePages = false;
		}
	}

	/// <summary>Show the current row again after printing</summary>
	void EndPrintEvent( object sender, PrintEventArgs e )
	{
		// Also runs after a print-all job, which left all rows in the box, and puts the current
		// row back.
		ShowRtfFormRow( nCurFormRow );
	}

	/// <summary>Print for each row, example: an invoice </summary>
	void PrintMorePagesClick( object sender, EventArgs e )
	{
		if ( dlgPrinterProperties.ShowDialog() != DialogResult.OK )
		{
			return;
		}
		if ( gridTable.RowCount < 1 )
		{
			return;
		}
		string sRtfNew, sRtfTemp;

		int nPos;

		// Builds one document: each filled row has its last '}' cut off, rows are joined with
		// \page, and a single '}' closes it. With RowCount 4, rows 0, 1 and 2 are printed.
		GetRtfTextForFormTable( 0, out sRtfTemp );
		sRtfNew = sRtfTemp;
		nPos = FindPosition( sRtfNew, '}' );
		sRtfNew = sRtfNew.Remove( nPos );

		for ( int i = 1; i < gridTable.RowCount - 1; i++ )
		{
			GetRtfTextForFormTable( i, out sRtfTemp );
			sRtfNew = sRtfNew + @"\page " + sRtfTemp;

			if ( i < gridTable.RowCount - 1 )
			{
				//remove part-rtf - }
				nPos = FindPosition( sRtfNew, '}' );
				sRtfNew = sRtfNew.Remove( nPos );
			}
		}
		sRtfNew = sRtfNew + "}";
		rtfTextBox.Rtf = sRtfNew;
		pdocument.Print();
	}

	/// <summary>
	/// Scans from the end and returns the last index of the character, or -1 if absent.
	/// </summary>
	int FindPosition( string sText, char schar )
	{
		for ( int i = sText.Length - 1; i > -1; i-- )
		{
			if ( sText[i] == schar )
			{
				return i;
			}
		}
		return -1;
	}

	void ProtocollPrintClick( object sender, EventArgs e )
	{
		if ( dlgPrinterProperties.ShowDialog() != DialogResult.OK )
		{
			return;
		}
		// Prints whatever the box currently shows, e.g. the current filled row in row mode.
		pdocument.Print();
	}

	/// <summary>Shows Preview in style of a windows form</summary>
	void CmdPrintDisplayClick( object sender, EventArgs e )
	{
		// The preview shares pdocument, so it runs the same BeginPrint, PrintPage and EndPrint
		// handlers.
		printPreviewDialog.ShowDialog();
	}

	/// <summary>Call the windows dialog-pagesetup</summary>
	void ButtonPageSetupClick( object sender, EventArgs e )
	{
		// Settings made here stay on pdocument and apply to both print buttons and the preview.
		dlgPageSetup.ShowDialog();
	}

	void OnClickFormTable( object sender, EventArgs e )
	{
		String xStr = AppState.GetFormField( lstvData.SelectedItem.ToString() );
		// Replaces the selection, or inserts at the caret, with the placeholder for the chosen
		// column.
		rtfTextBox.SelectedText = xStr;
		rtfTextBox.Focus();
	}

	/// <summary> Send the filled form of each row as html email </summary>
	void BmpEmailClick( object sender, EventArgs e )
	{
		EmailSettingsDialog dlgEmail = new EmailSettingsDialog();
		string sHtml, sRtf, sAddress;
		int nAddressCol;
		EasyDataGridView gridMail;
		IO.Email.EmailSettings emailSettings;
		bool fDone;
		string sErrMsg = null;
		bool fSendFailed = false;
		// The settings dialog is shown again after a missing address column, rejected invalid
		// addresses or a failed send; only Cancel leaves the loop early.
		do
		{
			if ( dlgEmail.ShowDialog() == DialogResult.Cancel )
			{
				return;
			}
			fDone = true;
			emailSettings = new IO.Email.EmailSettings( dlgEmail.GetEmailSettings() );
			// The address column is looked up in the main grid, and that index is used on
			// whichever grid is mailed.
			nAddressCol = AppState.Instance.MainGrid.GetColumnIndex( emailSettings.sEmailAddressTo );
			if ( nAddressCol < 0 )
			{
				MessageBox.Show( this, 
				                ResourceStrings.Get( -121386780 ), 
				                ResourceStrings.Get( -121386644 ), 
				                MessageBoxButtons.OK, 
				                MessageBoxIcon.Hand );
				fDone = false;
			}
			else
			{
				if ( btnUseFilteredTable.Checked )
				{
					gridMail = AppState.Instance.FilterGrid;
				}
				else
				{
					gridMail = AppState.Instance.MainGrid;
				}
				if ( !CheckEmailAddresses( gridMail, nAddressCol ) )
				{
					fDone = false;
				}
				else
				{
					FormWait.ShowWaitForm( ResourceStrings.Get( -121386633 ) );
					for ( int nRow = 0; nRow < gridMail.Rows.Count; nRow++ )
					{
						sAddress = gridMail.GetCellValue( nRow, nAddressCol );
						// Rows with an empty address cell are skipped.
						if ( sAddress != string.Empty )
						{
							// The recipient is overwritten per row, so each message goes only to
							// its own row's address.
							emailSettings.sEmailAddressTo = sAddress;
							GetRtfTextForFormTable( nRow, out sRtf );
							ConvertRtfToHtml( sRtf, out sHtml );
							fSendFailed = !IO.Email.SendHtml( emailSettings, sHtml, ref sErrMsg );
							if ( fSendFailed )
							{
								// The wait form is closed before the error message, so it is not
								// closed again after the loop.
								FormWait.CloseWaitForm();
								MessageBox.Show( this, string.Format( ResourceStrings.Get( -121386657 ), sErrMsg ) );
								fDone = false;
								break;
							}
						}
					}
				}
			}
		} while ( !fDone );
		if ( !fSendFailed )
		{
			FormWait.CloseWaitForm();
		}
	}

	/// <summary> Check the addresses of a column, ask the user about invalid ones </summary>
	bool CheckEmailAddresses( EasyDataGridView grid, int nCol )
	{
		string sValue, sInvalid;
		List<string> lstInvalid = null, lstValid = null;
		List<string> lstAddresses = new List<string>();
		sInvalid = string.Empty;
		// Only non-empty cells are validated, matching the rows that are mailed.
		for ( int nRow = 0; nRow < grid.Rows.Count; nRow++ )
		{
			sValue = grid.GetCellValue( nRow, nCol );
			if ( sValue != string.Empty )
			{
				lstAddresses.Add( sValue );
			}
		}
		if ( !IO.Email.CheckForInvalidEmailAddresses( lstAddresses, ref lstValid, ref lstInvalid ) )
		{
			foreach ( string sItem in lstInvalid )
			{
				// The separator goes only between items, e.g. "p" and "q" become p, separator, q.
				if ( sInvalid != string.Empty )
				{
					sInvalid += ResourceStrings.Get( -121386508 );
				}
				sInvalid += sItem;
			}
			if ( MessageBox.Show( this, 
			                     string.Format( ResourceStrings.Get( -121386545 ), sInvalid ), 
			                     ResourceStrings.Get( -121386607 ), 
			                     MessageBoxButtons.OKCancel, 
			                     MessageBoxIcon.Hand ) == DialogResult.Cancel )
			{
				return false;
			}
			// Even after the user accepts the invalid ones, nothing is sent when no valid address
			// remains.
			if ( lstValid.Count == 0 )
			{
				MessageBox.Show( this, ResourceStrings.Get( -121387393 ) );
				return false;
			}
		}
		return true;
	}

	void ConvertRtfToHtml( string sRtf, out string sHtml )
	{
		sHtml = string.Empty;
		try
		{
			// The Itenso interpreter builds the document with no listeners before it is converted
			// to HTML.
			IRtfDocument rtfDocument = RtfInterpreterTool.BuildDoc( sRtf, new IRtfInterpreterListener[0] );
			RtfHtmlConverter htmlConverter = new RtfHtmlConverter( rtfDocument );
			sHtml = htmlConverter.Convert();
		}
		catch ( Exception ex )
		{
			// On failure sHtml stays empty, and the caller still sends that empty body.
			MessageBox.Show( this, 
			                ResourceStrings.Get( -121387519 ) + ex.Message, 
			                this.Text, 
			                MessageBoxButtons.OK, 
			                MessageBoxIcon.Hand );
		}
	}

	void BmpUseFilteredTableCheckedChanged( object sender, EventArgs e )
	{
		if ( btnUseFilteredTable.Checked )
		{
			gridTable = AppState.Instance.FilterGrid;
		}
		else
		{
			gridTable = AppState.Instance.MainGrid;
		}
		// Switching the grid restarts at row 0 and refills the box from the template.
		nCurFormRow = 0;
		string sRtf;
		GetRtfTextForFormTable( nCurFormRow, out sRtf );
		rtfTextBox.Rtf = sRtf;
		LabelShowRow( nCurFormRow, gridTable.RowCount - 1 );
		// The choice is kept in user settings and restored in EditFormTableLoad.
		Settings.Default.UseFilteredTable = btnUseFilteredTable.Checked;
	}

	/// <summary> Hide the rows-loading buttons</summary>
	void CmdOkClick( object sender, EventArgs e )
	{		
		LstNameButtonsClicked( false );
	}
	#endregion

	#region methods

	void EditFormTableLoad( object sender, EventArgs e )
	{
		// The combo boxes must be filled before SizeToNormalValue looks up the default font and
		// size in them.
		InitFontSizeContent();
		FillListBox();
		ListBoxField();

		// Icon Location = Button-Location
		cmdOk.Location = cmdList.Location;
		// Setting Checked raises BmpUseFilteredTableCheckedChanged only when the value changes;
		// gridTable is set below in either case.
		btnUseFilteredTable.Checked = Settings.Default.UseFilteredTable;
		if ( btnUseFilteredTable.Checked )
		{
			gridTable = AppState.Instance.FilterGrid;
		}
		else
		{
			gridTable = AppState.Instance.MainGrid;
		}
		SizeToNormalValue();

		// The navigation panel takes the place of the forms list, which is hidden in row mode.
		pnlButtons.Location = lstvForms.Location;
		SetTooltip();
	}

	void FillListBox()
	{
		ListBox Listb;
		Listb = lstvForms;
		List<string> Listtabe;
		dbFiles.GetFormNames( out Listtabe );
		foreach ( string sItem in Listtabe )
		{
			Listb.Items.Add( sItem );
		}
	}

	void ListBoxField()
	{
		List<string> sListData;

		// Set ColumnNames
		AppState.Instance.MainGrid.GetColumnNames( out sListData );

		foreach ( string sItem in sListData )
		{
			lstvData.Items.Add( sItem );
		}
	}

	void InitFontSizeContent()
	{
		// font content
		FontFamily[] fonts = FontFamily.Families;

		foreach ( FontFamily enm in fonts )
		{
			cbxFont.Items.Add( enm.Name );
		}
		// font size 
		for ( int i = 0; i < 112; i += 2 )
		{
			cbxSize.Items.Add( i.ToString() );
		}
	}

	void ComboBoxForSelect( object sender, EventArgs e )
	{
		if ( fProgChangeListboxSel )
		{
			return;
		}
		// The current items of both combo boxes are applied together, so changing one re-applies
		// the other.
		ChangeFontAndSize( cbxFont.SelectedItem.ToString(), cbxSize.SelectedItem.ToString() );
	}

	/// <summary>Determine font and size on normal value and set to cbxSize/cbxFont</summary>
	void SizeToNormalValue()
	{
		// The flag keeps the two selections from each applying a half-set font; one explicit call
		// applies both afterwards.
		fProgChangeListboxSel = true;
		int nTemp = cbxFont.Items.IndexOf( ResourceStrings.Get( -121386048 ) );
		if ( nTemp != -1 )
		{
			LstvSelectedIndexInner( cbxFont, nTemp );
		}
		nTemp = cbxSize.Items.IndexOf( ResourceStrings.Get( -121386028 ) );
		if ( nTemp != -1 )
		{
			LstvSelectedIndexInner( cbxSize, nTemp );
		}
		fProgChangeListboxSel = false;

		ChangeFontAndSize( ResourceStrings.Get( -121386048 ), ResourceStrings.Get( -121386028 ) );
		// Selecting the first template loads its file through the selection handler.
		if ( lstvForms.Items.Count > 0 )
		{
			LstvFormsSelIndexInner( lstvForms, 0 );
		}
	}

	#endregion
}
