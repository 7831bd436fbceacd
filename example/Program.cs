using System.Drawing;
using System.Windows.Forms;

namespace Example
{
	/// <summary>
	/// Opens one form with three boxes: one as it comes, one with more sides in another colour,
	/// one with a full frame.
	/// </summary>
	static class Program
	{
		static void Main()
		{
			Form form = new Form();
			form.Text = "TextBoxExBorder";
			form.Controls.Add(new TextBoxExBorder.TextBoxExBorder { Text = "as it comes", Location = new Point(20, 20) });
			form.Controls.Add(new TextBoxExBorder.TextBoxExBorder { Text = "top, left, right", Location = new Point(20, 60), TopBorder = true, LeftBorder = true, RightBorder = true, BorderColor = Color.Blue });
			form.Controls.Add(new TextBoxExBorder.TextBoxExBorder { Text = "full frame", Location = new Point(20, 100), OnlyBottom = false, BorderColor = Color.Red });
			Application.Run(form);
		}
	}
}
