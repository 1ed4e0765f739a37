using System.Windows.Forms;
using Halo3Map.Data;

namespace MetaEditor.Controls
{
	/// <summary>
	/// Offers the map's tags and shows the one that its ident names.
	/// </summary>
	public class Ident : Field
	{
		private ComboBox box = new ComboBox ();
		private Halo3Map.Map.Map map;
		private int ident;

		public Ident (int ident, string name, Halo3Map.Map.Map map) : base (name)
		{
			this.map = map;
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (H3Tag tag in map.Tags)
				box.Items.Add (tag.TagType + " - " + tag.Name);
			AddInput (box);
			Reload (ident);
		}

		public void Reload (int ident)
		{
			this.ident = ident;
			box.SelectedIndex = map.Tags.FindIndex (tag => tag.Ident == ident);
		}

		/// <summary>
		/// A reference to the tag picked, or to the ident it was given when none is.
		/// </summary>
		public TagReference ReturnValue ()
		{
			return new TagReference (box.SelectedIndex == -1 ? ident : map.Tags[box.SelectedIndex].Ident);
		}
	}
}
