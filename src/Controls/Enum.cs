using System;
using System.Windows.Forms;

namespace MetaEditor.Controls
{
	/// <summary>
	/// Offers an enum's names; the value is the index of the name chosen. type is the enum's
	/// underlying type.
	/// </summary>
	public class Enum : Field
	{
		public Type type;
		private ComboBox box = new ComboBox ();

		public Enum (object value, string[] names, string name) : base (name)
		{
			type = value.GetType ();
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			AddInput (box);
			Reload (value, names);
		}

		public void Reload (object value, string[] names)
		{
			box.Items.Clear ();
			box.Items.AddRange (names);
			box.SelectedIndex = Convert.ToInt32 (value);
		}

		public byte ReturnByteValue ()
		{
			return (byte) box.SelectedIndex;
		}

		public short ReturnShortValue ()
		{
			return (short) box.SelectedIndex;
		}

		public int ReturnIntValue ()
		{
			return box.SelectedIndex;
		}

		public long ReturnLongValue ()
		{
			return box.SelectedIndex;
		}
	}
}
