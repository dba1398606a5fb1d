/*
 * Searches a TreeView depth-first for the first node whose text contains a given string, selects
 * it and gives the view focus, leaving only the path down to that node expanded.
 */
using System;
using System.Windows.Forms;

namespace BRANELOR.infoBox.WebClient.LDT_Klassen
{
    class NodeFinder
    {
        #region private Felder
        /// <summary>
        /// Shared across recursion levels: a match sets it to true so each caller stops, and it is
        /// set back to false before each descent.
        /// </summary>
        private Boolean isFounded;
        #endregion

        private void ExpandAllChildNodes(TreeNode nodes)
        {
            foreach (TreeNode tn in nodes.Nodes)
            {
                if (tn.Nodes.Count > 0)
                {
                    tn.Expand();
                }
            }
        }
        /// <summary>
        /// String.Contains is case-sensitive, so an empty suchText matches the first node in nodes.
        /// </summary>
        public void findNode(TreeNodeCollection nodes, String suchText, TreeView t)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes[i].Text.Contains(suchText))
                {
                    t.SelectedNode = nodes[i];
                    t.Select();
                    isFounded = true;                    
                    return;
                }
                else
                {
                    isFounded = false;
                    nodes[i].Expand();
                    findNode(nodes[i].Nodes, suchText, t);
                    if (isFounded)
                    {
                        return;
                    }
                    else
                    {
                        // Collapsing after a failed descent undoes the Expand above, so only the
                        // ancestors of the match stay open.
                        nodes[i].Collapse();
                    }
                }
            }
        }
    }
}
