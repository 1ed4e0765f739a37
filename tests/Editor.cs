using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MetaEditor;
using MetaEditor.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MetaEditor.Tests
{
    /// <summary>
    /// The program's window on a copy of stubs/sample.map, with the tree and the MetaView that
    /// Program joins.
    /// </summary>
    public sealed class Editor : IDisposable
    {
        public readonly string Path = System.IO.Path.GetTempFileName();
        public readonly Form Window;
        public readonly MetaView View;
        private readonly TreeView tree;

        public Editor()
        {
            File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.map"), Path, true);
            Window = Program.MainWindow(new Halo3Map.Map.Map(Path));
            View = Window.Controls.OfType<MetaView>().Single();
            tree = Window.Controls.OfType<TreeView>().Single();
            Window.Show();
        }

        /// <summary>
        /// Chooses the tree node with this text: a tag's name or a TagType.
        /// </summary>
        public void Choose(string node)
        {
            tree.SelectedNode = tree.Nodes.Find(node, false).FirstOrDefault()
                ?? tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).Single(n => n.Text == node);
        }

        public string Label(string name)
        {
            return View.Controls.Find(name, true).Single().Text;
        }

        /// <summary>
        /// The editor of the field with this name, wherever it is nested.
        /// </summary>
        public static Control Find(Control root, string field)
        {
            foreach (Control control in root.Controls)
            {
                if (((control as Field)?.ReturnName() ?? (control as Reflexive)?.ReturnName()) == field)
                    return control;
                Control found = Find(control, field);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The text box, combo box or check box panel of a field's editor.
        /// </summary>
        public Control Input(string field)
        {
            return Find(View, field).Controls[1];
        }

        public Reflexive Reflexive(string field)
        {
            return (Reflexive)Find(View, field);
        }

        /// <summary>
        /// A control of the reflexive's header: its buttons and chunk selector.
        /// </summary>
        public static Control Part(Reflexive reflexive, string name)
        {
            return reflexive.Controls["panel1"].Controls[name];
        }

        public static void Click(Reflexive reflexive, string button)
        {
            ((Button)Part(reflexive, button)).PerformClick();
        }

        public static void ChooseChunk(Reflexive reflexive, int chunk)
        {
            ((ComboBox)Part(reflexive, "cmbChunkSelect")).SelectedIndex = chunk;
        }

        /// <summary>
        /// Runs MetaView's Save and writes the tag into the map file, as the Save button does.
        /// </summary>
        public void Save()
        {
            View.Save();
            View.tag.Write(View.tag.Map.IO.Out);
        }

        public Halo3Map.Map.Map Reopen()
        {
            return new Halo3Map.Map.Map(Path);
        }

        public void Dispose()
        {
            Window.Dispose();
            File.Delete(Path);
        }
    }
}
