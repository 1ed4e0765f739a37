/*
 * Shows one list of chunk objects as a collapsible WinForms editor. A header holds an expand
 * button, an Add button, a chunk selector and a caption, and a body panel holds one editor control
 * per public instance field of the selected chunk. The first selection builds the editors by
 * reflecting over the chunk's fields in LoadControls; later selections reuse them and only push
 * new values in through LoadChunk, matching each editor to its field by name. ReturnValue writes
 * the selected chunk's editor values back into the chunk objects and returns the same list. Fields
 * that are themselves H3Reflexive lists become nested Reflexive controls, and RecursiveResize
 * walks up through these nestings to resize each enclosing one.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Halo3Map.Data;

namespace MetaEditor.Controls
{
	/// <summary>
	/// Holds the list and map it edits. Its caption also acts as the key that an enclosing
	/// Reflexive uses to find it, through ReturnName.
	/// </summary>
	public class Reflexive : UserControl
	{
		private System.ComponentModel.IContainer components;
		private Panel panel1;
		private Label label1;
		private Panel panel2;
		private DevComponents.DotNetBar.ButtonX btnExpandContract;
		private DevComponents.DotNetBar.ButtonX btnAdd;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbChunkSelect;

		/// <summary>
		/// The chunks being edited. Every read and write goes through list[index], and Add appends
		/// copies to it, so a caller holding the same list object sees the appended chunks.
		/// </summary>
		public IList list;
		/// <summary>
		/// Passed on to StringID, Ident and nested Reflexive editors. The name-only constructor
		/// leaves it null.
		/// </summary>
		public Halo3Map.Map.Map map;

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Builds the header panel1, docked at the top with the expand button, Add button, chunk
		/// combo and caption label. It also builds panel2, which fills the rest and hosts the field
		/// editors. panel2 is AutoSize, so PreferredSize grows with the editors it holds, and the
		/// expand logic sizes the control from that.
		/// </summary>
		private void InitializeComponent ()
		{
			panel1 = new Panel ();
			btnExpandContract = new DevComponents.DotNetBar.ButtonX ();
			btnAdd = new DevComponents.DotNetBar.ButtonX ();
			cmbChunkSelect = new DevComponents.DotNetBar.Controls.ComboBoxEx ();
			label1 = new Label ();
			panel2 = new Panel ();
			panel1.SuspendLayout ();
			SuspendLayout ();

			panel1.Controls.Add (btnExpandContract);
			panel1.Controls.Add (btnAdd);
			panel1.Controls.Add (cmbChunkSelect);
			panel1.Controls.Add (label1);
			panel1.Dock = DockStyle.Top;
			panel1.Location = new System.Drawing.Point (0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size (430, 37);
			panel1.TabIndex = 0;

			btnExpandContract.AccessibleRole = AccessibleRole.PushButton;
			btnExpandContract.Location = new System.Drawing.Point (3, 6);
			btnExpandContract.Name = "btnExpandContract";
			btnExpandContract.Size = new System.Drawing.Size (32, 23);
			btnExpandContract.TabIndex = 3;
			btnExpandContract.Text = "+";
			btnExpandContract.Click += new EventHandler (btnExpandContract_Click);

			btnAdd.AccessibleRole = AccessibleRole.PushButton;
			btnAdd.Location = new System.Drawing.Point (41, 6);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new System.Drawing.Size (40, 23);
			btnAdd.TabIndex = 4;
			btnAdd.Text = "Add";
			btnAdd.Click += new EventHandler (btnAdd_Click);

			cmbChunkSelect.DisplayMember = "Text";
			cmbChunkSelect.DrawMode = DrawMode.OwnerDrawFixed;
			cmbChunkSelect.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbChunkSelect.FormattingEnabled = true;
			cmbChunkSelect.Location = new System.Drawing.Point (87, 8);
			cmbChunkSelect.Name = "cmbChunkSelect";
			cmbChunkSelect.Size = new System.Drawing.Size (196, 21);
			cmbChunkSelect.TabIndex = 2;
			cmbChunkSelect.SelectedIndexChanged += new EventHandler (cmbChunkSelect_SelectedIndexChanged);

			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point (295, 12);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size (35, 13);
			label1.TabIndex = 0;
			label1.Text = "label1";

			panel2.AutoSize = true;
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new System.Drawing.Point (0, 37);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size (430, 8);
			panel2.TabIndex = 1;

			AutoScaleDimensions = new System.Drawing.SizeF (6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			AutoScroll = true;
			BackColor = System.Drawing.Color.Transparent;
			BorderStyle = BorderStyle.Fixed3D;
			Controls.Add (panel2);
			Controls.Add (panel1);
			Name = "Reflexive";
			Size = new System.Drawing.Size (430, 45);
			panel1.ResumeLayout (false);
			panel1.PerformLayout ();
			ResumeLayout (false);
			PerformLayout ();
		}

		#region Constructors

		/// <summary>
		/// Adds one combo entry per chunk, from 'Chunk # 0' up to Count-1, but selects none, so no
		/// editors exist until the user picks a chunk. Example: three chunks give the entries
		/// 'Chunk # 0', 'Chunk # 1' and 'Chunk # 2'.
		/// </summary>
		public Reflexive (IList l, string name, Halo3Map.Map.Map Map)
		{
			map = Map;
			InitializeComponent ();
			list = l;
			label1.Text = name;
			for (int i = 0; i < l.Count; i++) {
				cmbChunkSelect.Items.Add("Chunk # " + i);
			}
		}

		/// <summary>
		/// A disabled control with no list or map, showing only its caption.
		/// </summary>
		public Reflexive (string name)
		{
			InitializeComponent ();
			label1.Text = name;
			Enabled = false;
		}

		#endregion

		/// <summary>
		/// Swaps in a new list and rebuilds the combo entries. The control is enabled and chunk 0
		/// selected only when some chunk was selected before and the new list is not empty.
		/// Otherwise nothing is selected and the editors keep their old values. Selecting chunk 0
		/// raises SelectedIndexChanged, which reloads the editors.
		/// </summary>
		public void Reload(IList l) {
			list = l;
			int selectedIndex = cmbChunkSelect.SelectedIndex;
			cmbChunkSelect.Text = "";
			cmbChunkSelect.Items.Clear();
			for (int i = 0; i < l.Count; i++) {
				cmbChunkSelect.Items.Add("Chunk # " + i);
			}
			if (selectedIndex != -1 && l.Count > 0) {
				Enabled = true;
				cmbChunkSelect.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The first selection, with panel2 still empty, builds the editors. After that the
		/// existing editors are refilled, which assumes every chunk in the list has the same
		/// fields.
		/// </summary>
		private void cmbChunkSelect_SelectedIndexChanged (object sender, System.EventArgs e)
		{
			if (panel2.Controls.Count == 0) {
				LoadControls (cmbChunkSelect.SelectedIndex);
				return;
			}
			LoadChunk (cmbChunkSelect.SelectedIndex);
		}

		/// <summary>
		/// Each new editor is docked to the top and brought to the front. WinForms lays out docked
		/// controls from the back of the z-order, so this stacks editors downward in the order they
		/// are added.
		/// </summary>
		private void AddFieldControl (Control newControl)
		{
			newControl.Dock = DockStyle.Top;
			panel2.Controls.Add(newControl);
			panel2.Controls[panel2.Controls.Count - 1].BringToFront();
		}

		/// <summary>
		/// Clears panel2 and adds one editor per public instance field of the chunk whose type is
		/// handled; other field types get none. Several CLR types share an editor: ushort goes to
		/// Short, uint, long and ulong go to Int, double goes to Float, and char and char[] go to
		/// String. Each caption is the field name with underscores turned into spaces, e.g.
		/// max_count becomes 'max count', which ReturnName turns back to match the field.
		/// </summary>
		public void LoadControls (int chunk)
		{
			panel2.Controls.Clear();
			FieldInfo[] fields = list[chunk].GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
			foreach (FieldInfo fin in fields) 
			{
				if (fin.FieldType == typeof(byte)) {
					Byte newControl = new Byte ( (byte) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(char)) {
					String newControl = new String ( (char) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(short)) {
					Short newControl = new Short ( (short) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(ushort)) {
					Short newControl = new Short ( (ushort) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(int)) {
					Int newControl = new Int ( (int) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(uint)) {
					Int newControl = new Int ( (uint) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(long)) {
					Int newControl = new Int ( (long) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(ulong)) {
					Int newControl = new Int ( (ulong) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(double)) {
					Float newControl = new Float ( (double) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(float)) {
					Float newControl = new Float ( (float) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				// Enums are passed by their underlying type together with their member names. Only
				// byte, short, int and long underlying types get an editor.
				if (fin.FieldType.IsEnum) {
					Type utype = System.Enum.GetUnderlyingType(fin.FieldType);
					if (utype == typeof(byte)) {
						Enum newControl = new Enum( (byte) fin.GetValue(list[chunk]), System.Enum.GetNames(fin.FieldType), fin.Name.Replace('_', ' '));
						AddFieldControl(newControl);
					}
					if (utype == typeof(short)) {
						Enum newControl = new Enum( (short) fin.GetValue(list[chunk]), System.Enum.GetNames(fin.FieldType), fin.Name.Replace('_', ' '));
						AddFieldControl(newControl);
					}
					if (utype == typeof(int)) {
						Enum newControl = new Enum( (int) fin.GetValue(list[chunk]), System.Enum.GetNames(fin.FieldType), fin.Name.Replace('_', ' '));
						AddFieldControl(newControl);
					}
					if (utype == typeof(long)) {
						Enum newControl = new Enum( (long) fin.GetValue(list[chunk]), System.Enum.GetNames(fin.FieldType), fin.Name.Replace('_', ' '));
						AddFieldControl(newControl);
					}
				}
				if (fin.FieldType == typeof(char[])) {
					String newControl = new String ( (char[]) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(string)) {
					String newControl = new String ( (string) fin.GetValue(list[chunk]) , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				// The three bitmask widths share one Bitmask editor, built from the mask's Flags
				// and Options.
				if (fin.FieldType == typeof(Bitmask8)) {
					Bitmask8 value = (Bitmask8) fin.GetValue(list[chunk]);
					Bitmask newControl = new Bitmask( value.Flags, value.Options , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(Bitmask16)) {
					Bitmask16 value = (Bitmask16) fin.GetValue(list[chunk]);
					Bitmask newControl = new Bitmask( value.Flags, value.Options , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(Bitmask32)) {
					Bitmask32 value = (Bitmask32) fin.GetValue(list[chunk]);
					Bitmask newControl = new Bitmask( value.Flags, value.Options , fin.Name.Replace('_', ' '));
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(Halo3Map.Data.StringID)) {
					Halo3Map.Data.StringID value = (Halo3Map.Data.StringID) fin.GetValue(list[chunk]);
					StringID newControl = new StringID( value.Index , fin.Name.Replace('_', ' '), map);
					AddFieldControl(newControl);
				}
				if (fin.FieldType == typeof(TagReference)) {
					TagReference value = (TagReference) fin.GetValue(list[chunk]);
					Ident newControl = new Ident (value.Ident, fin.Name.Replace('_', ' '), map);
					AddFieldControl(newControl);
				}
				// A nested chunk list becomes a child Reflexive, so the editor tree mirrors the
				// chunk tree.
				if (fin.FieldType.IsGenericType && fin.FieldType.GetGenericTypeDefinition () == typeof (H3Reflexive<>)) {
					// Read as IList so that 'list' is not tied to one generic type and serves any chunk.
					IList value = (IList) fin.GetValue(list[chunk]);
					Reflexive newControl = new Reflexive (value, fin.Name.Replace('_', ' '), map);
					AddFieldControl(newControl);
				}
			}
		}

		/// <summary>
		/// Refills the existing editors with the given chunk's values without rebuilding them. Each
		/// field is checked against every editor in panel2. An editor is reloaded only when both
		/// its control class and its ReturnName match the field. The editor's own type member then
		/// chooses the cast, which must agree with the field's actual type.
		/// </summary>
		public void LoadChunk (int chunk)
		{
			FieldInfo[] fields = list[chunk].GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
			foreach (FieldInfo fin in fields) 
			{
				foreach (var subview in panel2.Controls) {
					if (subview.GetType() == typeof(Byte) && ((Byte)subview).ReturnName() == fin.Name) {
						((Byte)subview).Reload((byte)fin.GetValue(list[chunk]));
					}
					else if (subview.GetType() == typeof(Short) && ((Short)subview).ReturnName() == fin.Name) {
						if (((Short)subview).type == typeof(short)) {
							((Short)subview).Reload((short)fin.GetValue(list[chunk]));
						}
						else if (((Short)subview).type == typeof(ushort)) {
							((Short)subview).Reload((ushort)fin.GetValue(list[chunk]));
						}
					}
					else if (subview.GetType() == typeof(Int) && ((Int)subview).ReturnName() == fin.Name) {
						if (((Int)subview).type == typeof(int)) {
							((Int)subview).Reload((int)fin.GetValue(list[chunk]));
						}
						else if (((Int)subview).type == typeof(uint)) {
							((Int)subview).Reload((uint)fin.GetValue(list[chunk]));
						}
						else if (((Int)subview).type == typeof(long)) {
							((Int)subview).Reload((long)fin.GetValue(list[chunk]));
						}
						else if (((Int)subview).type == typeof(ulong)) {
							((Int)subview).Reload((ulong)fin.GetValue(list[chunk]));
						}
					}
					else if (subview.GetType() == typeof(Float) && ((Float)subview).ReturnName() == fin.Name) {
						if (((Float)subview).type == typeof(float)) {
							((Float)subview).Reload((float)fin.GetValue(list[chunk]));
						}
						else if (((Float)subview).type == typeof(double)) {
							((Float)subview).Reload((double)fin.GetValue(list[chunk]));
						}
					}
					else if (subview.GetType() == typeof(Enum) && ((Enum)subview).ReturnName() == fin.Name) {
						if (((Enum)subview).type == typeof(byte)) {
							((Enum)subview).Reload((byte)fin.GetValue(list[chunk]), System.Enum.GetNames(fin.FieldType));
						}
						else if (((Enum)subview).type == typeof(short)) {
							((Enum)subview).Reload((short)fin.GetValue(list[chunk]), System.Enum.GetNames(fin.FieldType));
						}
						else if (((Enum)subview).type == typeof(int)) {
							((Enum)subview).Reload((int)fin.GetValue(list[chunk]), System.Enum.GetNames(fin.FieldType));
						}
						else if (((Enum)subview).type == typeof(long)) {
							((Enum)subview).Reload((long)fin.GetValue(list[chunk]), System.Enum.GetNames(fin.FieldType));
						}
					}
					else if (subview.GetType() == typeof(String) && ((String)subview).ReturnName() == fin.Name) {
						// The String editor serves string, char and char[] fields, told apart by
						// its type member.
						if (((String)subview).type == typeof(string)) {
							((String)subview).Reload((string)fin.GetValue(list[chunk]));
						}
						else if (((String)subview).type == typeof(char)) {
							((String)subview).Reload((char)fin.GetValue(list[chunk]));
						}
						else if (((String)subview).type == typeof(char[])) {
							((String)subview).Reload((char[])fin.GetValue(list[chunk]));
						}
					}
					else if (subview.GetType() == typeof(Bitmask) && ((Bitmask)subview).ReturnName() == fin.Name) {
						// The field is read through the Halo3Map.Data.Bitmask type, so one path
						// serves all three widths.
						Halo3Map.Data.Bitmask value = (Halo3Map.Data.Bitmask)fin.GetValue(list[chunk]);
						((Bitmask)subview).Reload(value.Flags, value.Options);
					}
					else if (subview.GetType() == typeof(StringID) && ((StringID)subview).ReturnName() == fin.Name) {
						var value = (Halo3Map.Data.StringID)fin.GetValue(list[chunk]);
						((StringID)subview).Reload(value.Index);
					}
					else if (subview.GetType() == typeof(Ident) && ((Ident)subview).ReturnName() == fin.Name) {
						var value = (TagReference)fin.GetValue(list[chunk]);
						((Ident)subview).Reload(value.Ident);
					}
					else if (subview.GetType() == typeof(Reflexive) && ((Reflexive)subview).ReturnName() == fin.Name) {
						// A nested list is reloaded as a whole list, which rebuilds the child's
						// combo entries.
						var value = (IList)fin.GetValue(list[chunk]);
						((Reflexive)subview).Reload(value);
					}
				}
			}
		}

		#region Members

		/// <summary>
		/// Reverses the underscore-to-space change made for the caption, giving back the field name
		/// that enclosing editors match on.
		/// </summary>
		public string ReturnName() {
			return label1.Text.Replace(' ', '_');
		}

		/// <summary>
		/// Writes back only the chunk now selected; with no selection the list comes back
		/// unchanged. A nested Reflexive saves its own selected chunk when Save asks it for its
		/// value, so a call at the top writes down the whole selected path.
		/// </summary>
		public IList ReturnValue() {
			if (cmbChunkSelect.SelectedIndex != -1) {
				Save(cmbChunkSelect.SelectedIndex);
			}
			return list;
		}

		/// <summary>
		/// Mirrors LoadChunk: each field takes the value of the editor with the same class and
		/// name, through FieldInfo.SetValue on list[chunk].
		/// </summary>
		private void Save(int chunk) {
			FieldInfo[] fields = list[chunk].GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
			foreach (FieldInfo fin in fields) 
			{
				foreach (var subview in panel2.Controls) {
					if (subview.GetType() == typeof(Byte) && ((Byte)subview).ReturnName() == fin.Name) {
						fin.SetValue(list[chunk], ((Byte)subview).ReturnValue());
					}
					else if (subview.GetType() == typeof(Short) && ((Short)subview).ReturnName() == fin.Name) {
						fin.SetValue(list[chunk], ((Short)subview).ReturnValue());
					}
					else if (subview.GetType() == typeof(Int) && ((Int)subview).ReturnName() == fin.Name) {
						fin.SetValue(list[chunk], ((Int)subview).ReturnValue());
					}
					else if (subview.GetType() == typeof(Float) && ((Float)subview).ReturnName() == fin.Name) {
						fin.SetValue(list[chunk], ((Float)subview).ReturnValue());
					}
					else if (subview.GetType() == typeof(Enum) && ((Enum)subview).ReturnName() == fin.Name) {
						// The Enum editor has a separate getter for each underlying type. Its type
						// member picks the getter, so the boxed value matches the field's width.
						if (((Enum)subview).type == typeof(byte)) {
							fin.SetValue(list[chunk], ((Enum)subview).ReturnByteValue());
						}
						if (((Enum)subview).type == typeof(short)) {
							fin.SetValue(list[chunk], ((Enum)subview).ReturnShortValue());
						}
						if (((Enum)subview).type == typeof(int)) {
							fin.SetValue(list[chunk], ((Enum)subview).ReturnIntValue());
						}
						if (((Enum)subview).type == typeof(long)) {
							fin.SetValue(list[chunk], ((Enum)subview).ReturnLongValue());
						}
					}
					else if (subview.GetType() == typeof(String) && ((String)subview).ReturnName() == fin.Name) {
						if (((String)subview).type == typeof(string)) {
							fin.SetValue(list[chunk], ((String)subview).ReturnStringValue());
						}
						else if (((String)subview).type == typeof(char)) {
							fin.SetValue(list[chunk], ((String)subview).ReturnCharValue());
						}
						else if (((String)subview).type == typeof(char[])) {
							fin.SetValue(list[chunk], ((String)subview).ReturnCharArrayValue());
						}
					}
					else if (subview.GetType() == typeof(Bitmask) && ((Bitmask)subview).ReturnName() == fin.Name) {
						// Each bitmask is read back whole, only its value member is replaced, and
						// it is stored again, so Flags and Options keep what the chunk already
						// held. The editor's value is narrowed to byte or short for the 8 and 16
						// bit forms.
						if (((Bitmask)subview).type == typeof(byte)) {
							Bitmask8 value = (Bitmask8)fin.GetValue(list[chunk]);
							value.value = (byte)((Bitmask)subview).ReturnValue();
							fin.SetValue(list[chunk], value);
						}
						else if (((Bitmask)subview).type == typeof(short)) {
							Bitmask16 value = (Bitmask16)fin.GetValue(list[chunk]);
							value.value = (short)((Bitmask)subview).ReturnValue();
							fin.SetValue(list[chunk], value);
						}
						else if (((Bitmask)subview).type == typeof(int)) {
							Bitmask32 value = (Bitmask32)fin.GetValue(list[chunk]);
							value.value = ((Bitmask)subview).ReturnValue();
							fin.SetValue(list[chunk], value);
						}
					}
					else if (subview.GetType() == typeof(StringID) && ((StringID)subview).ReturnName() == fin.Name) {
						fin.SetValue(list[chunk], ((StringID)subview).ReturnValue());
					}
					else if (subview.GetType() == typeof(Ident) && ((Ident)subview).ReturnName() == fin.Name) {
						fin.SetValue(list[chunk], ((Ident)subview).ReturnValue());
					}
					else if (subview.GetType() == typeof(Reflexive) && ((Reflexive)subview).ReturnName() == fin.Name) {
						fin.SetValue(list[chunk], ((Reflexive)subview).ReturnValue());
					}
				}
			}
		}

		/// <summary>
		/// Toggles between '+' (collapsed) and '-' (expanded). Expanding sizes the control to its
		/// preferred height; collapsing sets a fixed height of 41. The enclosing controls are then
		/// resized without changing this control's height again.
		/// </summary>
		private void btnExpandContract_Click (object sender, System.EventArgs e)
		{
			if (btnExpandContract.Text == "+") {
				btnExpandContract.Text = "-";
				Height = PreferredSize.Height;
			} else if (btnExpandContract.Text == "-") {
				btnExpandContract.Text = "+";
				Height = 41;
			}
			RecursiveResize(false);
		}

		/// <summary>
		/// Walks up the control tree. A plain Panel parent is the body of an enclosing Reflexive,
		/// which is grown to its own preferred size and recurses further up. A RibbonClientPanel
		/// parent ends the walk by running the enclosing MetaEditorPanel's resize handler. Example:
		/// collapsing a control two levels deep sets it to 41, then each ancestor in turn takes its
		/// new, smaller preferred height.
		/// </summary>
		public void RecursiveResize (bool expand)
		{
			if (expand) {
				this.Height = this.PreferredSize.Height;
			}
			Type type = this.Parent.GetType();
			if (type == typeof(System.Windows.Forms.Panel)) {
				(this.Parent.Parent as Reflexive).RecursiveResize(true);
				return;
			}
			if (type == typeof(DevComponents.DotNetBar.Ribbon.RibbonClientPanel)) {
				(this.Parent.Parent as MetaEditorPanel).MetaEditorPanel_Resize(null, EventArgs.Empty);
			}
		}

		#endregion

		/// <summary>
		/// Appends a copy of the selected chunk and a matching combo entry without changing the
		/// selection. Example: with chunks 0 to 2 and chunk 1 selected, the copy becomes chunk 3,
		/// listed as 'Chunk # 3'.
		/// </summary>
		private void btnAdd_Click (object sender, System.EventArgs e)
		{
			list.Add(Copy(list[cmbChunkSelect.SelectedIndex]));
			cmbChunkSelect.Items.Add("Chunk # " + (list.Count - 1));
		}

		/// <summary>
		/// A new chunk with the same field values. Nested lists are copied chunk by chunk, so no
		/// edit of the copy reaches the chunk it came from.
		/// </summary>
		private static object Copy (object chunk)
		{
			// Requires a public parameterless constructor on the chunk type.
			object copy = Activator.CreateInstance (chunk.GetType ());
			foreach (FieldInfo fin in chunk.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
				object value = fin.GetValue (chunk);
				// A nested list gets a new H3Reflexive of the same closed type, filled with a
				// recursive copy of each item. Any other field's value is assigned to the copy as
				// it was read.
				if (fin.FieldType.IsGenericType && fin.FieldType.GetGenericTypeDefinition () == typeof (H3Reflexive<>)) {
					IList nested = (IList) Activator.CreateInstance (fin.FieldType);
					foreach (object item in (IList) value)
						nested.Add (Copy (item));
					value = nested;
				}
				fin.SetValue (copy, value);
			}
			return copy;
		}
	}
}
