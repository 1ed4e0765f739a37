/*
 * Shows one H3Tag as an editable form built by reflection: public instance fields of the types it
 * handles each become a row control in metaEditorPanel1, picked by field type and labelled with
 * the field name. LoadNewTag is the entry point. It updates the header labels, then either
 * rebuilds every row through LoadControls when the tag type changes, or pushes fresh values into
 * the existing rows through ReloadValues when it does not. Both fill the shared fields array,
 * which Save walks to copy each row's value back into the tag, pairing rows to fields by control
 * class and ReturnName. The Save button then writes the tag to its map's output stream, and the
 * panel's context menu saves a JPEG snapshot of the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using Halo3Map.Data;

namespace MetaEditor
{
    public partial class MetaView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the header with the three labels and the Save button, and the
        /// editor panel that fills the rest and carries the screen-shot context menu.
        /// </summary>
        public MetaView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tag currently on show. LoadNewTag sets it, and LoadControls, ReloadValues, Save and
        /// the Save button all read it.
        /// </summary>
        public H3Tag tag;
        /// <summary>
        /// Filled by LoadControls and ReloadValues. Save only reads it and does not fetch the
        /// fields itself, so one of those two must have run first.
        /// </summary>
        public FieldInfo[] fields;

        /// <summary>
        /// Starts empty, so the first tag with a non-empty TagType takes the full LoadControls path
        /// instead of ReloadValues.
        /// </summary>
        public string lastTagType = "";

        /// <summary>
        /// A null Tag resets only the header labels. The rows built for the previous tag stay in
        /// the panel and lastTagType keeps its old value, so a later tag of that same type still
        /// goes through ReloadValues.
        /// </summary>
        public void LoadNewTag(H3Tag Tag)
        {
            tag = Tag;

            if (tag != null)
            {
                // The labels keep the prefixes from the designer text and append the tag's type,
                // version and author.
                lblPluginType.Text = "CS Plugin - " + tag.TagType;
                lblVersion.Text = "Version: " + tag.Version;
                lblAuthor.Text = "Author: " + tag.Author;
            }

            else
            {
                lblPluginType.Text = "CS Plugin -";
                lblVersion.Text = "Version:";
                lblAuthor.Text = "Author:";
            }

            if (tag != null)
            {
                // With the same TagType, the existing rows are reused and only their values are
                // refreshed. With a new type, the rows are thrown away and rebuilt. For example,
                // two tags of one type loaded in a row trigger one rebuild and then one reload.
                if (lastTagType == tag.TagType)
                    ReloadValues();
                else
                {
                    // The control stays hidden while LoadControls clears and adds the rows one at
                    // a time, and is shown again once it returns.
                    this.Hide();
                    LoadControls();
                    this.Show();
                }

                // Recorded after either path, so the next call compares against the tag just
                // shown.
                lastTagType = tag.TagType;
            }
        }

        /// <summary>
        /// Rebuilds every row from scratch. The panel is cleared before the null check, so a null
        /// tag leaves it empty. Fields whose type matches no branch get no row.
        /// </summary>
        public void LoadControls()
        {
            metaEditorPanel1.ClearControls();
            if (tag == null)
                return;
            // The FieldInfo array is kept in the fields member. Rows are added in the order
            // GetFields returns.
            fields = tag.GetType().GetFields(
                BindingFlags.Instance | BindingFlags.Public);
            // Each field type matches at most one branch across the three separate if chains
            // below: byte, then char through the enums, then char[] through reflexives.
            foreach (FieldInfo field in fields)
            {
                if (field.FieldType == typeof(byte))
                {
                    // The row label is the field name with underscores turned into spaces, so a
                    // field named Max_Health is shown as "Max Health".
                    Controls.Byte byt = new Controls.Byte((byte)field.GetValue(tag), field.Name.Replace('_', ' '));
                    byt.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(byt);
                    // After an Add, Count - 1 indexes the row just added; for the third row, Count
                    // is 3 and index 2 is used. BringToFront on a top-docked control makes
                    // WinForms dock it after the others, so each new row lands below the earlier
                    // ones.
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                // A single char field shares the String control with string and char[] fields.
                if (field.FieldType == typeof(char))
                {
                    MetaEditor.Controls.String str = new Controls.String((char)field.GetValue(tag), field.Name.Replace('_', ' '));
                    str.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(str);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(short))
                {

                    MetaEditor.Controls.Short shrt = new Controls.Short((short)field.GetValue(tag), field.Name.Replace('_', ' '));
                    shrt.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(shrt);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(ushort))
                {
                    // ushort also goes into a Short control. ReloadValues later reads the
                    // control's type member to choose between short and ushort.
                    MetaEditor.Controls.Short shrt = new Controls.Short((ushort)field.GetValue(tag), field.Name.Replace('_', ' '));
                    shrt.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(shrt);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(int))
                {
                    MetaEditor.Controls.Int it = new Controls.Int((int)field.GetValue(tag), field.Name.Replace('_', ' '));
                    it.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(it);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(uint))
                {
                    // The Int control serves int, uint, long and ulong fields. Each branch unboxes
                    // with the field's exact type, because unboxing to any other value type throws
                    // InvalidCastException.
                    MetaEditor.Controls.Int it = new Controls.Int((uint)field.GetValue(tag), field.Name.Replace('_', ' '));
                    it.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(it);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(long))
                {
                    MetaEditor.Controls.Int it = new Controls.Int((long)field.GetValue(tag), field.Name.Replace('_', ' '));
                    it.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(it);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(ulong))
                {
                    MetaEditor.Controls.Int it = new Controls.Int((ulong)field.GetValue(tag), field.Name.Replace('_', ' '));
                    it.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(it);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(double))
                {
                    // The Float control serves both double and float fields.
                    MetaEditor.Controls.Float flt = new Controls.Float((double)field.GetValue(tag), field.Name.Replace('_', ' '));
                    flt.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(flt);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(float))
                {
                    MetaEditor.Controls.Float flt = new Controls.Float((float)field.GetValue(tag), field.Name.Replace('_', ' '));
                    flt.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(flt);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType.IsEnum)
                {
                    // Enum rows are chosen by the enum's underlying type. A boxed enum can be
                    // unboxed directly to that integral type. Enums backed by sbyte, ushort, uint
                    // or ulong match none of the four branches and get no row.
                    Type type = Enum.GetUnderlyingType(field.FieldType);

                    if (type == typeof(byte))
                    {
                        // The control receives the current value together with every name of the
                        // enum type from Enum.GetNames.
                        MetaEditor.Controls.Enum en = new Controls.Enum((byte)field.GetValue(tag), Enum.GetNames(field.FieldType), field.Name.Replace('_', ' '));
                        en.Dock = DockStyle.Top;
                        metaEditorPanel1.PanelControls.Add(en);
                        metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                    }
                    else if (type == typeof(short))
                    {
                        MetaEditor.Controls.Enum en = new Controls.Enum((short)field.GetValue(tag), Enum.GetNames(field.FieldType), field.Name.Replace('_', ' '));
                        en.Dock = DockStyle.Top;
                        metaEditorPanel1.PanelControls.Add(en);
                        metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                    }
                    else if (type == typeof(int))
                    {
                        MetaEditor.Controls.Enum en = new Controls.Enum((int)field.GetValue(tag), Enum.GetNames(field.FieldType), field.Name.Replace('_', ' '));
                        en.Dock = DockStyle.Top;
                        metaEditorPanel1.PanelControls.Add(en);
                        metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                    }
                    else if (type == typeof(long))
                    {
                        MetaEditor.Controls.Enum en = new Controls.Enum((long)field.GetValue(tag), Enum.GetNames(field.FieldType), field.Name.Replace('_', ' '));
                        en.Dock = DockStyle.Top;
                        metaEditorPanel1.PanelControls.Add(en);
                        metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                    }
                }
                // char[] and string fields use the String control too. byte[] fields are caught by
                // an empty branch, so they get no row and Save leaves them untouched.
                if (field.FieldType == typeof(char[]))
                {
                    Controls.String str = new Controls.String((char[])field.GetValue(tag), field.Name.Replace('_', ' '));
                    str.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(str);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(byte[]))
                {

                }

                else if (field.FieldType == typeof(string))
                {
                    Controls.String str = new Controls.String((string)field.GetValue(tag), field.Name.Replace('_', ' '));
                    str.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(str);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(Bitmask8))
                {
                    // All three bitmask widths convert to the common Bitmask type, so one Bitmask
                    // control takes its Flags and Options. Save reads the control's type member to
                    // pick the width again.
                    Bitmask b = (Bitmask8)field.GetValue(tag);
                    Controls.Bitmask bitmask = new MetaEditor.Controls.Bitmask(b.Flags, b.Options, field.Name.Replace('_', ' '));
                    bitmask.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(bitmask);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }
                else if (field.FieldType == typeof(Bitmask16))
                {
                    Bitmask b = (Bitmask16)field.GetValue(tag);
                    Controls.Bitmask bitmask = new MetaEditor.Controls.Bitmask(b.Flags, b.Options, field.Name.Replace('_', ' '));
                    bitmask.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(bitmask);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }
                else if (field.FieldType == typeof(Bitmask32))
                {
                    Bitmask b = (Bitmask32)field.GetValue(tag);
                    Controls.Bitmask bitmask = new MetaEditor.Controls.Bitmask(b.Flags, b.Options, field.Name.Replace('_', ' '));
                    bitmask.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(bitmask);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(StringID))
                {
                    // Only the id's Index goes into the control, together with the tag's Map.
                    StringID s = ((StringID)field.GetValue(tag));
                    MetaEditor.Controls.StringID id = new Controls.StringID(s.Index, field.Name.Replace('_', ' '), tag.Map);
                    id.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(id);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType == typeof(TagReference))
                {
                    // The control gets the reference's Ident and the tag's Map.
                    TagReference t = ((TagReference)field.GetValue(tag));
                    Controls.Ident id = new Controls.Ident(t.Ident, field.Name.Replace('_', ' '), tag.Map);
                    id.Dock = DockStyle.Top;
                    metaEditorPanel1.PanelControls.Add(id);
                    metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                }

                else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(H3Reflexive<>))
                {
                    // Any H3Reflexive<> field is handled through IList, whatever its element type.
                    IList list = ((IList)field.GetValue(tag));
                    if (list.Count != 0)
                    {
                        MetaEditor.Controls.Reflexive r = new Controls.Reflexive(list, field.Name.Replace('_', ' '), tag.Map);
                        r.Dock = DockStyle.Top;
                        metaEditorPanel1.PanelControls.Add(r);
                        metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                    }
                    else
                    {
                        // An empty list gets a control built from the name alone; Save copes with
                        // this case.
                        MetaEditor.Controls.Reflexive r = new Controls.Reflexive(field.Name.Replace('_', ' '));
                        r.Dock = DockStyle.Top;
                        metaEditorPanel1.PanelControls.Add(r);
                        metaEditorPanel1.PanelControls[metaEditorPanel1.PanelControls.Count - 1].BringToFront();
                    }
                }
            }
            // Calls the panel's resize handler directly, with a null sender and null arguments, so
            // the layout runs once after all rows are in place.
            metaEditorPanel1.MetaEditorPanel_Resize(null, null);
        }

        /// <summary>
        /// Only refreshes rows that already exist and never adds or removes any. Each field is
        /// paired with the row whose control class and ReturnName match it, and fields without such
        /// a row are skipped.
        /// </summary>
        public void ReloadValues()
        {
            if (tag == null)
                return;
            // Refreshed so that a following Save walks the FieldInfo array of the tag now shown.
            fields = tag.GetType().GetFields(
                BindingFlags.Instance | BindingFlags.Public);

            foreach (FieldInfo field in fields)
            {
                // Every field scans every row, so the work grows with the number of fields times
                // the number of rows.
                foreach (Control control in metaEditorPanel1.PanelControls)
                {
                    // Control classes are compared exactly with GetType() ==, so a subclass of any
                    // row control would match no branch.
                    if (control.GetType() == typeof(Controls.Byte) && ((Controls.Byte)control).ReturnName() == field.Name)
                    {
                        ((Controls.Byte)control).Reload((byte)field.GetValue(tag));
                    }

                    else if (control.GetType() == typeof(Controls.Short) && ((Controls.Short)control).ReturnName() == field.Name)
                    {
                        // The control's type member picks the unboxing cast, which must match the
                        // field's real type.
                        if (((Controls.Short)control).type == typeof(short))
                        {
                            ((Controls.Short)control).Reload((short)field.GetValue(tag));
                        }

                        else if (((Controls.Short)control).type == typeof(ushort))
                        {
                            ((Controls.Short)control).Reload((ushort)field.GetValue(tag));
                        }
                    }

                    else if (control.GetType() == typeof(Controls.Int) && ((Controls.Int)control).ReturnName() == field.Name)
                    {
                        if (((Controls.Int)control).type == typeof(int))
                        {
                            ((Controls.Int)control).Reload((int)field.GetValue(tag));
                        }

                        else if (((Controls.Int)control).type == typeof(uint))
                        {
                            ((Controls.Int)control).Reload((uint)field.GetValue(tag));
                        }

                        else if (((Controls.Int)control).type == typeof(long))
                        {
                            ((Controls.Int)control).Reload((long)field.GetValue(tag));
                        }

                        else if (((Controls.Int)control).type == typeof(ulong))
                        {
                            ((Controls.Int)control).Reload((ulong)field.GetValue(tag));
                        }
                    }

                    else if (control.GetType() == typeof(Controls.Float) && ((Controls.Float)control).ReturnName() == field.Name)
                    {
                        if (((Controls.Float)control).type == typeof(float))
                        {
                            ((Controls.Float)control).Reload((float)field.GetValue(tag));
                        }

                        else if (((Controls.Float)control).type == typeof(double))
                        {
                            ((Controls.Float)control).Reload((double)field.GetValue(tag));
                        }
                    }

                    else if (control.GetType() == typeof(Controls.Enum) && ((Controls.Enum)control).ReturnName() == field.Name)
                    {

                        // The enum's names are fetched again and passed with the value, so the
                        // row's list comes from the current field's enum type.
                        if (((Controls.Enum)control).type == typeof(byte))
                        {
                            ((Controls.Enum)control).Reload((byte)field.GetValue(tag), Enum.GetNames(field.FieldType));
                        }

                        else if (((Controls.Enum)control).type == typeof(short))
                        {
                            ((Controls.Enum)control).Reload((short)field.GetValue(tag), Enum.GetNames(field.FieldType));
                        }

                        else if (((Controls.Enum)control).type == typeof(int))
                        {
                            ((Controls.Enum)control).Reload((int)field.GetValue(tag), Enum.GetNames(field.FieldType));
                        }

                        else if (((Controls.Enum)control).type == typeof(long))
                        {
                            ((Controls.Enum)control).Reload((long)field.GetValue(tag), Enum.GetNames(field.FieldType));
                        }
                    }

                    else if (control.GetType() == typeof(Controls.String) && ((Controls.String)control).ReturnName() == field.Name)
                    {
                        // One String control serves string, char and char[] fields, and its type
                        // member selects which cast applies.
                        if (((Controls.String)control).type == typeof(string))
                        {
                            ((Controls.String)control).Reload((string)field.GetValue(tag));
                        }

                        else if (((Controls.String)control).type == typeof(char))
                        {
                            ((Controls.String)control).Reload((char)field.GetValue(tag));
                        }

                        else if (((Controls.String)control).type == typeof(char[]))
                        {
                            ((Controls.String)control).Reload((char[])field.GetValue(tag));
                        }
                    }

                    else if (control.GetType() == typeof(Controls.Bitmask) && ((Controls.Bitmask)control).ReturnName() == field.Name)
                    {
                        // One cast to Bitmask covers the 8-, 16- and 32-bit fields, because
                        // LoadControls assigns each of them to Bitmask.
                        Bitmask b = (Bitmask)field.GetValue(tag);
                        ((Controls.Bitmask)control).Reload(b.Flags, b.Options);
                    }

                    else if (control.GetType() == typeof(Controls.StringID) && ((Controls.StringID)control).ReturnName() == field.Name)
                    {
                        // Only the Index is handed over, as in LoadControls.
                        StringID s = ((StringID)field.GetValue(tag));
                        ((Controls.StringID)control).Reload(s.Index);
                    }

                    else if (control.GetType() == typeof(Controls.Ident) && ((Controls.Ident)control).ReturnName() == field.Name)
                    {
                        TagReference t = ((TagReference)field.GetValue(tag));
                        ((Controls.Ident)control).Reload(t.Ident);
                    }

                    else if (control.GetType() == typeof(Controls.Reflexive) && ((Controls.Reflexive)control).ReturnName() == field.Name)
                    {
                        // The list may be empty here. Reload receives it as it is.
                        IList list = ((IList)field.GetValue(tag));
                        ((Controls.Reflexive)control).Reload(list);
                    }
                }
            }

        }

        /// <summary>
        /// Save must run before Write, so the edits in the rows are already in the tag's fields
        /// when it is written to the map's output stream.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (tag == null)
                return;
            Save();
            tag.Write(tag.Map.IO.Out);
            MessageBox.Show("Success", "Done");
        }

        /// <summary>
        /// The reverse of ReloadValues: each row's value is written back into the tag field paired
        /// with it by control class and ReturnName. Fields without a row keep their current values.
        /// </summary>
        public void Save()
        {
            foreach (FieldInfo field in fields)
            {
                foreach (Control control in metaEditorPanel1.PanelControls)
                {
                    if (control.GetType() == typeof(Controls.Byte) && ((Controls.Byte)control).ReturnName() == field.Name)
                    {
                        field.SetValue(tag, ((Controls.Byte)control).ReturnValue());
                    }

                    else if (control.GetType() == typeof(Controls.Short) && ((Controls.Short)control).ReturnName() == field.Name)
                    {
                        field.SetValue(tag, ((Controls.Short)control).ReturnValue());
                    }

                    else if (control.GetType() == typeof(Controls.Int) && ((Controls.Int)control).ReturnName() == field.Name)
                    {
                        field.SetValue(tag, ((Controls.Int)control).ReturnValue());
                    }

                    else if (control.GetType() == typeof(Controls.Float) && ((Controls.Float)control).ReturnName() == field.Name)
                    {
                        field.SetValue(tag, ((Controls.Float)control).ReturnValue());
                    }

                    else if (control.GetType() == typeof(Controls.Enum) && ((Controls.Enum)control).ReturnName() == field.Name)
                    {
                        // Separate ifs are used here, but the control holds one type, so at most
                        // one Return*Value call runs.
                        if (((Controls.Enum)control).type == typeof(byte))
                        {
                            field.SetValue(tag, ((Controls.Enum)control).ReturnByteValue());
                        }

                        if (((Controls.Enum)control).type == typeof(short))
                        {
                            field.SetValue(tag, ((Controls.Enum)control).ReturnShortValue());
                        }

                        if (((Controls.Enum)control).type == typeof(int))
                        {
                            field.SetValue(tag, ((Controls.Enum)control).ReturnIntValue());
                        }

                        if (((Controls.Enum)control).type == typeof(long))
                        {
                            field.SetValue(tag, ((Controls.Enum)control).ReturnLongValue());
                        }
                    }

                    else if (control.GetType() == typeof(Controls.String) && ((Controls.String)control).ReturnName() == field.Name)
                    {
                        if (((Controls.String)control).type == typeof(string))
                        {
                            field.SetValue(tag, ((Controls.String)control).ReturnStringValue());
                        }

                        else if (((Controls.String)control).type == typeof(char))
                        {
                            field.SetValue(tag, ((Controls.String)control).ReturnCharValue());
                        }

                        else if (((Controls.String)control).type == typeof(char[]))
                        {
                            field.SetValue(tag, ((Controls.String)control).ReturnCharArrayValue());
                        }
                    }

                    else if (control.GetType() == typeof(Controls.Bitmask) && ((Controls.Bitmask)control).ReturnName() == field.Name)
                    {
                        // The current bitmask is read from the field and only its value is
                        // replaced, then SetValue stores it back. Writing it back is what puts the
                        // change in the field whether GetValue returned a copy or a reference.
                        if (((Controls.Bitmask)control).type == typeof(byte))
                        {
                            Bitmask8 b = (Bitmask8)field.GetValue(tag);
                            // The cast narrows the control's value to the byte width of this
                            // field. The 16-bit branch narrows to short the same way.
                            b.value = (byte)((Controls.Bitmask)control).ReturnValue();
                            field.SetValue(tag, b);
                        }

                        else if (((Controls.Bitmask)control).type == typeof(short))
                        {
                            Bitmask16 b = (Bitmask16)field.GetValue(tag);
                            b.value = (short)((Controls.Bitmask)control).ReturnValue();
                            field.SetValue(tag, b);
                        }

                        else if (((Controls.Bitmask)control).type == typeof(int))
                        {
                            Bitmask32 b = (Bitmask32)field.GetValue(tag);
                            b.value = ((Controls.Bitmask)control).ReturnValue();
                            field.SetValue(tag, b);
                        }
                    }

                    else if (control.GetType() == typeof(Controls.StringID) && ((Controls.StringID)control).ReturnName() == field.Name)
                    {
                        // The StringID and Ident rows hand back the whole value to store, not just
                        // the index or ident they were built with.
                        field.SetValue(tag, ((Controls.StringID)control).ReturnValue());
                    }

                    else if (control.GetType() == typeof(Controls.Ident) && ((Controls.Ident)control).ReturnName() == field.Name)
                    {
                        field.SetValue(tag, ((Controls.Ident)control).ReturnValue());
                    }

                    else if (control.GetType() == typeof(Controls.Reflexive) && ((Controls.Reflexive)control).ReturnName() == field.Name)
                    {
                        // The placeholder of an empty list holds no list, so the tag keeps its own.
                        field.SetValue(tag, ((Controls.Reflexive)control).ReturnValue() ?? field.GetValue(tag));
                    }
                }
            }

        }

        /// <summary>
        /// Saves a JPEG image of the editor panel to a file the user picks. The dialog is disposed
        /// whether or not a file was chosen.
        /// </summary>
        private void screenShotMetaEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog o = new SaveFileDialog();
            o.Filter = "JPEG Image (*.jpg)|*.jpg";
            if (o.ShowDialog() == DialogResult.OK)
            {
                // The bitmap has the panel's current size; at the designer size of 549 by 332 the
                // image is 549 by 332 pixels. Rows outside that area do not appear in it.
                Bitmap bmp = new Bitmap(metaEditorPanel1.Width, metaEditorPanel1.Height);
                metaEditorPanel1.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                // The Jpeg format is passed explicitly, so the file is JPEG data whatever
                // extension the user types.
                bmp.Save(o.FileName, ImageFormat.Jpeg);
                bmp.Dispose();
            }
            o.Dispose();
        }
    }
}
