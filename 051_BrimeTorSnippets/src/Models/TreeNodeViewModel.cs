/*
 * Models one node of the snippet tree: a name, its code lines and its child nodes, plus the
 * expanded and shown flags a tree view binds to. Only IsExpanded and IsShown go through
 * SetProperty, and only when the value actually changes. Name, Code and Children are plain fields.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrimeTor.Snippets.Common;

namespace BrimeTor.Snippets.Models
{
    public class TreeNodeViewModel : ViewModel
    {
        public TreeNodeViewModel(string name) : this(name, new ObservableCollection<TreeNodeViewModel>())
        {

        }

        /// <summary>
        /// The given collection is stored, not copied, so nodes added to it later appear in
        /// Children.
        /// </summary>
        public TreeNodeViewModel(string name, ObservableCollection<TreeNodeViewModel> children)
        {
            this.name = name;
            this.children = children;
        }

        private bool isExpanded;
        private ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
        private string name = string.Empty;
        /// <summary>
        /// Holds the snippet body's lines. The main view model joins them with no separator for
        /// display and searches them for filter text.
        /// </summary>
        private List<string> code = new List<string>();
        /// <summary>
        /// Nodes start visible; the main view model's filter clears this flag on nodes that don't
        /// match.
        /// </summary>
        private bool isShown = true;

        public ObservableCollection<TreeNodeViewModel> Children { get => children; set => children = value; }

        public string Name { get => name; set => name = value; }

        public List<string> Code { get => code; set => code = value; }

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                if (value != isExpanded)
                {
                    SetProperty("IsExpanded", value, ref isExpanded);
                }
            }
        }

        public bool IsShown
        {
            get => isShown;
            set
            {
                if (value != isShown)
                {
                    SetProperty("IsShown", value, ref isShown);
                }
            }
        }
    }
}
