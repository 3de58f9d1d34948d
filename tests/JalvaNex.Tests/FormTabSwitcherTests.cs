/*
 * Checks that FormTabSwitcher shows one added form per radio-button tab and hides the others. Two
 * forms are added and the first selected, the host is shown, and then the second tab is clicked;
 * DoEvents after each step lets queued messages run before visibility is asserted. Descendants
 * lazily walks the whole control tree, parent before children, to reach tabs nested at any depth.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class FormTabSwitcherTests
{
    [Fact]
    public void ClickingATabShowsItsPageAndHidesTheOther()
    {
        using (Form host = new Form())
        {
            FormTabSwitcher switcher = new FormTabSwitcher();
            host.Controls.Add(switcher);
            Form first = new Form { Text = "first" };
            Form second = new Form { Text = "second" };
            switcher.AddForm(first);
            switcher.AddForm(second);
            switcher.SelectPage(0);
            host.Show();
            Application.DoEvents();

            // Single throws if no tab, or more than one tab, carries this text.
            RadioButton secondTab = Descendants(switcher).OfType<RadioButton>().Single(t => t.Text == "second");
            secondTab.PerformClick();
            Application.DoEvents();

            Assert.Equal(1, switcher.SelectedIndex());
            Assert.True(second.Visible);
            Assert.False(first.Visible);
        }
    }

    internal static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control grandChild in Descendants(child))
            {
                yield return grandChild;
            }
        }
    }
}
