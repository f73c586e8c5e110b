using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;


namespace Rennetor.ComAddIn.ActiveX
{
	/// <summary>
	/// Control provided to the native COM ActiveX container.
	/// </summary>
	[ System.Runtime.InteropServices.ComVisible( true ),
	  System.Runtime.InteropServices.Guid( "4FB5681E-CBAC-475F-B25E-1AE4580E81E4" ) ]
	public class ActiveXCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The progId of this class.
		/// </summary>
		public const string ProgID = "Rennetor.ComAddIn.ActiveX.ActiveXCtrl";
		/// <summary>
		/// Starts at 0, and no code in this class ever assigns it, so FontSize always reads 0 here.
		/// </summary>
		int fontSize = 0;
		public int FontSize
		{
			get {
				return fontSize;
			}
		}

		/// <summary>
		/// Stays null unless the designer adds components, so Dispose must check it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private bool disposed = false;
		private bool resizeActivexOnEvent = true;
		/// <summary>
		/// A Point, not a Size, holds the last repainted width and height; it starts at (0,0) and
		/// no code in this class updates it.
		/// </summary>
		private Point lastRepaintedSize = new Point();
		private bool delayRepaint = true;

		/// <summary>
		/// Initializaton of the wrapper. Do not place any code here, that can possibly produce exceptions, otherwise the COM activeX container
		/// wont get the control and will throw exceptions.
		/// </summary>
		public ActiveXCtrl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The last repainted size of the control.
		/// </summary>
		public Point LastRepaintedSize
		{
			get {
				return lastRepaintedSize;
			}
		}

		/// <summary>
		/// Indicates wether the ActiveX container should be resized on events.
		/// </summary>
		public bool ResizeActivexOnEvent
		{
			get {
				return resizeActivexOnEvent;
			}
			set {
				resizeActivexOnEvent = value;
			}
		}

		/// <summary>
		/// Indicates wether it is possible to postpone the refreshing of the control.
		/// </summary>
		public bool DelayRepaint
		{
			get {
				return delayRepaint;
			}
			set {
				delayRepaint = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The flag is set before the null check and base call, so it reads true even when
			// disposing is false and components stays undisposed.
			this.disposed = true;
			// Components are released only on an explicit Dispose, not from the finalizer path.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This function initializates the UserControl.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ActiveXCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.Margin = new System.Windows.Forms.Padding( 0 );
			this.Name = "ActiveXCtrl";
			this.ResumeLayout( false );
		}
	}
}
