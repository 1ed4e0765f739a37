/*
 * Tests drive an Editor over the first weapon tag of a map, choosing chunks of the "Barrels"
 * reflexive and its nested "Modes" reflexive, reading and setting the inputs they show, then
 * saving and reopening to check what was written. The chunk chosen in each reflexive decides which
 * values the inputs show and which chunk an edit lands in. Each test disposes its Editor through a
 * using block.
 */
using System.Linq;
using System.Windows.Forms;
using Halo3Map.Plugins;
using MetaEditor.Controls;
using Xunit;

namespace MetaEditor.Tests
{
    public class ReflexiveTests
    {
        [Fact]
        public void ChunksShowTheirValuesAndExpandingMovesTheEditorsBelow()
        {
            using (Editor editor = new Editor())
            {
                editor.Choose(@"weapons\assault rifle");
                Reflexive barrels = editor.Reflexive("Barrels");
                Control projectile = Editor.Find(editor.View, "Projectile");
                // The Projectile editor's top is recorded before any expansion, so the later
                // checks measure how far expanding Barrels pushes it down.
                int below = projectile.Top;

                Editor.ChooseChunk(barrels, 0);
                Assert.Equal("upper", editor.Input("Name").Text);
                Editor.ChooseChunk(barrels, 1);
                Assert.Equal("lower", editor.Input("Name").Text);
                Assert.Equal("4", editor.Input("Rounds_Per_Shot").Text);
                Assert.Equal("none", editor.Input("Sound").Text);

                // Expanding Barrels should move Projectile down by more than 100 pixels.
                Editor.Click(barrels, "btnExpandContract");
                int expanded = barrels.Height;
                Assert.True(projectile.Top > below + 100);
                Reflexive modes = editor.Reflexive("Modes");
                Editor.ChooseChunk(modes, 0);
                Assert.Equal("spray", editor.Input("Title").Text);
                Editor.Click(modes, "btnExpandContract");
                // 41 is the height the test later expects for a contracted reflexive, so a larger
                // height here means Modes expanded.
                Assert.True(modes.Height > 41);
                // Expanding the nested Modes must also grow its parent Barrels, while Projectile
                // stays directly below Barrels.
                Assert.True(barrels.Height > expanded);
                Assert.Equal(barrels.Bottom, projectile.Top);

                // Contracting the inner reflexive first and then the outer one must bring both
                // back to 41 and leave Projectile flush with Barrels.
                Editor.Click(modes, "btnExpandContract");
                Assert.Equal(41, modes.Height);
                Editor.Click(barrels, "btnExpandContract");
                Assert.Equal(41, barrels.Height);
                Assert.Equal(barrels.Bottom, projectile.Top);
            }
        }

        [Fact]
        public void SavingWritesTheChunkShownAndItsNestedChunk()
        {
            using (Editor editor = new Editor())
            {
                editor.Choose(@"weapons\assault rifle");
                // Barrels chunk 1 is chosen before Modes, so the Modes edit goes to barrel 1's
                // nested chunk. Barrel 0 must keep its Spread of 0.5 and its mode 1 Burst of 3.
                Editor.ChooseChunk(editor.Reflexive("Barrels"), 1);
                Editor.ChooseChunk(editor.Reflexive("Modes"), 0);
                editor.Input("Spread").Text = "3.5";
                ((ComboBox)editor.Input("Sound")).SelectedIndex = 2;
                editor.Input("Burst").Text = "12";
                editor.Save();

                Weapon saved = (Weapon)editor.Reopen().Tags[0];
                Assert.Equal(3.5f, saved.Barrels[1].Spread);
                Assert.Equal(2, saved.Barrels[1].Sound.Index);
                Assert.Equal(12, saved.Barrels[1].Modes[0].Burst);
                Assert.Equal(0.5f, saved.Barrels[0].Spread);
                Assert.Equal(3, saved.Barrels[0].Modes[1].Burst);
            }
        }

        [Fact]
        public void AnAddedChunkIsACopyThatSavesApartFromItsSource()
        {
            using (Editor editor = new Editor())
            {
                editor.Choose(@"weapons\assault rifle");
                Reflexive barrels = editor.Reflexive("Barrels");
                Editor.ChooseChunk(barrels, 0);
                // Adding while chunk 0 is shown should append a third entry labelled "Chunk # 2"
                // that starts with chunk 0's values ("upper").
                Editor.Click(barrels, "btnAdd");
                ComboBox chunks = (ComboBox)Editor.Part(barrels, "cmbChunkSelect");
                Assert.Equal("Chunk # 2", chunks.Items[2]);

                Editor.ChooseChunk(barrels, 2);
                Assert.Equal("upper", editor.Input("Name").Text);
                editor.Input("Name").Text = "copy";
                Editor.ChooseChunk(editor.Reflexive("Modes"), 1);
                editor.Input("Burst").Text = "5";
                editor.Save();

                Halo3Map.Map.Map map = editor.Reopen();
                Weapon saved = (Weapon)map.Tags[0];
                // Editing the copy and its nested mode must leave barrel 0 unchanged. The second
                // tag and the total tag count of 3 must also be unaffected.
                Assert.Equal(new[] { "upper", "lower", "copy" }, saved.Barrels.Select(b => b.Name));
                Assert.Equal(5, saved.Barrels[2].Modes[1].Burst);
                Assert.Equal(3, saved.Barrels[0].Modes[1].Burst);
                Assert.Equal("Pistol", ((Weapon)map.Tags[1]).Display_Name);
                Assert.Equal(3, map.Tags.Count);
            }
        }
    }
}
