using System.Windows.Forms;

namespace MetaEditor.Controls
{
	/// <summary>
	/// Shows the string that its index names in the map's string table.
	/// </summary>
	public class StringID : Field
	{
		public StringID (int index, string name, Halo3Map.Map.Map map) : base (name)
		{
			TextBox box = new TextBox ();
			box.ReadOnly = true;
			box.Text = map.Strings[index];
			AddInput (box);
		}
	}
}
