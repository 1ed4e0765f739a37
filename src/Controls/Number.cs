using System;
using System.Globalization;
using System.Windows.Forms;

namespace MetaEditor.Controls
{
	/// <summary>
	/// Edits a number in a text box. type is the type of the value it was given, and ReturnValue
	/// hands back a value of that type.
	/// </summary>
	public class Number : Field
	{
		public Type type;
		private TextBox box = new TextBox ();

		protected Number (object value, string name) : base (name)
		{
			type = value.GetType ();
			AddInput (box);
			Reload (value);
		}

		public void Reload (object value)
		{
			box.Text = Convert.ToString (value, CultureInfo.InvariantCulture);
		}

		public object ReturnValue ()
		{
			return Convert.ChangeType (box.Text, type, CultureInfo.InvariantCulture);
		}
	}

	public class Byte : Number
	{
		public Byte (byte value, string name) : base (value, name)
		{
		}
	}

	/// <summary>
	/// Edits a short or a ushort.
	/// </summary>
	public class Short : Number
	{
		public Short (object value, string name) : base (value, name)
		{
		}
	}

	/// <summary>
	/// Edits an int, uint, long or ulong.
	/// </summary>
	public class Int : Number
	{
		public Int (object value, string name) : base (value, name)
		{
		}
	}

	/// <summary>
	/// Edits a float or a double.
	/// </summary>
	public class Float : Number
	{
		public Float (object value, string name) : base (value, name)
		{
		}
	}
}
