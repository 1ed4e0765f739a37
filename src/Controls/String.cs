using System;
using System.Windows.Forms;

namespace MetaEditor.Controls
{
	/// <summary>
	/// Edits a string, a char or a char[] in a text box. type is the type of the value it was given.
	/// </summary>
	public class String : Field
	{
		public Type type;
		private TextBox box = new TextBox ();

		public String (string value, string name) : this (typeof (string), value, name)
		{
		}

		public String (char value, string name) : this (typeof (char), value.ToString (), name)
		{
			box.MaxLength = 1;
		}

		public String (char[] value, string name) : this (typeof (char[]), new string (value), name)
		{
		}

		private String (Type type, string text, string name) : base (name)
		{
			this.type = type;
			box.Text = text;
			AddInput (box);
		}

		public void Reload (string value)
		{
			box.Text = value;
		}

		public void Reload (char value)
		{
			box.Text = value.ToString ();
		}

		public void Reload (char[] value)
		{
			box.Text = new string (value);
		}

		public string ReturnStringValue ()
		{
			return box.Text;
		}

		public char ReturnCharValue ()
		{
			return box.Text.Length > 0 ? box.Text[0] : '\0';
		}

		public char[] ReturnCharArrayValue ()
		{
			return box.Text.ToCharArray ();
		}
	}
}
