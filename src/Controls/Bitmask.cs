using System;
using System.Windows.Forms;

namespace MetaEditor.Controls
{
	/// <summary>
	/// One check box a flag, named by the options. type is byte, short or int, by the number of
	/// flags.
	/// </summary>
	public class Bitmask : Field
	{
		public Type type;
		private bool[] flags;
		private FlowLayoutPanel checks = new FlowLayoutPanel ();

		public Bitmask (bool[] flags, string[] options, string name) : base (name)
		{
			type = flags.Length == 8 ? typeof (byte) : flags.Length == 16 ? typeof (short) : typeof (int);
			AddInput (checks);
			Reload (flags, options);
		}

		public void Reload (bool[] flags, string[] options)
		{
			this.flags = flags;
			checks.Controls.Clear ();
			for (int i = 0; i < options.Length; i++) {
				CheckBox check = new CheckBox ();
				check.Text = options[i];
				check.Checked = flags[i];
				check.Width = 110;
				checks.Controls.Add (check);
			}
			checks.Height = (options.Length + 1) / 2 * 26;
			Height = checks.Height + 6;
		}

		/// <summary>
		/// The ticked flags as an int. Bits that no option names keep the value they were given.
		/// </summary>
		public int ReturnValue ()
		{
			int value = 0;
			for (int i = 0; i < flags.Length; i++) {
				if (i < checks.Controls.Count ? ((CheckBox) checks.Controls[i]).Checked : flags[i])
					value |= 1 << i;
			}
			return value;
		}
	}
}
