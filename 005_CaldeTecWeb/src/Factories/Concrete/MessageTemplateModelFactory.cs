using System;
using CaldeTec.Collections;
using CaldeTec.Web.Factories.Abstract;

namespace CaldeTec.Web.Factories.Concrete
{
    public class MessageTemplateModelFactory : IMessageTemplateModelFactory
    {
        #region Ctor
        
        public MessageTemplateModelFactory()
        {
            
        }
        #endregion
        #region Methods

        /// <summary>
        /// Builds a tree from dotted tokens so that shared prefixes share one node. For example
        /// "%Seller.Name%" and "%Seller.Company.Name%" give Seller with children Name and Company,
        /// and Company has a child Name.
        /// </summary>
        public void FillTokensTree(TreeNode<string> root, string[] tokens)
        {
            // The root is emptied first, so calling this again rebuilds the tree instead of adding
            // to it.
            root.Clear();

            for (int i = 0; i < tokens.Length; i++)
            {
                // split the token into nodes. e.g. Seller.Company.Name becomes (Seller, Company, Name)
                string[] nodes = tokens[i].Trim(new char[] { '%' }).Split('.');

                TreeNode<string> node = root;

                foreach (var x in nodes)
                {
                    // find a node that has the given name (as Value)
                    var nextNode = node.Find(x);
                    if (nextNode == null)
                    {
                        // 'x' was not found in the child nodes so we need a new node
                        node = node.Append(x);
                    }
                    else
                    {
                        node = nextNode;
                    }
                }

            }
        }
        #endregion
    }
}
