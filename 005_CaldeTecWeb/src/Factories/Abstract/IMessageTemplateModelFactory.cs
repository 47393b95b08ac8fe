/*
 * Fills a string tree node from an array of token strings and returns nothing.
 */
using CaldeTec.Collections;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IMessageTemplateModelFactory
    {
        void FillTokensTree(TreeNode<string> root, string[] tokens);
    }
}
