/*
 * Lets the base text box handle every window message first, then, for two specific messages, takes
 * a device context for the whole window and paints over the standard single-line frame. With
 * OnlyBottom set, it first erases that frame in the background colour and then draws the enabled
 * sides in BorderColor. Otherwise it draws a full rectangle in BorderColor. The side and colour
 * setters only store values, so their changes appear at the next matching message.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace TextBoxExBorder
{
	/// <summary>
	/// class for textbox which can set up borders
	/// </summary>
	public class TextBoxExBorder : System.Windows.Forms.TextBox
	{	
		/// <summary>
		/// GetWindowDC covers the whole window, including the non-client frame, so drawing can
		/// reach the border; each handle it returns is freed with ReleaseDC.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr GetWindowDC(IntPtr hWnd); 
		[DllImport("user32.dll")]
		private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		private bool _topBorder = false;
		private bool _downBorder = true;
		private bool _leftBorder = false;
		private bool _rightBorder = false;
		private bool _OnlyBottom = true;
		private Color _borderColor = Color.Gray;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// FixedSingle is required because WndProc paints only while BorderStyle has that value.
		/// </summary>
		public TextBoxExBorder()
		{
			this.BorderStyle = BorderStyle.FixedSingle;
			BackColor = Color.FromArgb(255, 212, 208, 200);
			ForeColor = Color.FromArgb(64, 64, 64);
		}
		#region propery
		/// <summary>
		/// 当边框样式设置为None时有效，true、表示画上边框.
		/// </summary>
		[Category("样式"),DisplayName("TopBorder"),
		Description("当边框样式设置为None时有效，true、表示画上边框。")]
		public bool TopBorder
		{
			get{return _topBorder;}
			set{_topBorder = value;}
		}
		/// <summary>
		/// 当边框样式设置为None时有效，true、表示画下边框.
		/// </summary>
		[Category("样式"),DisplayName("DownBorder"),
		Description("当边框样式设置为None时有效，true、表示画下边框。")]
		public bool DownBorder
		{
			get{return _downBorder;}
			set{_downBorder = value;}
		}

		/// <summary>
		/// 当边框样式设置为None时有效，true、表示画左边框.
		/// </summary>
		[Category("样式"),DisplayName("LeftBorder"),
		Description("当边框样式设置为None时有效，true、表示画左边框。")]
		public bool LeftBorder
		{
			get{return _leftBorder;}
			set{_leftBorder = value;}
		}
		
		/// <summary>
		/// 当边框样式设置为None时有效，true、表示画右边框
		/// </summary>
		[Category("样式"),DisplayName("RightBorder"),
		Description("当边框样式设置为None时有效，true、表示画右边框。")]
		public bool RightBorder
		{
			get{return _rightBorder;}
			set{_rightBorder = value;}
		}
		
		/// <summary>
		/// 当边框样式设置为None时有效，画边框的颜色.
		/// </summary>
		[Category("样式"),DisplayName("BorderColor"),
		Description("当边框样式设置为None时有效，画边框的颜色。")]
		public Color BorderColor
		{
			get{return _borderColor;}
			set{_borderColor = value;}
		}

		/// <summary>
		/// 获得或设置一个值，是否只显示自定义边框
		/// </summary>
		[Category("外观"), Description("获得或设置一个值，是否只显示自定义边框"),DefaultValue(true)]
		public bool OnlyBottom
		{
			get { return _OnlyBottom ; } 
			set 
			{ 
				_OnlyBottom = value;
				// Invalidate forces a repaint so the change shows at once; the other setters do
				// not trigger one.
				Invalidate();
			}
		}
		#endregion

		#region override function
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// The base handler runs first, so the custom lines are drawn over the standard
			// painting rather than under it.
			base.WndProc(ref m);
			if(m.Msg == 0x000F || m.Msg == 0x0133)
			{
				IntPtr hDC = GetWindowDC(m.HWnd);
				// A zero handle means no context was obtained, and nothing is drawn or released.
				if(hDC.ToInt32() != 0)
				{	
					if(BorderStyle == BorderStyle.FixedSingle)
					{
						Pen borderPen = new Pen(BorderColor, 1);
						Graphics g = Graphics.FromHdc(hDC);  
						g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;  

						if (OnlyBottom)
						{
							// Drawing the outer rectangle in BackColor hides the standard frame
							// before the chosen sides are drawn.
							Pen backColorPen = new Pen(this.BackColor);
							Rectangle r =new Rectangle(0,0,this.Width-1,this.Height-1);
							g.DrawRectangle(backColorPen,r); 
							backColorPen.Dispose();
							int width = Width;
							int height = Height;
							// This flag records whether a top, left or right line was drawn, and
							// it decides where the bottom line goes.
							bool otherSideDrawn = false;
							if(this.TopBorder)
							{
								otherSideDrawn = true;
								g.DrawLine(borderPen, new Point(0,0), new Point(width - 1, 0));
							}
							if(this.LeftBorder)
							{
								otherSideDrawn = true;
								g.DrawLine(borderPen, new Point(0,0), new Point(0, height - 1));
							}
							if(this.RightBorder)
							{
								otherSideDrawn = true;
								g.DrawLine(borderPen, new Point(width - 1,0), new Point(width - 1, height - 1));
							}
							if(this.DownBorder)
							{
								// For a control 100 by 20 with only DownBorder on, otherSideDrawn stays
								// false, so the line runs from (0,15) to (99,15) inside the box.
								// If any other side is on, the line goes at y 19 and closes the
								// frame.
								if(otherSideDrawn)
								{
									g.DrawLine(borderPen, new Point(0,height - 1), new Point(width - 1, height - 1));
								}
								else
								{
									g.DrawLine(borderPen, new Point(0,height-5), new Point(width - 1, height-5));
								}
							}
						}
						else
						{
							// The size is Width-1 by Height-1 so the right and bottom edges fall
							// on the last pixel column and row.
							Rectangle r =new Rectangle(0,0,this.Width-1,this.Height-1);
							g.DrawRectangle(borderPen,r); 
						}

						borderPen.Dispose();
						g.Dispose();
					}
				
					// The handle is released whenever one was obtained, even when BorderStyle is
					// not FixedSingle.
					m.Result = IntPtr.Zero;
					ReleaseDC(m.HWnd, hDC);
				}
			}
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		private void InitializeComponent()
		{
			// 
			// TextBoxExBorder
			// 
			this.SuspendLayout();
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ResumeLayout(false);
		}
	}
}
