/*
 * Builds a fixed-size dialog asking the user to finish signing in through the browser, with a help
 * link and a cancel button. The constructor must call InitializeComponent first, because the later
 * steps all touch the created controls. It then widens the message table to the client width, sets
 * fonts and wrap widths, and wires events. The help line is laid out only after its final fonts
 * are set. Cancelling signals the caller's token source and closes the dialog. The help link opens
 * a fixed URL and reports any failure in a message box.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.Application
{
	/// <summary>
	/// Provides a strictly modal dialog to prevent progress of the app until a user completes/cancels
	/// a PKCE login call to VALNEVIK Account Right Live.
	/// </summary>
	internal class SsoLoginProgressDialog : Form
	{
		private const string TitleText = "You're not signed in yet";
		private const string InstructionText = "Complete the sign-in steps in your browser.";
		private const string RedirectText = "Then click 'Open' on the browser to launch AccountRight.";
		private const string FindOutMorePrefixText = "Need help? Read this ";
		private const string FindOutMoreLinkText = "support article";
		private const string FindOutMoreText = "Need help? Read this support article";
		private const string CancelButtonText = "Cancel Login";
		private const string FindOutMoreUrl = "https://support.example/get-started/open-a-company-file?productview=Browser";

		/// <summary>
		/// The token source is supplied by the caller; this class only calls Cancel on it and never
		/// disposes it. If it is null, clicking Cancel simply closes the dialog.
		/// </summary>
		private readonly System.Threading.CancellationTokenSource _cancellationTokenSource;

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel _messageTable;
		private Label _headerLabel;
		private Label _instructionLabel;
		private Label _redirectLabel;
		private Panel _findOutMoreLine;
		private Label _findOutMorePrefix;
		private LinkLabel _findOutMoreLink;
		private Button _cancelButton;

		public SsoLoginProgressDialog(System.Threading.CancellationTokenSource cancellationTokenSource)
		{
			_cancellationTokenSource = cancellationTokenSource;
			InitializeComponent();
			// The table is set to the client width (605) before ApplyFonts reads the padding to
			// compute the wrap width.
			_messageTable.Width = ClientSize.Width;
			ApplyFonts();
			WireEvents();
		}

		private void ApplyFonts()
		{
			// Only the family of the system message-box font is reused; the point sizes are fixed
			// here.
			var faceName = SystemFonts.MessageBoxFont.FontFamily.Name;
			_headerLabel.Font = new Font(faceName, 13.200001f, FontStyle.Bold);
			_headerLabel.UseCompatibleTextRendering = false;
			_instructionLabel.Font = new Font(faceName, 10.8f, FontStyle.Regular);
			_instructionLabel.UseCompatibleTextRendering = false;
			_redirectLabel.Font = new Font(faceName, 10.8f, FontStyle.Regular);
			_redirectLabel.UseCompatibleTextRendering = false;
			_findOutMorePrefix.Font = new Font(faceName, 10.8f, FontStyle.Regular);
			_findOutMorePrefix.UseCompatibleTextRendering = false;
			_findOutMoreLink.Font = new Font(faceName, 10.8f, FontStyle.Regular);
			_findOutMoreLink.UseCompatibleTextRendering = false;
			var linkColor = Color.FromArgb(0, 102, 204);
			_findOutMoreLink.LinkColor = linkColor;
			_findOutMoreLink.ActiveLinkColor = Color.FromArgb(0, 70, 160);
			_findOutMoreLink.VisitedLinkColor = Color.FromArgb(128, 0, 128);
			_findOutMoreLink.DisabledLinkColor = SystemColors.GrayText;
			_findOutMoreLink.ForeColor = linkColor;
			_cancelButton.Font = new Font(faceName, 10.8f, FontStyle.Regular);

			// With a 605 px client width and 24 px of left and right padding, the content width is
			// 605 - 48 = 557. A MaximumSize height of 0 leaves the height unbounded, so long
			// labels wrap at 557 px and grow downward.
			var contentWidth = ClientSize.Width - _messageTable.Padding.Horizontal;
			_instructionLabel.MaximumSize = new Size(contentWidth, 0);
			_redirectLabel.MaximumSize = new Size(contentWidth, 0);

			LayoutFindOutMoreHelpLine();
		}

		/// <summary>
		/// The prefix is measured with the same no-padding single-line flags used for drawing, and
		/// the link is placed at that width minus 4, clamped at 0. Both controls are centred
		/// vertically in the taller height. For example, with a 150 px prefix 18 px tall and a link
		/// 20 px tall, the link gets Left 146 and Top 0, and the prefix gets Top 1.
		/// </summary>
		private void LayoutFindOutMoreHelpLine()
		{
			var prefixWidth = TextRenderer.MeasureText(
					FindOutMorePrefixText,
					_findOutMorePrefix.Font,
					Size.Empty,
					TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding)
				.Width;

			_findOutMorePrefix.Location = new Point(0, 0);
			_findOutMorePrefix.AutoSize = true;
			_findOutMoreLink.AutoSize = true;
			// Nudge the link closer to its prefix; Label padding otherwise adds extra horizontal gap.
			_findOutMoreLink.Left = Math.Max(0, prefixWidth - 4);

			var lineHeight = Math.Max(_findOutMorePrefix.Height, _findOutMoreLink.Height);
			_findOutMorePrefix.Top = (lineHeight - _findOutMorePrefix.Height) / 2;
			_findOutMoreLink.Top = (lineHeight - _findOutMoreLink.Height) / 2;
			_findOutMoreLine.Height = lineHeight;
			// The panel ends exactly at the link's right edge, so it is only as wide as the text.
			_findOutMoreLine.Width = _findOutMoreLink.Right;
		}

		private void WireEvents()
		{
			_cancelButton.Click += (s, e) =>
			{
				_cancellationTokenSource?.Cancel();
				Close();
			};
			_findOutMoreLink.LinkClicked += (s, e) =>
			{
				try
				{
					// Opening a URL this way depends on the shell handing it to the default
					// browser. A Win32Exception is reported as a browser-settings problem, and any
					// other exception is shown with its message.
					Process.Start(FindOutMoreUrl);
				}
				catch (System.ComponentModel.Win32Exception)
				{
					MessageBox.Show("Unable to open the link. Please check your default browser settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (Exception ex)
				{
					MessageBox.Show("An unexpected error occurred while trying to open the link:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			};
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The table has one full-width column and four auto-sized rows: header, instruction,
		/// redirect and help line. The cancel button is anchored bottom-right. Because ControlBox
		/// is false, the title bar offers no close button.
		/// </summary>
		private void InitializeComponent()
		{
			this._messageTable = new TableLayoutPanel();
			this._headerLabel = new Label();
			this._instructionLabel = new Label();
			this._redirectLabel = new Label();
			this._findOutMoreLine = new Panel();
			this._findOutMorePrefix = new Label();
			this._findOutMoreLink = new LinkLabel();
			this._cancelButton = new Button();
			this._messageTable.SuspendLayout();
			this._findOutMoreLine.SuspendLayout();
			this.SuspendLayout();
			// 
			// _messageTable
			// 
			this._messageTable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this._messageTable.AutoSize = true;
			this._messageTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this._messageTable.ColumnCount = 1;
			this._messageTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this._messageTable.Controls.Add(this._headerLabel, 0, 0);
			this._messageTable.Controls.Add(this._instructionLabel, 0, 1);
			this._messageTable.Controls.Add(this._redirectLabel, 0, 2);
			this._messageTable.Location = new Point(0, 0);
			this._messageTable.Margin = new Padding(0);
			this._messageTable.Name = "_messageTable";
			this._messageTable.Padding = new Padding(24, 24, 24, 0);
			this._messageTable.RowCount = 4;
			this._messageTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this._messageTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this._messageTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this._messageTable.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this._messageTable.Size = new Size(605, 100);
			this._messageTable.TabIndex = 0;
			// 
			// _headerLabel
			// 
			this._headerLabel.AutoSize = true;
			this._headerLabel.Margin = new Padding(0, 0, 0, 10);
			this._headerLabel.Name = "_headerLabel";
			this._headerLabel.Text = TitleText;
			// 
			// _instructionLabel
			// 
			this._instructionLabel.AutoSize = true;
			this._instructionLabel.Margin = new Padding(0, 0, 0, 12);
			this._instructionLabel.Name = "_instructionLabel";
			this._instructionLabel.Text = InstructionText;
			// 
			// _redirectLabel
			// 
			this._redirectLabel.AutoSize = true;
			this._redirectLabel.Margin = new Padding(0, 0, 0, 12);
			this._redirectLabel.Name = "_redirectLabel";
			this._redirectLabel.Text = RedirectText;
			// 
			// _findOutMorePrefix
			// 
			this._findOutMorePrefix.AutoSize = true;
			this._findOutMorePrefix.Margin = new Padding(0);
			this._findOutMorePrefix.Name = "_findOutMorePrefix";
			this._findOutMorePrefix.Padding = new Padding(0);
			this._findOutMorePrefix.Text = FindOutMorePrefixText;
			// 
			// _findOutMoreLink
			// 
			this._findOutMoreLink.AutoSize = true;
			this._findOutMoreLink.LinkBehavior = LinkBehavior.AlwaysUnderline;
			this._findOutMoreLink.Margin = new Padding(0);
			this._findOutMoreLink.Name = "_findOutMoreLink";
			this._findOutMoreLink.Padding = new Padding(0);
			this._findOutMoreLink.TabStop = true;
			this._findOutMoreLink.Text = FindOutMoreLinkText;
			// 
			// _findOutMoreLine
			// 
			this._findOutMoreLine.Anchor = AnchorStyles.Left;
			this._findOutMoreLine.AutoSize = false;
			this._findOutMoreLine.Margin = new Padding(0);
			this._findOutMoreLine.Name = "_findOutMoreLine";
			this._findOutMoreLine.Padding = new Padding(0);
			this._findOutMoreLine.Size = new Size(560, 28);
			this._findOutMoreLine.TabIndex = 0;
			this._findOutMoreLine.Controls.Add(this._findOutMorePrefix);
			this._findOutMoreLine.Controls.Add(this._findOutMoreLink);
			this._messageTable.Controls.Add(this._findOutMoreLine, 0, 3);
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._cancelButton.Location = new Point(467, 174);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new Size(120, 36);
			this._cancelButton.TabIndex = 1;
			this._cancelButton.Text = CancelButtonText;
			// 
			// SsoLoginProgressDialog
			// 
			this.ClientSize = new Size(605, 228);
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SsoLoginProgressDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Controls.Add(this._messageTable);
			this.Controls.Add(this._cancelButton);
			this._findOutMoreLine.ResumeLayout(false);
			this._findOutMoreLine.PerformLayout();
			this._messageTable.ResumeLayout(false);
			this._messageTable.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
