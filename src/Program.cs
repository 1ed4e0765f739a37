using System;
using System.Windows.Forms;
using Halo3Map.Data;

namespace MetaEditor
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(MainWindow(new Halo3Map.Map.Map(args[0])));
        }

        /// <summary>
        /// One window: the map's tags in a tree grouped by TagType, beside a MetaView that shows
        /// the chosen tag. Choosing a group shows no tag.
        /// </summary>
        public static Form MainWindow(Halo3Map.Map.Map map)
        {
            MetaView view = new MetaView { Dock = DockStyle.Fill };
            TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 220 };
            foreach (H3Tag tag in map.Tags)
            {
                TreeNode group = tree.Nodes[tag.TagType] ?? tree.Nodes.Add(tag.TagType, tag.TagType);
                group.Nodes.Add(tag.Name).Tag = tag;
            }
            tree.AfterSelect += (sender, e) => view.LoadNewTag(e.Node.Tag as H3Tag);
            Form form = new Form { Text = "MetaEditor - " + map.IO.Out.Path, Width = 800, Height = 600 };
            form.Controls.Add(view);
            form.Controls.Add(tree);
            return form;
        }
    }
}
