using System;
using System.Collections;
using System.Windows.Forms;
namespace TabIndexer {
    public class TabIndexer : System.Collections.IComparer {
        int IComparer.Compare(object x, object y) {
            Control cx = (Control)x;
            Control cy = (Control)y;
            // The sort key is the bottom edge times the container width, plus X. So rows sort top
            // to bottom by bottom edge, then left to right. Example: width 300, a control with
            // bottom 50 and X 10 gives key 15010.
            int ix = (cx.Location.Y+cx.Height)*LargestWidth + cx.Location.X;
            int iy = (cy.Location.Y+cy.Height)*LargestWidth + cy.Location.X;
            if (ix > iy)
                return 1;
            if (ix < iy)
                return -1;
            return 0;
        }
        int LargestWidth;
        Control ParentC;
        public TabIndexer(Control Parent) {
            ParentC = Parent;
            // The larger of the preferred and actual width is used as the row multiplier, so no X
            // reaches the next row.
            LargestWidth = System.Math.Max(Parent.PreferredSize.Width, Parent.Size.Width);
        }
        public void SetTabIndexes(int StartIndex, bool IfSetParent) {
            if (IfSetParent)
                ParentC.TabIndex = StartIndex;
            Control[] Children = new Control[ParentC.Controls.Count];
            ParentC.Controls.CopyTo(Children, 0);
            Array.Sort(Children, this);
            int Index = StartIndex;
            if (IfSetParent)
                Index = StartIndex + 1;
            for (int i = 0; i < Children.Length; ++i) {
                Control Next = Children[i];
                Control Self = Children[i];
                if (i + 1 < Children.Length)
                    Next = Children[i+1];
                Self.TabIndex = Index;
                // Controls at the same location as the next one in sorted order share a tab index.
                // The last control compares with itself, so the index stops growing there.
                if (!Self.Location.Equals(Next.Location))
                    ++Index;
            }
        }
        public static void SetTabIndexes(Control Parent) {
            (new TabIndexer(Parent)).SetTabIndexes(0, false);
            // Every nested container is numbered again from 0.
            foreach (Control C in Parent.Controls)
                if (C.Controls.Count > 0)
                    SetTabIndexes(C);
        }
    }
}
