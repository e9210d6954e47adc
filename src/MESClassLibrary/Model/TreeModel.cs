/*
 * Top-level tree node with id, text and state strings and a list of ChildTreeModel children.
 */
using System.Collections.Generic;

namespace MESClassLibrary.Model
{
    public class TreeModel
    {
        public string id { get; set; }
        public string text { get; set; }
        public string state { get; set; }
        public List<ChildTreeModel> children { get; set; }
    }
}
