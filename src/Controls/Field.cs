using System.Drawing;
using System.Windows.Forms;

namespace MetaEditor.Controls
{
	/// <summary>
	/// One field editor: a label with the field's name and the control that edits its value.
	/// </summary>
	public class Field : UserControl
	{
		private Label label = new Label ();

		protected Field (string name)
		{
			label.AutoSize = true;
			label.Location = new Point (3, 6);
			label.Text = name;
			Controls.Add (label);
			Height = 27;
		}

		protected void AddInput (Control input)
		{
			input.Location = new Point (160, 3);
			input.Width = 240;
			Controls.Add (input);
		}

		/// <summary>
		/// The label shows underscores as spaces. This turns it back into the field name.
		/// </summary>
		public string ReturnName ()
		{
			return label.Text.Replace (' ', '_');
		}
	}
}
