using System.Windows.Forms;

namespace MetaEditor.Controls
{
	/// <summary>
	/// Offers the map's string table and shows the string that its index names.
	/// </summary>
	public class StringID : Field
	{
		private ComboBox box = new ComboBox ();

		public StringID (int index, string name, Halo3Map.Map.Map map) : base (name)
		{
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			box.Items.AddRange (map.Strings.ToArray ());
			AddInput (box);
			Reload (index);
		}

		public void Reload (int index)
		{
			box.SelectedIndex = index;
		}

		public Halo3Map.Data.StringID ReturnValue ()
		{
			return new Halo3Map.Data.StringID (box.SelectedIndex);
		}
	}
}
