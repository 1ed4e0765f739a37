/*
 * Drives the program's window through Editor, which works on a temporary copy of the sample map.
 * Each test chooses tree nodes, reads or sets the input controls of field editors, and for saves
 * calls Editor.Save, then reopens the file with a new Map to check what was written. Every test
 * builds and disposes its own Editor, so no state passes between tests.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Halo3Map.Data;
using Halo3Map.Plugins;
using MetaEditor.Controls;
using Xunit;

namespace MetaEditor.Tests
{
    public class MetaViewTests
    {
        [Fact]
        public void ChoosingATagShowsItsHeaderAndOneEditorPerFieldInOrder()
        {
            using (Editor editor = new Editor())
            {
                editor.Choose(@"weapons\assault rifle");

                Assert.Equal("CS Plugin - weap", editor.Label("lblPluginType"));
                Assert.Equal("Version: 1.2", editor.Label("lblVersion"));
                Assert.Equal("Author: MetaEditor samples", editor.Label("lblAuthor"));
                // Controls[0] is the client panel that MetaEditorPanel's constructor adds, which
                // holds the editors; ordered by Top, they must match the order of Weapon's public
                // fields.
                Control[] editors = editor.View.Controls.Find("metaEditorPanel1", true).Single()
                    .Controls[0].Controls.Cast<Control>().OrderBy(c => c.Top).ToArray();
                Assert.Equal(typeof(Weapon).GetFields().Select(f => f.Name),
                    editors.Select(c => (c as Field)?.ReturnName() ?? ((Reflexive)c).ReturnName()));
                Assert.Equal("Assault Rifle", editor.Input("Display_Name").Text);
                // 3000000000 is above int.MaxValue; it shows whole because Number keeps Price's
                // uint type.
                Assert.Equal("3000000000", editor.Input("Price").Text);
                Assert.Equal("Automatic", editor.Input("Trigger_Mode").Text);
                // There are four boxes, one per option, though a Bitmask8 has eight flags; they
                // show bits 0 to 3.
                Assert.Equal(new[] { true, false, true, false },
                    editor.Input("Weapon_Flags").Controls.Cast<CheckBox>().Select(c => c.Checked));
                Assert.Equal(@"proj - projectiles\rocket", editor.Input("Projectile").Text);
                Assert.False(editor.Reflexive("Attachments").Enabled);
                Assert.True(editor.Reflexive("Barrels").Enabled);
            }
        }

        [Fact]
        public void ATagOfTheSameTypeRefillsTheEditorsAnotherTypeRebuildsThemAndAGroupResetsTheHeader()
        {
            using (Editor editor = new Editor())
            {
                editor.Choose(@"weapons\assault rifle");
                Control name = editor.Input("Display_Name");

                editor.Choose(@"weapons\pistol");
                // Same instance: a tag of the same TagType reloads the existing editors instead of
                // building new ones.
                Assert.Same(name, editor.Input("Display_Name"));
                Assert.Equal("Pistol", name.Text);
                Assert.Equal("Single", editor.Input("Trigger_Mode").Text);
                Assert.Equal("pistol_fire", editor.Input("Fire_Sound").Text);

                editor.Choose(@"projectiles\rocket");
                Assert.Null(Editor.Find(editor.View, "Display_Name"));
                Assert.Equal("rocket_launch", editor.Input("Sound").Text);
                Assert.Equal("Laser", editor.Input("Guidance").Text);

                // A group node has no Tag, so LoadNewTag gets null and the header labels lose
                // their values.
                editor.Choose("weap");
                Assert.Equal("CS Plugin -", editor.Label("lblPluginType"));
                Assert.Equal("Version:", editor.Label("lblVersion"));
                Assert.Equal("Author:", editor.Label("lblAuthor"));
            }
        }

        [Fact]
        public void SavedValuesReachTheMapFileAndTheOtherTagsStayAsTheyWere()
        {
            using (Editor editor = new Editor())
            {
                editor.Choose(@"weapons\assault rifle");
                editor.Input("Display_Name").Text = "Assault Rifle Mark Two";
                editor.Input("Grade").Text = "A";
                editor.Input("Code").Text = "AR";
                // 65535 fits only a ushort and 4000000000 only a uint, so these pass only if
                // Number converts to the field's own type.
                editor.Input("Heat_Limit").Text = "65535";
                editor.Input("Price").Text = "4000000000";
                editor.Input("Rate_Of_Fire").Text = "7.25";
                editor.Input("Range").Text = "0.1";
                ((ComboBox)editor.Input("Trigger_Mode")).SelectedIndex = 1;
                ((CheckBox)editor.Input("Weapon_Flags").Controls[1]).Checked = true;
                ((ComboBox)editor.Input("Projectile")).SelectedIndex = 1;
                editor.Save();

                Halo3Map.Map.Map map = editor.Reopen();
                Weapon saved = (Weapon)map.Tags[0];
                Assert.Equal("Assault Rifle Mark Two", saved.Display_Name);
                Assert.Equal('A', saved.Grade);
                Assert.Equal("AR", new string(saved.Code));
                Assert.Equal(65535, saved.Heat_Limit);
                Assert.Equal(4000000000, saved.Price);
                Assert.Equal(7.25f, saved.Rate_Of_Fire);
                Assert.Equal(0.1, saved.Range);
                Assert.Equal(Trigger.Burst, saved.Trigger_Mode);
                // Ticking box 1 adds 2 to bits 0 and 2 (5 + 2 = 7); 7 also shows that bits 4 to 7,
                // which no box shows, were clear.
                Assert.Equal(7, saved.Weapon_Flags.value);
                // Combo index 1 is map.Tags[1], the pistol, and the reference stores its ident, 2,
                // not the index.
                Assert.Equal(2, saved.Projectile.Ident);
                // The untouched chunks and the other two tags must survive WriteTag replacing this
                // tag's lines.
                Assert.Equal(2, saved.Barrels.Count);
                Assert.Equal("Pistol", ((Weapon)map.Tags[1]).Display_Name);
                Assert.Equal(Guidance.Laser, ((Projectile)map.Tags[2]).Guidance);
            }
        }

        [Fact]
        public void EachKindOfFieldGoesBackWithItsOwnType()
        {
            using (Editor editor = new Editor())
            {
                editor.Choose(@"projectiles\rocket");
                // 18446744073709551615 is ulong.MaxValue, beyond any long, so Seed must convert as
                // a ulong.
                editor.Input("Lifetime_Ticks").Text = "-5";
                editor.Input("Seed").Text = "18446744073709551615";
                ((ComboBox)editor.Input("Team")).SelectedIndex = 1;
                ((ComboBox)editor.Input("Impact")).SelectedIndex = 0;
                ((ComboBox)editor.Input("Guidance")).SelectedIndex = 1;
                ((ComboBox)editor.Input("Sound")).SelectedIndex = 1;
                ((CheckBox)editor.Input("Collision").Controls[2]).Checked = true;
                ((CheckBox)editor.Input("Effects").Controls[0]).Checked = false;
                editor.Save();

                Projectile saved = (Projectile)editor.Reopen().Tags[2];
                Assert.Equal(-5, saved.Lifetime_Ticks);
                Assert.Equal(ulong.MaxValue, saved.Seed);
                Assert.Equal(Team.Red, saved.Team);
                Assert.Equal(Impact.Bounce, saved.Impact);
                // Enum editors return the combo index: index 1 of None, Heat, Laser is Heat.
                Assert.Equal(Guidance.Heat, saved.Guidance);
                // 7 is bits 0 to 2, so box 2 (value 4) joins the Walls and Units bits already set;
                // 8 is bit 3, left after Trail, bit 0, is unticked.
                Assert.Equal(7, saved.Collision.value);
                Assert.Equal(8, saved.Effects.value);
                Assert.Equal(1, saved.Sound.Index);
            }
        }

        [Fact]
        public void SaveWithNoTagChosenWritesNothing()
        {
            using (Editor editor = new Editor())
            {
                editor.Choose(@"weapons\assault rifle");
                editor.Input("Rounds").Text = "1";
                editor.Choose("weap");
                // This is read with no tag shown; clicking Save now must not write the unsaved
                // Rounds edit or anything else.
                string before = File.ReadAllText(editor.Path);

                ((Button)editor.View.Controls.Find("btnSave", true)[0]).PerformClick();

                Assert.Equal(before, File.ReadAllText(editor.Path));
            }
        }
    }
}
