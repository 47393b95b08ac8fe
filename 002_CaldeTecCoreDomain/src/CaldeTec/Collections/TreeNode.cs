using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Collections
{
    /// <summary>
    /// Node of a tree of values, with its children in the order they were appended
    /// </summary>
    /// <typeparam name="T">Value type</typeparam>
    public class TreeNode<T>
    {
        #region Fields

        private readonly List<TreeNode<T>> _children = new List<TreeNode<T>>();

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="value">Value</param>
        public TreeNode(T value)
        {
            Value = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appends a child node holding the value
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>The new child</returns>
        public TreeNode<T> Append(T value)
        {
            var child = new TreeNode<T>(value) { Parent = this };
            _children.Add(child);
            return child;
        }

        /// <summary>
        /// Finds the child node holding the value
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>The child, or null</returns>
        public TreeNode<T> Find(T value)
        {
            return _children.FirstOrDefault(child => EqualityComparer<T>.Default.Equals(child.Value, value));
        }

        /// <summary>
        /// Removes all children
        /// </summary>
        public void Clear()
        {
            _children.Clear();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the value
        /// </summary>
        public T Value { get; private set; }

        /// <summary>
        /// Gets the parent node; null for the root
        /// </summary>
        public TreeNode<T> Parent { get; private set; }

        /// <summary>
        /// Gets the child nodes
        /// </summary>
        public IEnumerable<TreeNode<T>> Children
        {
            get { return _children; }
        }

        #endregion
    }
}
