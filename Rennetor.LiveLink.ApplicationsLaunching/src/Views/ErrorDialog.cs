/*
 * Shows an error message in a word-wrapping link label, at most 400 pixels wide, above an OK
 * button that closes the form with DialogResult.OK. Set Message before calling MarkTextAsLink,
 * because setting Message clears every link. Clicking a link passes that link's data to
 * Process.Start.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;

namespace Rennetor.LiveLink.ApplicationsLaunching.Views
{
	/// <summary>
	/// Error dialog: a message, part of which may be a link, and an OK button.
	/// </summary>
	public class ErrorDialog : Form, IErrorDialog
	{
		private FlowLayoutPanel panel;
		private LinkLabel messageLabel;
		private Button okButton;

		public ErrorDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			panel = new FlowLayoutPanel();
			messageLabel = new LinkLabel();
			okButton = new Button();
			panel.SuspendLayout();
			SuspendLayout();
			// 
			// panel
			// 
			panel.AutoSize = true;
			panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			panel.FlowDirection = FlowDirection.TopDown;
			panel.Padding = new Padding(12);
			panel.Controls.Add(messageLabel);
			panel.Controls.Add(okButton);
			// 
			// messageLabel
			// 
			messageLabel.AutoSize = true;
			messageLabel.MaximumSize = new Size(400, 0);
			messageLabel.Name = "messageLabel";
			messageLabel.LinkClicked += messageLabel_LinkClicked;
			// 
			// okButton
			// 
			okButton.Anchor = AnchorStyles.Right;
			okButton.DialogResult = DialogResult.OK;
			okButton.Name = "okButton";
			okButton.Size = new Size(75, 23);
			okButton.Text = "OK";
			okButton.UseVisualStyleBackColor = true;
			// 
			// ErrorDialog
			// 
			AcceptButton = okButton;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(panel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ErrorDialog";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Error";
			panel.ResumeLayout(false);
			panel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private void messageLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start((string)e.Link.LinkData);
		}

		public void MarkTextAsLink(string text, string linkUrl)
		{
			// The ordinal search marks only the first occurrence: in "Click here" the text "here"
			// gets start 6 and length 4.
			int start = Message.IndexOf(text, StringComparison.Ordinal);
			if (start < 0)
			{
				throw new ArgumentException("The text is not a part of the message.", "text");
			}
			// With an empty or null URL, the marked text itself becomes the link data.
			messageLabel.Links.Add(start, text.Length, String.IsNullOrEmpty(linkUrl) ? text : linkUrl);
		}

		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		public string Message
		{
			get { return messageLabel.Text; }
			set
			{
				// A new message holds no link until MarkTextAsLink marks one.
				messageLabel.Text = value;
				messageLabel.Links.Clear();
			}
		}

		public string OkButtonLabel
		{
			get { return okButton.Text; }
			set { okButton.Text = value; }
		}
	}
}
