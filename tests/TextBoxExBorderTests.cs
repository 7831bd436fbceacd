using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Shows the control on a form, lets it paint and reads its pixels back from the screen.
	/// </summary>
	public class TextBoxExBorderTests
	{
		static void Pump()
		{
			for(int i = 0; i < 20; i++)
			{
				Application.DoEvents();
				Thread.Sleep(25);
			}
		}

		/// <summary>
		/// The colours in the middle of the top, left, right and bottom edges and of the row at
		/// Height - 5, after the box is shown and, if given, changed.
		/// </summary>
		static int[] Edges(TextBoxExBorder.TextBoxExBorder box, Action change = null)
		{
			using(Form form = new Form())
			{
				form.Controls.Add(box);
				form.Show();
				Pump();
				if(change != null)
				{
					change();
					Pump();
				}
				Rectangle r = form.RectangleToScreen(box.Bounds);
				using(Bitmap b = new Bitmap(r.Width, r.Height))
				{
					using(Graphics g = Graphics.FromImage(b))
						g.CopyFromScreen(r.Location, Point.Empty, r.Size);
					int w = r.Width, h = r.Height;
					return new[] { b.GetPixel(w / 2, 0), b.GetPixel(0, h / 2), b.GetPixel(w - 1, h / 2), b.GetPixel(w / 2, h - 1), b.GetPixel(w / 2, h - 5) }.Select(c => c.ToArgb()).ToArray();
				}
			}
		}

		[Fact]
		public void NewBoxErasesFrameAndDrawsGrayLineAtHeightMinus5()
		{
			TextBoxExBorder.TextBoxExBorder box = new TextBoxExBorder.TextBoxExBorder();
			int back = box.BackColor.ToArgb(), gray = Color.Gray.ToArgb();
			Assert.Equal(new[] { back, back, back, back, gray }, Edges(box));
		}

		[Theory]
		[InlineData(true, false, false, true)]
		[InlineData(false, true, false, true)]
		[InlineData(false, false, true, true)]
		[InlineData(true, false, false, false)]
		public void ChosenSidesDrawTheirEdgesAndMoveBottomLineToLastRow(bool top, bool left, bool right, bool down)
		{
			TextBoxExBorder.TextBoxExBorder box = new TextBoxExBorder.TextBoxExBorder { TopBorder = top, LeftBorder = left, RightBorder = right, DownBorder = down, BorderColor = Color.Blue };
			int back = box.BackColor.ToArgb(), blue = Color.Blue.ToArgb();
			Assert.Equal(new[] { top ? blue : back, left ? blue : back, right ? blue : back, down ? blue : back, back }, Edges(box));
		}

		[Fact]
		public void OnlyBottomFalseOnShownBoxRepaintsFullFrame()
		{
			TextBoxExBorder.TextBoxExBorder box = new TextBoxExBorder.TextBoxExBorder { BorderColor = Color.Red };
			int red = Color.Red.ToArgb();
			Assert.Equal(new[] { red, red, red, red, box.BackColor.ToArgb() }, Edges(box, () => box.OnlyBottom = false));
			// The designer writes a value only when it differs from the declared default.
			Assert.True(System.ComponentModel.TypeDescriptor.GetProperties(box)["OnlyBottom"].ShouldSerializeValue(box));
		}

		[Fact]
		public void OtherBorderStyleDrawsNoCustomBorder()
		{
			TextBoxExBorder.TextBoxExBorder box = new TextBoxExBorder.TextBoxExBorder { BorderStyle = BorderStyle.None, BorderColor = Color.Red };
			Assert.DoesNotContain(Color.Red.ToArgb(), Edges(box));
		}
	}
}
