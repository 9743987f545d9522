/*
 * Checks TabIndexer on a form holding a panel. Each container's children are numbered from 0 by
 * bottom edge, then left to right, and controls at the same position share an index. Calling it on
 * one control with a start value gives that control the start value and its children the numbers
 * that follow.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class TabIndexerTests
    {
        /// <summary>
        /// Every control is 100 by 20, so its bottom edge is y + 20.
        /// </summary>
        private static Control Add(Control parent, int x, int y)
        {
            Control control = new Control { Bounds = new Rectangle(x, y, 100, 20) };
            parent.Controls.Add(control);
            return control;
        }

        [Fact]
        public void FormIsNumberedByBottomEdgeThenLeftToRight()
        {
            Form form = new Form { Size = new Size(600, 200) };
            Control panel = new Panel { Bounds = new Rectangle(10, 60, 300, 100) };
            form.Controls.Add(panel);
            Control right = Add(panel, 150, 10), left = Add(panel, 10, 10);
            // The lower bottom edge comes later even when it stands further left.
            Control lower = Add(form, 10, 12), upper = Add(form, 450, 10), twin = Add(form, 450, 10);

            TabIndexer.TabIndexer.SetTabIndexes(form);
            // upper and twin (bottom 30) share 0, lower (bottom 32) gets 1, and panel (bottom 160)
            // gets 2.
            Assert.Equal(new[] { 0, 0, 1, 2 }, new[] { upper.TabIndex, twin.TabIndex, lower.TabIndex, panel.TabIndex });
            Assert.Equal(new[] { 0, 1 }, new[] { left.TabIndex, right.TabIndex });

            // With true, the count continues into the children: the panel takes 5, then left and
            // right take 6 and 7.
            new TabIndexer.TabIndexer(panel).SetTabIndexes(5, true);
            Assert.Equal(new[] { 5, 6, 7 }, new[] { panel.TabIndex, left.TabIndex, right.TabIndex });
        }
    }
}
