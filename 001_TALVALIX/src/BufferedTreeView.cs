/*
 * A TreeView that paints through a double buffer, drops window message 0x0014 before the base
 * control sees it, and adds a depth-first search for the node tagged with a given ViewKind.
 */
using static TALVALIX.MainView;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// DoubleBuffered
    /// </summary>
    public class BufferedTreeView : TreeView
    {

        public BufferedTreeView()
        {
            // Together these styles send every paint through WM_PAINT into an off-screen buffer
            // before it reaches the screen.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }



        protected override void WndProc(ref Message messg)
        {
            // Setting Msg to 0 instead of returning early still lets base.WndProc run, but it runs
            // on the null message.
            if(0x0014 == messg.Msg)
            {
                messg.Msg = 0;
            }
            base.WndProc(ref messg);
        }



        public TreeNode FindNode(ViewKind target)
        {
            return FindNodeIn(target, Nodes);
        }



        public TreeNode FindNodeIn(ViewKind target, TreeNodeCollection nodes)
        {
            // A pre-order walk tests each node before its children, so the first match in display
            // order wins. A null Tag or a Tag of another type is skipped.
            for(var i = 0; i < nodes.Count; i++)
            {
                if(nodes[i].Tag != null)
                {
                    var tag = nodes[i].Tag;
                    if(tag.GetType() == typeof(ViewKind))
                    {
                        var item = (ViewKind)tag;
                        if(item == target)
                        {
                            return nodes[i];
                        }
                    }
                }
                if(nodes[i].Nodes != null)
                {
                    var node = FindNodeIn(target, nodes[i].Nodes);
                    if(node != null)
                    {
                        return node;
                    }
                }
            }
            return null;
        }
    }
}
