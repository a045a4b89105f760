/*
 * A generic tree node holding a label, a link to its parent, a context object of type T, a folder
 * flag and a list of children. The only constructor sets the label, the context and the parent. It
 * leaves Children null and IsFolder false, and it does not add the new node to the parent's
 * Children. Callers building a tree must therefore create the list and link nodes in both
 * directions themselves.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
    public class TreeViewObject<T>
    {
        #region Constructor
        public TreeViewObject(TreeViewObject<T> parent, string label, T contextObject)
        {
            Label = label;
            ContextObject = contextObject;
            Parent = parent;
        }
        #endregion

        #region Properties

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public TreeViewObject<T> Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public T ContextObject
        {
            get { return _contextObject; }
            set { _contextObject = value; }
        }

        public bool IsFolder
        {
            get { return _isFolder; }
            set { _isFolder = value; }
        }

        public IList<TreeViewObject<T>> Children
        {
            get { return _children; }
            set { _children = value; }
        }
        #endregion

        #region Fields
        private string _label;
        private TreeViewObject<T> _parent;
        private T _contextObject;
        private bool _isFolder;
        private IList<TreeViewObject<T>> _children;
        #endregion
    }
}
